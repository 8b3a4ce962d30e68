// Stand-in for the Android framework and a phone's Bluetooth radio: the marker of objects an Intent can carry.
package android.os;

public interface Parcelable {}
