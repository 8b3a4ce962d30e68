// Stand-in for the Android framework and a phone's Bluetooth radio: a GATT descriptor with its stored value.
package android.bluetooth;

import java.util.UUID;

public class BluetoothGattDescriptor {
    public static final byte[] ENABLE_NOTIFICATION_VALUE = {1, 0}, ENABLE_INDICATION_VALUE = {2, 0}, DISABLE_NOTIFICATION_VALUE = {0, 0};
    static final UUID CCCD = UUID.fromString("00002902-0000-1000-8000-00805f9b34fb");
    private final UUID uuid;
    BluetoothGattCharacteristic characteristic;
    volatile byte[] value = new byte[0];

    public BluetoothGattDescriptor(UUID uuid, int permissions) { this.uuid = uuid; }
    public UUID getUuid() { return uuid; }
    public BluetoothGattCharacteristic getCharacteristic() { return characteristic; }
}
