// Stand-in for the Android framework and a phone's Bluetooth radio: the callbacks of a BLE scan.
package android.bluetooth.le;

public abstract class ScanCallback {
    public static final int SCAN_FAILED_INTERNAL_ERROR = 3;
    public void onScanResult(int callbackType, ScanResult result) {}
    public void onScanFailed(int errorCode) {}
}
