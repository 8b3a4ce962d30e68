// Stand-in for the Android framework and a phone's Bluetooth radio: the app manifest's permission names.
package android;

public final class Manifest {
    public static final class permission {
        public static final String BLUETOOTH = "android.permission.BLUETOOTH", BLUETOOTH_ADMIN = "android.permission.BLUETOOTH_ADMIN",
            BLUETOOTH_SCAN = "android.permission.BLUETOOTH_SCAN", BLUETOOTH_CONNECT = "android.permission.BLUETOOTH_CONNECT",
            ACCESS_FINE_LOCATION = "android.permission.ACCESS_FINE_LOCATION";
    }
}
