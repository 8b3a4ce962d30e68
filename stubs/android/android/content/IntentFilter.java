// Stand-in for the Android framework and a phone's Bluetooth radio: the actions a receiver listens to.
package android.content;

import java.util.*;

public class IntentFilter {
    private final Set<String> actions = new HashSet<>();
    public IntentFilter(String action) { actions.add(action); }
    public final void addAction(String action) { actions.add(action); }
    public final boolean hasAction(String action) { return actions.contains(action); }
}
