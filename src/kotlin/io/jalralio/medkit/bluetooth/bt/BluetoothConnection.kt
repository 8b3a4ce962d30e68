// Medkit: a classic (RFCOMM/SPP) serial link to a device.
package io.jalralio.medkit.bluetooth.bt

import android.bluetooth.BluetoothSocket

class BluetoothConnection(private val socket: BluetoothSocket) {
    val availableBytes: Int get() = socket.inputStream.available()

    fun read(bufferSize: Int? = null): ByteArray {
        val buffer = ByteArray(bufferSize ?: 1024)
        val count = socket.inputStream.read(buffer)
        return if (count > 0) buffer.copyOf(count) else ByteArray(0)
    }

    fun write(data: ByteArray) {
        socket.outputStream.write(data)
        socket.outputStream.flush()
    }
}
