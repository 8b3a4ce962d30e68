// Stand-in for the Android framework and a phone's Bluetooth radio: the Bluetooth system service.
package android.bluetooth;

public final class BluetoothManager {
    private final BluetoothAdapter adapter;
    BluetoothManager(BluetoothAdapter adapter) { this.adapter = adapter; }
    public BluetoothAdapter getAdapter() { return adapter; }
}
