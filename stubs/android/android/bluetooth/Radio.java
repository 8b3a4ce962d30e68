// Stand-in for the Android framework and a phone's Bluetooth radio: the stand-in's in-memory radio, read from the file named by -Dmedkit.radio.
package android.bluetooth;

import static android.bluetooth.BluetoothGattCharacteristic.*;
import android.content.*;
import android.os.ParcelUuid;
import java.nio.file.*;
import java.util.*;

public final class Radio {
    public static final class Dev {
        public final String mac, name;
        public int rssi = -60;
        public final Map<ParcelUuid, byte[]> adv = new LinkedHashMap<>();
        public final List<BluetoothGattService> services = new ArrayList<>();
        volatile int bond = BluetoothDevice.BOND_NONE;
        byte[] serial;
        boolean echo;
        Dev(String mac, String name) { this.mac = mac; this.name = name; }
    }

    private static Radio radio;
    private static boolean loaded;
    private final Map<String, Dev> devices = new LinkedHashMap<>();
    private final Set<Context> contexts = Collections.newSetFromMap(new WeakHashMap<>());
    final BluetoothAdapter adapter = new BluetoothAdapter(this);
    volatile int state = BluetoothAdapter.STATE_ON;
    volatile boolean discovering;

    public static synchronized BluetoothManager manager(Context context) {
        if (!loaded) {
            String path = System.getProperty("medkit.radio");
            try { radio = path == null ? null : new Radio(Files.readAllLines(Path.of(path))); }
            catch (java.io.IOException e) { throw new java.io.UncheckedIOException(e); }
            loaded = true;
        }
        if (radio != null) synchronized (radio) { radio.contexts.add(context); }
        return new BluetoothManager(radio == null ? null : radio.adapter);
    }

    private Radio(List<String> lines) {
        Dev d = null;
        BluetoothGattService s = null;
        BluetoothGattCharacteristic c = null;
        for (String raw : lines) {
            String line = raw.replaceFirst("#.*", "").trim();
            if (line.isEmpty()) continue;
            String[] w = line.split("\\s+", 3), x = line.split("\\s+");
            switch (w[0]) {
                case "adapter" -> state = w[1].equals("off") ? BluetoothAdapter.STATE_OFF : BluetoothAdapter.STATE_ON;
                case "device" -> { devices.put(w[1].toUpperCase(), d = new Dev(w[1].toUpperCase(), w.length > 2 ? w[2] : null)); s = null; c = null; }
                case "rssi" -> d.rssi = Integer.parseInt(w[1]);
                case "bonded" -> d.bond = BluetoothDevice.BOND_BONDED;
                case "adv" -> d.adv.put(new ParcelUuid(UUID.fromString(x[1])), hex(x[2]));
                case "service" -> { d.services.add(s = new BluetoothGattService(UUID.fromString(x[1]), BluetoothGattService.SERVICE_TYPE_PRIMARY)); c = null; }
                case "characteristic" -> {
                    int props = 0;
                    for (String p : x[2].split(","))
                        props |= switch (p) { case "read" -> PROPERTY_READ; case "write" -> PROPERTY_WRITE; case "notify" -> PROPERTY_NOTIFY; case "indicate" -> PROPERTY_INDICATE;
                            default -> throw new IllegalArgumentException("radio file: " + raw); };
                    s.addCharacteristic(c = new BluetoothGattCharacteristic(UUID.fromString(x[1]), props, 0));
                    if (x.length > 3) c.value = hex(x[3]);
                }
                case "descriptor" -> {
                    BluetoothGattDescriptor desc = new BluetoothGattDescriptor(UUID.fromString(x[1]), 0);
                    if (x.length > 2) desc.value = hex(x[2]);
                    c.addDescriptor(desc);
                }
                case "notify" -> c.notifies.add(hex(x[1]));
                case "serial" -> d.serial = (d.echo = x[1].equals("echo")) ? new byte[0] : hex(x[1]);
                default -> throw new IllegalArgumentException("radio file: " + raw);
            }
        }
    }

    private static byte[] hex(String s) { return HexFormat.of().parseHex(s); }

    public boolean on() { return state == BluetoothAdapter.STATE_ON; }

    public synchronized List<Dev> devices() { return new ArrayList<>(devices.values()); }

    public synchronized Dev dev(String mac) { return devices.get(mac); }

    public BluetoothDevice device(String mac) { return new BluetoothDevice(this, mac); }

    void broadcast(Intent intent) {
        List<Context> to;
        synchronized (this) { to = new ArrayList<>(contexts); }
        for (Context c : to) c.sendBroadcast(intent);
    }
}
