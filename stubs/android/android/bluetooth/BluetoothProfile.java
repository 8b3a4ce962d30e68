// Stand-in for the Android framework and a phone's Bluetooth radio: the connection states of a profile.
package android.bluetooth;

public interface BluetoothProfile {
    int STATE_DISCONNECTED = 0, STATE_CONNECTED = 2;
}
