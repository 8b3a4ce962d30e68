// Stand-in for the Android framework and a phone's Bluetooth radio: a broadcast intent: an action and its extras.
package android.content;

import android.os.Parcelable;
import java.util.*;

public class Intent {
    private final String action;
    private final Map<String, Object> extras = new HashMap<>();

    public Intent(String action) { this.action = action; }
    public String getAction() { return action; }
    public Intent putExtra(String name, int value) { extras.put(name, value); return this; }
    public Intent putExtra(String name, short value) { extras.put(name, value); return this; }
    public Intent putExtra(String name, String value) { extras.put(name, value); return this; }
    public Intent putExtra(String name, Parcelable value) { extras.put(name, value); return this; }
    public int getIntExtra(String name, int defaultValue) { return extras.get(name) instanceof Integer i ? i : defaultValue; }
    public short getShortExtra(String name, short defaultValue) { return extras.get(name) instanceof Short s ? s : defaultValue; }
    public String getStringExtra(String name) { return extras.get(name) instanceof String s ? s : null; }
    public <T> T getParcelableExtra(String name, Class<T> clazz) { return clazz.isInstance(extras.get(name)) ? clazz.cast(extras.get(name)) : null; }
}
