// Medkit: a remote device as the library reports it, and the adapter states.
package io.jalralio.medkit.bluetooth.base

data class BluetoothDevice(
    val address: String,
    val name: String?,
    val advertismentData: Map<String, Any>?,
    val rssi: Int?,
    val bondState: BondState?,
) {
    enum class BondState { NONE, BONDING, BONDED }

    companion object {
        fun fromMac(address: String) = BluetoothDevice(address.uppercase(), null, null, null, null)
    }
}

enum class BluetoothStatus { OFF, TURNING_ON, ON, TURNING_OFF }
