// Stand-in for the Android framework and a phone's Bluetooth radio: the status codes of the API 33 GATT calls.
package android.bluetooth;

public final class BluetoothStatusCodes {
    public static final int SUCCESS = 0, ERROR_PROFILE_SERVICE_NOT_BOUND = 9, ERROR_GATT_WRITE_NOT_ALLOWED = 200;
    private BluetoothStatusCodes() {}
}
