// Stand-in for the Android framework and a phone's Bluetooth radio: the application context (system services, broadcasts).
package android.content;

import android.bluetooth.Radio;
import java.util.*;

public class Context {
    public static final String BLUETOOTH_SERVICE = "bluetooth";
    private final Map<BroadcastReceiver, IntentFilter> receivers = new LinkedHashMap<>();

    public Object getSystemService(String name) { return BLUETOOTH_SERVICE.equals(name) ? Radio.manager(this) : null; }

    public Intent registerReceiver(BroadcastReceiver receiver, IntentFilter filter) {
        synchronized (receivers) { receivers.put(receiver, filter); }
        return null;
    }

    public void unregisterReceiver(BroadcastReceiver receiver) {
        synchronized (receivers) { if (receivers.remove(receiver) == null) throw new IllegalArgumentException("Receiver not registered"); }
    }

    public void sendBroadcast(Intent intent) {
        List<BroadcastReceiver> to = new ArrayList<>();
        synchronized (receivers) { receivers.forEach((r, f) -> { if (f.hasAction(intent.getAction())) to.add(r); }); }
        for (BroadcastReceiver r : to) r.onReceive(this, intent);
    }
}
