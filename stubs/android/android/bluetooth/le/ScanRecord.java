// Stand-in for the Android framework and a phone's Bluetooth radio: the advertisement a device sent in a BLE scan.
package android.bluetooth.le;

import android.os.ParcelUuid;
import java.util.Map;

public final class ScanRecord {
    private final String name;
    private final Map<ParcelUuid, byte[]> serviceData;

    ScanRecord(String name, Map<ParcelUuid, byte[]> serviceData) { this.name = name; this.serviceData = serviceData; }
    public String getDeviceName() { return name; }
    public Map<ParcelUuid, byte[]> getServiceData() { return serviceData; }
}
