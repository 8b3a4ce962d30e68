// Stand-in for the Android framework and a phone's Bluetooth radio: a UUID that a scan record carries.
package android.os;

import java.util.UUID;

public final class ParcelUuid implements Parcelable {
    private final UUID uuid;
    public ParcelUuid(UUID uuid) { this.uuid = uuid; }
    public UUID getUuid() { return uuid; }
    @Override public String toString() { return uuid.toString(); }
}
