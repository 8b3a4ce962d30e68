// Stand-in for the Android framework and a phone's Bluetooth radio: the local adapter (power, bonded devices, discovery).
package android.bluetooth;

import android.bluetooth.le.BluetoothLeScanner;
import android.content.Intent;
import java.util.*;

public final class BluetoothAdapter {
    public static final String ACTION_STATE_CHANGED = "android.bluetooth.adapter.action.STATE_CHANGED",
        ACTION_DISCOVERY_STARTED = "android.bluetooth.adapter.action.DISCOVERY_STARTED",
        ACTION_DISCOVERY_FINISHED = "android.bluetooth.adapter.action.DISCOVERY_FINISHED",
        EXTRA_STATE = "android.bluetooth.adapter.extra.STATE", EXTRA_PREVIOUS_STATE = "android.bluetooth.adapter.extra.PREVIOUS_STATE";
    public static final int ERROR = Integer.MIN_VALUE, STATE_OFF = 10, STATE_TURNING_ON = 11, STATE_ON = 12, STATE_TURNING_OFF = 13;
    private final Radio radio;

    BluetoothAdapter(Radio radio) { this.radio = radio; }

    public boolean isEnabled() { return radio.on(); }

    public int getState() { return radio.state; }

    public boolean enable() { return power(STATE_OFF, STATE_TURNING_ON, STATE_ON); }

    public boolean disable() { return power(STATE_ON, STATE_TURNING_OFF, STATE_OFF); }

    private boolean power(int from, int via, int to) {
        synchronized (radio) { if (radio.state != from) return false; radio.state = via; }
        cancelDiscovery(); // a phone ends discovery when the radio goes down
        radio.broadcast(new Intent(ACTION_STATE_CHANGED).putExtra(EXTRA_STATE, via).putExtra(EXTRA_PREVIOUS_STATE, from));
        synchronized (radio) { radio.state = to; }
        radio.broadcast(new Intent(ACTION_STATE_CHANGED).putExtra(EXTRA_STATE, to).putExtra(EXTRA_PREVIOUS_STATE, via));
        return true;
    }

    public Set<BluetoothDevice> getBondedDevices() {
        Set<BluetoothDevice> bonded = new LinkedHashSet<>();
        for (Radio.Dev d : radio.devices()) if (radio.on() && d.bond == BluetoothDevice.BOND_BONDED) bonded.add(radio.device(d.mac));
        return bonded;
    }

    public static boolean checkBluetoothAddress(String address) { return address != null && address.matches("([0-9A-F]{2}:){5}[0-9A-F]{2}"); }

    public BluetoothDevice getRemoteDevice(String address) {
        if (!checkBluetoothAddress(address)) throw new IllegalArgumentException(address + " is not a valid Bluetooth address");
        return radio.device(address);
    }

    public boolean startDiscovery() {
        synchronized (radio) { if (!radio.on()) return false; radio.discovering = true; }
        radio.broadcast(new Intent(ACTION_DISCOVERY_STARTED));
        for (Radio.Dev d : radio.devices())
            radio.broadcast(new Intent(BluetoothDevice.ACTION_FOUND).putExtra(BluetoothDevice.EXTRA_DEVICE, radio.device(d.mac))
                .putExtra(BluetoothDevice.EXTRA_NAME, d.name).putExtra(BluetoothDevice.EXTRA_RSSI, (short) d.rssi));
        cancelDiscovery(); // a phone's inquiry ends after some seconds; this one once every device in range has answered
        return true;
    }

    public boolean cancelDiscovery() {
        boolean was;
        synchronized (radio) { if (radio.state == STATE_OFF) return false; was = radio.discovering; radio.discovering = false; }
        if (was) radio.broadcast(new Intent(ACTION_DISCOVERY_FINISHED));
        return true;
    }

    public boolean isDiscovering() { return radio.discovering; }

    public BluetoothLeScanner getBluetoothLeScanner() { return radio.on() ? new BluetoothLeScanner(radio) : null; }
}
