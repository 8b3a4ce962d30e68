// Stand-in for the Android framework and a phone's Bluetooth radio: a GATT client connection to a remote device.
package android.bluetooth;

import static android.bluetooth.BluetoothGattCharacteristic.*;
import static android.bluetooth.BluetoothGattDescriptor.*;
import static android.bluetooth.BluetoothStatusCodes.*;
import java.util.*;

public final class BluetoothGatt {
    public static final int GATT_SUCCESS = 0;
    private final List<BluetoothGattService> services;
    private final BluetoothGattCallback callback;
    private final Set<BluetoothGattCharacteristic> notifying = Collections.synchronizedSet(new HashSet<>());
    private volatile boolean connected;

    BluetoothGatt(List<BluetoothGattService> services, BluetoothGattCallback callback, boolean connected) {
        this.services = services; this.callback = callback; this.connected = connected;
    }

    public boolean discoverServices() {
        if (connected) callback.onServicesDiscovered(this, GATT_SUCCESS);
        return connected;
    }

    public List<BluetoothGattService> getServices() { return services; }

    public BluetoothGattService getService(UUID uuid) {
        return services.stream().filter(s -> s.getUuid().equals(uuid)).findFirst().orElse(null);
    }

    public boolean readCharacteristic(BluetoothGattCharacteristic c) {
        if (!connected || (c.getProperties() & PROPERTY_READ) == 0) return false;
        callback.onCharacteristicRead(this, c, c.value.clone(), GATT_SUCCESS);
        return true;
    }

    public int writeCharacteristic(BluetoothGattCharacteristic c, byte[] value, int writeType) {
        if (!connected) return ERROR_PROFILE_SERVICE_NOT_BOUND;
        if ((c.getProperties() & PROPERTY_WRITE) == 0) return ERROR_GATT_WRITE_NOT_ALLOWED;
        c.value = value.clone();
        callback.onCharacteristicWrite(this, c, GATT_SUCCESS);
        return SUCCESS;
    }

    public boolean readDescriptor(BluetoothGattDescriptor d) {
        if (connected) callback.onDescriptorRead(this, d, GATT_SUCCESS, d.value.clone());
        return connected;
    }

    public int writeDescriptor(BluetoothGattDescriptor d, byte[] value) {
        if (!connected) return ERROR_PROFILE_SERVICE_NOT_BOUND;
        d.value = value.clone();
        callback.onDescriptorWrite(this, d, GATT_SUCCESS);
        BluetoothGattCharacteristic c = d.getCharacteristic();
        int wanted = Arrays.equals(value, ENABLE_NOTIFICATION_VALUE) ? PROPERTY_NOTIFY : Arrays.equals(value, ENABLE_INDICATION_VALUE) ? PROPERTY_INDICATE : 0;
        if (d.getUuid().equals(CCCD) && notifying.contains(c) && (c.getProperties() & wanted) != 0)
            for (byte[] v : c.notifies) callback.onCharacteristicChanged(this, c, v.clone());
        return SUCCESS;
    }

    public boolean setCharacteristicNotification(BluetoothGattCharacteristic c, boolean enable) {
        if (enable) notifying.add(c); else notifying.remove(c);
        return connected;
    }

    public void close() { connected = false; }
}
