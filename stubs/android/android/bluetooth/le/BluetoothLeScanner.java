// Stand-in for the Android framework and a phone's Bluetooth radio: the adapter's BLE scanner.
package android.bluetooth.le;

import android.bluetooth.Radio;

public final class BluetoothLeScanner {
    private final Radio radio;

    public BluetoothLeScanner(Radio radio) { this.radio = radio; }

    public void startScan(ScanCallback callback) {
        if (!radio.on()) { callback.onScanFailed(ScanCallback.SCAN_FAILED_INTERNAL_ERROR); return; }
        for (Radio.Dev d : radio.devices())
            if (!d.adv.isEmpty() || !d.services.isEmpty()) // 1 = ScanSettings.CALLBACK_TYPE_ALL_MATCHES
                callback.onScanResult(1, new ScanResult(radio.device(d.mac), new ScanRecord(d.name, d.adv), d.rssi));
    }

    // startScan reported every device in range at once: nothing is left to stop.
    public void stopScan(ScanCallback callback) {}
}
