// Stand-in for the Android framework and a phone's Bluetooth radio: one device seen by a BLE scan.
package android.bluetooth.le;

import android.bluetooth.BluetoothDevice;

public final class ScanResult {
    private final BluetoothDevice device;
    private final ScanRecord record;
    private final int rssi;

    ScanResult(BluetoothDevice device, ScanRecord record, int rssi) { this.device = device; this.record = record; this.rssi = rssi; }
    public BluetoothDevice getDevice() { return device; }
    public ScanRecord getScanRecord() { return record; }
    public int getRssi() { return rssi; }
}
