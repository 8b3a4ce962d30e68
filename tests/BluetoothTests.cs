/*
 * Runs BluetoothManager, BluetoothUtils, BluetoothDevice and the BLE and serial connection classes
 * end to end against the radio file next to the test assembly. All tests share one static manager,
 * and parallel runs are off because several tests toggle the adapter, bond devices or write values
 * that other tests then see. Suspend calls go through Await.Run and flows through Collector.Take.
 * Tests that switch Bluetooth off switch it back on in a finally block, so later tests start with
 * an enabled adapter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using IO.Jalralio.Medkit.Api.Utils;
using IO.Jalralio.Medkit.Bluetooth;
using IO.Jalralio.Medkit.Bluetooth.Base;
using IO.Jalralio.Medkit.Bluetooth.Ble;
using IO.Jalralio.Medkit.Bluetooth.BT;
using Java.Util;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Every job through the binding's C# classes, against the radio of tests/radio.txt (one radio for the whole run, as on a phone).
public class BluetoothTests {
	/// <summary>
	/// Absent is used wherever no device should answer: bonding it returns false and connecting to
	/// it fails.
	/// </summary>
	const string Oximeter = "00:11:22:33:44:01", Monitor = "00:11:22:33:44:02", Scale = "00:11:22:33:44:03",
		Glucometer = "00:11:22:33:44:04", Thermometer = "00:11:22:33:44:05", Absent = "00:11:22:33:44:99";

	/// <summary>
	/// Start runs once, in the static initializer, so the medkit.radio property is set before the
	/// shared manager is constructed.
	/// </summary>
	static readonly BluetoothManager Manager = Start ();
	static BluetoothUtils Utils => (BluetoothUtils) Manager.BluetoothUtils;

	static BluetoothManager Start ()
	{
		Java.Lang.JavaSystem.SetProperty ("medkit.radio", Path.Combine (AppContext.BaseDirectory, "radio.txt"));
		return new BluetoothManager (new PlatformConfig (Application.Context));
	}

	/// <summary>
	/// The 16-bit id is placed in the Bluetooth base UUID, for example "2a19" gives
	/// 00002a19-0000-1000-8000-00805f9b34fb.
	/// </summary>
	static UUID Uuid (string id) => UUID.FromString ($"0000{id}-0000-1000-8000-00805f9b34fb")!;
	/// <summary>
	/// Takes exactly one item from the connection flow, and Single throws if the flow ended with
	/// none.
	/// </summary>
	static BleConnection Connect (string address) => (BleConnection) Collector.Take (Manager.GetBleConnection (address)!, 1).Single ()!;
	/// <summary>
	/// A read that resumes with null stays null, because Await.Bytes passes null through.
	/// </summary>
	static byte[]? Read (BleConnection ble, string id) => Await.Bytes (Await.Run (c => ble.ReadCharacteristic (Uuid (id), c)));
	static bool Write (BleConnection ble, string id, byte[] data) => ((Java.Lang.Boolean) Await.Run (c => ble.WriteCharacteristic (Uuid (id), data, c))!).BooleanValue ();
	/// <summary>
	/// Each item becomes a byte array or null, so whole sequences can be compared with
	/// Assert.Equal.
	/// </summary>
	static byte[]?[] Values (IEnumerable<Java.Lang.Object?> values) => values.Select (Await.Bytes).ToArray ();

	[Fact]
	public void ManagerIsWiredToItsConfigAndUtils ()
	{
		var config = new PlatformConfig (Application.Context);
		var manager = new BluetoothManager (config);
		Assert.Equal (config, manager.PlatformConfig);
		Assert.IsType<BluetoothUtils> (manager.BluetoothUtils);
	}

	[Fact]
	public void AdapterFactsComeFromThePhone ()
	{
		Assert.True (Utils.IsBluetoothAvailable);
		Assert.True (Utils.IsBluetoothEnabled);
		Assert.False (Utils.IsDiscovering);
		// Sorting makes the check independent of the order in which RequiredPermissions lists
		// them.
		Assert.Equal (new [] { "android.permission.BLUETOOTH_CONNECT", "android.permission.BLUETOOTH_SCAN" }, Utils.RequiredPermissions.Order ());
	}

	[Fact]
	public void TogglingBluetoothIsObserved ()
	{
		// The callback toggles Bluetooth when On arrives, so the three items are On, TurningOff
		// and Off, and Take stops after the third by throwing from emit.
		var states = Collector.Take (Utils.ObserveBluetoothState (), 3, state => {
			if (state!.Equals (BluetoothStatus.On))
				Utils.ToggleBluetooth ();
		});
		try {
			Assert.Equal (new Java.Lang.Object [] { BluetoothStatus.On, BluetoothStatus.TurningOff, BluetoothStatus.Off }, states);
			Assert.False (Utils.IsBluetoothEnabled);
		} finally {
			// Runs even if an assert fails, so the adapter is on again for later tests.
			Utils.ToggleBluetooth ();
		}
		Assert.True (Utils.IsBluetoothEnabled);

		// A collection given up on stops at the flow's next item.
		var late = 0;
		// The flow gives the current state first (late becomes 1) and then nothing for ten
		// seconds, so Run times out and the collector is marked abandoned.
		Assert.Throws<TimeoutException> (() => Collector.Take (Utils.ObserveBluetoothState (), 2, _ => late++));
		Utils.ToggleBluetooth ();
		// The first toggle's state change reaches the abandoned collector, which throws before
		// calling the callback, so late stays 1; this second toggle turns the adapter back on.
		Utils.ToggleBluetooth ();
		Assert.Equal (1, late);
	}

	[Fact]
	public void PairedDevicesAreTheBondedOnes ()
	{
		var paired = Manager.FetchPairedDevices ()!;
		var oximeter = Assert.Single (paired, d => d.Address == Oximeter);
		Assert.Equal ("Pulse Oximeter", oximeter.Name);
		Assert.Equal (BluetoothDevice.BondState.Bonded, oximeter.GetBondState ());
		Assert.DoesNotContain (paired, d => d.Address == Thermometer);
		// Both address lists are sorted, so only which devices appear is compared, not their
		// order.
		Assert.Equal (paired.Select (d => d.Address).Order (), Utils.BondedDevices.Select (d => d.Address).Order ());
		Assert.True (Manager.CheckIsBonded (Oximeter));
		Assert.False (Manager.CheckIsBonded (Thermometer));
	}

	[Fact]
	public void BondingPairsDevicesInRangeOnce ()
	{
		var companion = new BluetoothDevice.Companion (null);
		Assert.True (Manager.BondDevice (companion.FromMac (Scale))!.BooleanValue ());
		Assert.True (Utils.BondDevice (companion.FromMac (Glucometer)));
		Assert.True (Manager.CheckIsBonded (Scale) && Manager.CheckIsBonded (Glucometer));
		// Oximeter is already bonded, so bonding it again returns false, and Absent cannot be
		// bonded at all.
		Assert.False (Utils.BondDevice (companion.FromMac (Oximeter)));
		Assert.False (Manager.BondDevice (companion.FromMac (Absent))!.BooleanValue ());
	}

	[Fact]
	public void BleScansReportAdvertisingDevices ()
	{
		var found = Collector.Take (Manager.ScanForDevices ()!, 2).Cast<BluetoothDevice> ().ToList ();
		// Take stops the scan after two devices; they are expected in the order the radio
		// advertises them.
		Assert.Equal (new [] { Oximeter, Monitor }, found.Select (d => d.Address));
		Assert.Equal (-45, found [0].Rssi!.IntValue ());
		// Advertising data is keyed by the service UUID string, and its values are Java byte
		// arrays.
		Assert.Equal (new byte [] { 0x5f, 0x01 }, Await.Bytes (found [0].AdvertismentData! ["00001822-0000-1000-8000-00805f9b34fb"]));
		Assert.Equal (new [] { Oximeter, Monitor }, Collector.Take (Utils.ScanForDevices (), 2).Cast<BluetoothDevice> ().Select (d => d.Address));
	}

	[Fact]
	public void DiscoveryFindsEveryDeviceInRange ()
	{
		// Asking for more than is in range: the flow ends when the discovery finishes.
		var found = Collector.Take (Utils.ObserveDiscovery (), 6).Cast<BluetoothDevice> ().ToList ();
		// Only five arrive, fewer than six, so Await.Run returns normally when the flow completes
		// and Take returns what it has.
		Assert.Equal (new [] { Oximeter, Monitor, Scale, Glucometer, Thermometer }, found.Select (d => d.Address));
		Assert.Equal ("Blood Pressure Monitor", found [1].Name);
		Assert.False (Utils.IsDiscovering);
	}

	[Fact]
	public void DeviceModelAndEnums ()
	{
		var data = new Dictionary<string, Java.Lang.Object> { ["battery"] = new Java.Lang.Integer (80) };
		var device = new BluetoothDevice (Thermometer, "Thermometer", data, new Java.Lang.Integer (-60), BluetoothDevice.BondState.None);
		Assert.Equal ((Thermometer, "Thermometer", -60), (device.Address, device.Name, device.Rssi!.IntValue ()));
		Assert.Equal (80, ((Java.Lang.Integer) device.AdvertismentData! ["battery"]).IntValue ());
		Assert.Equal (BluetoothDevice.BondState.None, device.GetBondState ());
		// FromMac upper-cases the address and leaves name, data, rssi and bond state null.
		Assert.Equal (new BluetoothDevice ("AA:BB:CC:DD:EE:0F", null, null, null, null), new BluetoothDevice.Companion (null).FromMac ("aa:bb:cc:dd:ee:0f"));
		Assert.Equal (new [] { "NONE", "BONDING", "BONDED" }, BluetoothDevice.BondState.Values ()!.Select (s => s.ToString ()));
		Assert.Equal (BluetoothDevice.BondState.Bonding, BluetoothDevice.BondState.ValueOf ("BONDING"));
		Assert.Equal (3, BluetoothDevice.BondState.Entries!.Size ());
		Assert.Equal (new [] { "OFF", "TURNING_ON", "ON", "TURNING_OFF" }, BluetoothStatus.Values ()!.Select (s => s.ToString ()));
		Assert.Equal (BluetoothStatus.TurningOn, BluetoothStatus.ValueOf ("TURNING_ON"));
		Assert.Equal (BluetoothStatus.Off, BluetoothStatus.Entries!.Get (0));
		Assert.Equal (Thermometer, Utils.GetAndroidDevice (Thermometer)!.Address);
		// A malformed address surfaces as a Java throwable whose message names
		// IllegalArgumentException.
		Assert.Contains ("IllegalArgumentException", Assert.Throws<Java.Lang.Throwable> (() => Utils.GetAndroidDevice ("not a mac")).Message);
	}

	[Fact]
	public void BleConnectionReadsAndWrites ()
	{
		var ble = Connect (Oximeter);
		var services = ble.DiscoverServices ()!;
		// Services are keyed by service UUID in this order, each mapping to its list of
		// characteristic UUIDs.
		Assert.Equal (new [] { Uuid ("180f"), Uuid ("1822") }, services.Keys);
		Assert.Equal (new [] { Uuid ("2a5f"), Uuid ("2a08"), Uuid ("2a29") }, services [Uuid ("1822")]);
		Assert.Equal (new byte [] { 0x64 }, Read (ble, "2a19"));
		Assert.True (Write (ble, "2a08", new byte [] { 0xe9, 0x07, 0x02 }));
		// Reading back the same three bytes shows that the write reached the characteristic.
		Assert.Equal (new byte [] { 0xe9, 0x07, 0x02 }, Read (ble, "2a08"));
		// Descriptor 2901 holds the text "Time"; it is rewritten to "Date" and then read again.
		Assert.Equal ("Time"u8.ToArray (), Await.Bytes (Await.Run (c => ble.ReadDescriptor (Uuid ("1822"), Uuid ("2a08"), Uuid ("2901"), c))));
		Assert.True (((Java.Lang.Boolean) Await.Run (c => ble.WriteDescriptor (Uuid ("1822"), Uuid ("2a08"), Uuid ("2901"), "Date"u8.ToArray (), c))!).BooleanValue ());
		Assert.Equal ("Date"u8.ToArray (), Await.Bytes (Await.Run (c => ble.ReadDescriptor (Uuid ("1822"), Uuid ("2a08"), Uuid ("2901"), c))));
	}

	[Fact]
	public void BleConnectionDeliversNotificationsAndIndications ()
	{
		var ble = Connect (Oximeter);
		// Notifications on 2a19 give 0x63 and then 0x62, and Take stops the flow after the second.
		Assert.Equal (new [] { new byte [] { 0x63 }, new byte [] { 0x62 } }, Values (Collector.Take (ble.SetupNotification (Uuid ("2a19"))!, 2)));
		Assert.Equal (new [] { new byte [] { 0x00, 0x5f } }, Values (Collector.Take (ble.SetupIndication (Uuid ("2a5f"))!, 1)));
		// A burst of stored records: none is dropped.
		var records = Enumerable.Range (0, 70).Select (i => new [] { (byte) i }).ToArray ();
		// Items are compared in order, so a dropped or reordered record among the 70 fails the
		// test; Take stops the flow by throwing on the 70th.
		Assert.Equal (records, Values (Collector.Take (Connect (Glucometer).SetupNotification (Uuid ("2a18"))!, 70)));
	}

	[Fact]
	public void MissingOrForbiddenCharacteristicsFail ()
	{
		var ble = Connect (Oximeter);
		// 2a37 is not on the device, so the read resumes with null; 2a29 exists (listed above) but
		// its write still returns false.
		Assert.Null (Read (ble, "2a37"));
		Assert.False (Write (ble, "2a37", new byte [] { 1 }));
		Assert.False (Write (ble, "2a29", new byte [] { 1 }));
		// No item arrives before the failure, so Take's filter (count equals 1) does not match and
		// the Java error, which names the UUID, propagates; indication setup on 2a19 fails even
		// though notifications on it work.
		Assert.Contains ("00002a37", Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (ble.SetupNotification (Uuid ("2a37"))!, 1)).Message);
		Assert.Contains ("00002a19", Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (ble.SetupIndication (Uuid ("2a19"))!, 1)).Message);
	}

	[Fact]
	public void SerialLinksCarryWhatTheDeviceAnswers ()
	{
		var link = (BluetoothConnection) Collector.Take (Utils.ConnectDevice (Monitor), 1).Single ()!;
		link.Write (new byte [] { 0x01, 0x02, 0x03 });
		// A three-byte write gets a two-byte answer, and AvailableBytes reports it before
		// Read(null) returns all of it.
		Assert.Equal (2, link.AvailableBytes);
		Assert.Equal (new byte [] { 0x0a, 0x55 }, link.Read (null));

		// The Scale echoes what is written over this RFCOMM socket; Read(4) returns four bytes,
		// and Read(null) then returns the remaining three.
		var socket = Utils.GetAndroidDevice (Scale)!.CreateRfcommSocketToServiceRecord (UUID.FromString ("00001101-0000-1000-8000-00805F9B34FB"))!;
		socket.Connect ();
		var echo = new BluetoothConnection (socket);
		echo.Write ("weight?"u8.ToArray ());
		Assert.Equal ("weig"u8.ToArray (), echo.Read (new Java.Lang.Integer (4)));
		Assert.Equal ("ht?"u8.ToArray (), echo.Read (null));
	}

	[Fact]
	public void UnknownDevicesCannotBeConnected ()
	{
		// Serial connects to Absent or to the unbonded Thermometer both fail with "read failed",
		// and a BLE connection to Absent fails with a message containing 133.
		Assert.Contains ("read failed", Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (Utils.ConnectDevice (Absent), 1)).Message);
		Assert.Contains ("read failed", Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (Utils.ConnectDevice (Thermometer), 1)).Message);
		Assert.Contains ("133", Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (Manager.GetBleConnection (Absent)!, 1)).Message);
	}

	[Fact]
	public void AdapterOffRefusesTheJobs ()
	{
		Utils.ToggleBluetooth ();
		try {
			Assert.False (Utils.IsBluetoothEnabled);
			// With the adapter off, the manager's methods return null instead of results or flows,
			// while the Utils flows fail when they are collected.
			Assert.Null (Manager.FetchPairedDevices ());
			Assert.Null (Manager.ScanForDevices ());
			Assert.Null (Manager.GetBleConnection (Oximeter));
			Assert.Null (Manager.BondDevice (new BluetoothDevice.Companion (null).FromMac (Thermometer)));
			Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (Utils.ScanForDevices (), 1));
			Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (Utils.ObserveDiscovery (), 1));
			Assert.Contains ("read failed", Assert.Throws<Java.Lang.Throwable> (() => Collector.Take (Utils.ConnectDevice (Monitor), 1)).Message);
		} finally {
			// Turns the adapter back on even if an assert above failed.
			Utils.ToggleBluetooth ();
		}
	}
}
