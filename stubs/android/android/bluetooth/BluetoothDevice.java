// Stand-in for the Android framework and a phone's Bluetooth radio: a remote device, known by its address.
package android.bluetooth;

import android.content.*;
import android.os.Parcelable;
import java.util.*;

public final class BluetoothDevice implements Parcelable {
    public static final String ACTION_FOUND = "android.bluetooth.device.action.FOUND",
        ACTION_BOND_STATE_CHANGED = "android.bluetooth.device.action.BOND_STATE_CHANGED",
        EXTRA_DEVICE = "android.bluetooth.device.extra.DEVICE", EXTRA_NAME = "android.bluetooth.device.extra.NAME",
        EXTRA_RSSI = "android.bluetooth.device.extra.RSSI", EXTRA_BOND_STATE = "android.bluetooth.device.extra.BOND_STATE";
    public static final int BOND_NONE = 10, BOND_BONDING = 11, BOND_BONDED = 12;
    private final Radio radio;
    private final String address;

    BluetoothDevice(Radio radio, String address) { this.radio = radio; this.address = address; }

    public String getAddress() { return address; }

    public String getName() { Radio.Dev d = radio.dev(address); return d == null ? null : d.name; }

    public int getBondState() { Radio.Dev d = radio.dev(address); return d == null ? BOND_NONE : d.bond; }

    public boolean createBond() {
        Radio.Dev d = radio.dev(address);
        synchronized (radio) { if (!radio.on() || d == null || d.bond != BOND_NONE) return false; d.bond = BOND_BONDING; }
        radio.broadcast(new Intent(ACTION_BOND_STATE_CHANGED).putExtra(EXTRA_DEVICE, this).putExtra(EXTRA_BOND_STATE, BOND_BONDING));
        d.bond = BOND_BONDED;
        radio.broadcast(new Intent(ACTION_BOND_STATE_CHANGED).putExtra(EXTRA_DEVICE, this).putExtra(EXTRA_BOND_STATE, BOND_BONDED));
        return true;
    }

    public BluetoothGatt connectGatt(Context context, boolean autoConnect, BluetoothGattCallback callback) {
        Radio.Dev d = radio.dev(address);
        boolean ok = radio.on() && d != null && !d.services.isEmpty();
        BluetoothGatt gatt = new BluetoothGatt(ok ? d.services : List.of(), callback, ok);
        // 133 is GATT_ERROR, what a phone reports for a device it cannot reach
        callback.onConnectionStateChange(gatt, ok ? BluetoothGatt.GATT_SUCCESS : 133, ok ? BluetoothProfile.STATE_CONNECTED : BluetoothProfile.STATE_DISCONNECTED);
        return gatt;
    }

    public BluetoothSocket createRfcommSocketToServiceRecord(UUID uuid) { return new BluetoothSocket(radio, address); }
}
