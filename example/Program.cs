// What an app does with the binding: a manager over the application's context, then paired devices, a BLE scan, a BLE
// connection and a characteristic read. It runs on the stand-ins; the radio it sees is radio.txt beside it.
using System;
using System.IO;
using System.Linq;
using Android.App;
using IO.Jalralio.Medkit.Api.Utils;
using IO.Jalralio.Medkit.Bluetooth;
using IO.Jalralio.Medkit.Bluetooth.Base;
using IO.Jalralio.Medkit.Bluetooth.Ble;
using Java.Util;

Java.Lang.JavaSystem.SetProperty ("medkit.radio", Path.Combine (AppContext.BaseDirectory, "radio.txt"));
var manager = new BluetoothManager (new PlatformConfig (Application.Context));

foreach (var device in manager.FetchPairedDevices ()!)
	Console.WriteLine ($"paired: {device.Name} {device.Address}");

foreach (var device in Collector.Take (manager.ScanForDevices ()!, 2).Cast<BluetoothDevice> ())
	Console.WriteLine ($"found: {device.Name} {device.Address}, rssi {device.Rssi?.IntValue ()}, advertising {string.Join (", ", device.AdvertismentData!.Keys)}");

var connection = (BleConnection) Collector.Take (manager.GetBleConnection ("00:1A:7D:DA:71:13")!, 1) [0]!;
foreach (var (service, characteristics) in connection.DiscoverServices ()!)
	Console.WriteLine ($"service {service}: {string.Join (", ", characteristics)}");

var level = Await.Bytes (Await.Run (c => connection.ReadCharacteristic (UUID.FromString ("00002a19-0000-1000-8000-00805f9b34fb"), c)));
Console.WriteLine ($"battery level: {level! [0]} %");
