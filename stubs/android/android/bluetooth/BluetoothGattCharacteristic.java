// Stand-in for the Android framework and a phone's Bluetooth radio: a GATT characteristic, with its stored value and the values it notifies.
package android.bluetooth;

import java.util.*;

public class BluetoothGattCharacteristic {
    public static final int PROPERTY_READ = 2, PROPERTY_WRITE = 8, PROPERTY_NOTIFY = 16, PROPERTY_INDICATE = 32, WRITE_TYPE_DEFAULT = 2;
    private final UUID uuid;
    private final int properties;
    private final List<BluetoothGattDescriptor> descriptors = new ArrayList<>();
    volatile byte[] value = new byte[0];
    final List<byte[]> notifies = new ArrayList<>();

    public BluetoothGattCharacteristic(UUID uuid, int properties, int permissions) { this.uuid = uuid; this.properties = properties; }
    public UUID getUuid() { return uuid; }
    public int getProperties() { return properties; }
    public boolean addDescriptor(BluetoothGattDescriptor d) { d.characteristic = this; return descriptors.add(d); }

    public BluetoothGattDescriptor getDescriptor(UUID uuid) {
        return descriptors.stream().filter(d -> d.getUuid().equals(uuid)).findFirst().orElse(null);
    }
}
