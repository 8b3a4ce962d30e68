// Stand-in for the Android framework and a phone's Bluetooth radio: the running Android version.
package android.os;

public class Build {
    public static class VERSION { public static final int SDK_INT = 34; }
    public static class VERSION_CODES { public static final int S = 31; }
}
