// Stand-in for the Android framework and a phone's Bluetooth radio: a GATT service of a remote device.
package android.bluetooth;

import java.util.*;

public class BluetoothGattService {
    public static final int SERVICE_TYPE_PRIMARY = 0;
    private final UUID uuid;
    private final List<BluetoothGattCharacteristic> characteristics = new ArrayList<>();

    public BluetoothGattService(UUID uuid, int serviceType) { this.uuid = uuid; }
    public UUID getUuid() { return uuid; }
    public List<BluetoothGattCharacteristic> getCharacteristics() { return characteristics; }
    public boolean addCharacteristic(BluetoothGattCharacteristic c) { return characteristics.add(c); }

    public BluetoothGattCharacteristic getCharacteristic(UUID uuid) {
        return characteristics.stream().filter(c -> c.getUuid().equals(uuid)).findFirst().orElse(null);
    }
}
