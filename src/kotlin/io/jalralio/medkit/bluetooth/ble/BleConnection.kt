// Medkit: a BLE GATT link to a device; one GATT operation at a time, each completed by its callback.
package io.jalralio.medkit.bluetooth.ble

import android.bluetooth.*
import android.bluetooth.BluetoothGatt.GATT_SUCCESS
import android.bluetooth.BluetoothGattCharacteristic.*
import android.content.Context
import java.io.IOException
import java.util.UUID
import java.util.concurrent.ConcurrentHashMap
import kotlinx.coroutines.CompletableDeferred
import kotlinx.coroutines.channels.Channel
import kotlinx.coroutines.channels.awaitClose
import kotlinx.coroutines.flow.*
import kotlinx.coroutines.sync.*

private val CCCD = UUID.fromString("00002902-0000-1000-8000-00805f9b34fb")

class BleConnection internal constructor(private val device: BluetoothDevice) {
    private lateinit var gatt: BluetoothGatt
    private val mutex = Mutex()
    private val listeners = ConcurrentHashMap<UUID, (ByteArray) -> Unit>()

    // The operation in flight: the object its callback reports on, and where the result goes.
    @Volatile private var pending: Pair<Any, CompletableDeferred<Any?>>? = null

    private val callback = object : BluetoothGattCallback() {
        override fun onConnectionStateChange(g: BluetoothGatt, status: Int, newState: Int) {
            done(this@BleConnection, if (newState == BluetoothProfile.STATE_CONNECTED || status != GATT_SUCCESS) status else -1)
            // A dropped link also ends an operation on a characteristic or descriptor: its own callback will not come.
            if (newState != BluetoothProfile.STATE_CONNECTED) pending?.second?.complete(null)
        }

        override fun onServicesDiscovered(g: BluetoothGatt, status: Int) = done(this@BleConnection, status)

        override fun onCharacteristicRead(g: BluetoothGatt, c: BluetoothGattCharacteristic, value: ByteArray, status: Int) =
            done(c, value.takeIf { status == GATT_SUCCESS })

        override fun onCharacteristicWrite(g: BluetoothGatt, c: BluetoothGattCharacteristic, status: Int) = done(c, status == GATT_SUCCESS)

        override fun onDescriptorRead(g: BluetoothGatt, d: BluetoothGattDescriptor, status: Int, value: ByteArray) =
            done(d, value.takeIf { status == GATT_SUCCESS })

        override fun onDescriptorWrite(g: BluetoothGatt, d: BluetoothGattDescriptor, status: Int) = done(d, status == GATT_SUCCESS)

        override fun onCharacteristicChanged(g: BluetoothGatt, c: BluetoothGattCharacteristic, value: ByteArray) {
            listeners[c.uuid]?.invoke(value)
        }
    }

    private fun done(target: Any, result: Any?) {
        pending?.let { (t, deferred) -> if (t === target) deferred.complete(result) }
    }

    @Suppress("UNCHECKED_CAST")
    private suspend fun <T> operation(target: Any, start: () -> Boolean): T? = mutex.withLock {
        val deferred = CompletableDeferred<Any?>()
        pending = target to deferred
        try {
            if (start()) deferred.await() as T? else null
        } finally {
            pending = null
        }
    }

    internal suspend fun connect(context: Context): BleConnection {
        var status = operation<Int>(this) { gatt = device.connectGatt(context, false, callback); true }
        if (status == GATT_SUCCESS) status = operation<Int>(this) { gatt.discoverServices() }
        if (status == GATT_SUCCESS) return this
        gatt.close()
        throw IOException("GATT connection to ${device.address} failed, status $status")
    }

    fun discoverServices(): Map<UUID, List<UUID>> = gatt.services.associate { s -> s.uuid to s.characteristics.map { it.uuid } }

    private fun find(uuid: UUID) = gatt.services.firstNotNullOfOrNull { it.getCharacteristic(uuid) }

    private fun find(service: UUID, characteristic: UUID, descriptor: UUID) =
        gatt.getService(service)?.getCharacteristic(characteristic)?.getDescriptor(descriptor)

    suspend fun readCharacteristic(characteristicUuid: UUID): ByteArray? {
        val c = find(characteristicUuid) ?: return null
        return operation(c) { gatt.readCharacteristic(c) }
    }

    suspend fun writeCharacteristic(characteristicUuid: UUID, data: ByteArray): Boolean {
        val c = find(characteristicUuid) ?: return false
        return operation<Boolean>(c) { gatt.writeCharacteristic(c, data, WRITE_TYPE_DEFAULT) == BluetoothStatusCodes.SUCCESS } == true
    }

    suspend fun readDescriptor(serviceUuid: UUID, characteristicUuid: UUID, descriptorUuid: UUID): ByteArray? {
        val d = find(serviceUuid, characteristicUuid, descriptorUuid) ?: return null
        return operation(d) { gatt.readDescriptor(d) }
    }

    suspend fun writeDescriptor(serviceUuid: UUID, characteristicUuid: UUID, descriptorUuid: UUID, data: ByteArray): Boolean =
        find(serviceUuid, characteristicUuid, descriptorUuid)?.let { write(it, data) } == true

    private suspend fun write(d: BluetoothGattDescriptor, data: ByteArray) =
        operation<Boolean>(d) { gatt.writeDescriptor(d, data) == BluetoothStatusCodes.SUCCESS } == true

    fun setupNotification(characteristicUuid: UUID): Flow<ByteArray> =
        subscribe(characteristicUuid, PROPERTY_NOTIFY, BluetoothGattDescriptor.ENABLE_NOTIFICATION_VALUE)

    fun setupIndication(characteristicUuid: UUID): Flow<ByteArray> =
        subscribe(characteristicUuid, PROPERTY_INDICATE, BluetoothGattDescriptor.ENABLE_INDICATION_VALUE)

    private fun subscribe(uuid: UUID, property: Int, enable: ByteArray): Flow<ByteArray> = callbackFlow {
        val kind = if (property == PROPERTY_NOTIFY) "notifications" else "indications"
        val c = find(uuid)?.takeIf { it.properties and property != 0 }
            ?: throw IllegalArgumentException("Characteristic $uuid is missing or does not support $kind")
        val cccd = c.getDescriptor(CCCD)
        val listener: (ByteArray) -> Unit = { trySend(it) }
        listeners[uuid] = listener
        gatt.setCharacteristicNotification(c, true)
        if (cccd == null || !write(cccd, enable)) close(IOException("Could not enable $kind on $uuid"))
        awaitClose {
            listeners.remove(uuid, listener)
            gatt.setCharacteristicNotification(c, false)
            cccd?.let { gatt.writeDescriptor(it, BluetoothGattDescriptor.DISABLE_NOTIFICATION_VALUE) }
        }
    }.buffer(Channel.UNLIMITED)
}
