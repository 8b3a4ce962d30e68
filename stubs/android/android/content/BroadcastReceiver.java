// Stand-in for the Android framework and a phone's Bluetooth radio: a receiver of broadcast intents.
package android.content;

public abstract class BroadcastReceiver {
    public abstract void onReceive(Context context, Intent intent);
}
