// Medkit: the phone's Bluetooth adapter (state, bonding, BLE scan, discovery, serial links).
package io.jalralio.medkit.bluetooth.base

import android.Manifest.permission.*
import android.bluetooth.BluetoothAdapter
import android.bluetooth.BluetoothAdapter.*
import android.bluetooth.le.*
import android.content.*
import android.os.Build
import io.jalralio.medkit.bluetooth.bt.BluetoothConnection
import java.util.UUID
import kotlinx.coroutines.Dispatchers
import kotlinx.coroutines.channels.Channel
import kotlinx.coroutines.channels.awaitClose
import kotlinx.coroutines.flow.*
import kotlinx.coroutines.withContext
import android.bluetooth.BluetoothDevice as AndroidDevice
import android.bluetooth.BluetoothManager as AndroidManager

private val SPP_UUID = UUID.fromString("00001101-0000-1000-8000-00805F9B34FB")

class BluetoothUtils(private val context: Context) : IBluetoothUtils {
    private val adapter: BluetoothAdapter? = (context.getSystemService(Context.BLUETOOTH_SERVICE) as AndroidManager?)?.adapter

    override val isBluetoothAvailable: Boolean get() = adapter != null
    val isBluetoothEnabled: Boolean get() = adapter?.isEnabled == true
    val isDiscovering: Boolean get() = adapter?.isDiscovering == true

    override val requiredPermissions: Set<String>
        get() = if (Build.VERSION.SDK_INT >= Build.VERSION_CODES.S) setOf(BLUETOOTH_SCAN, BLUETOOTH_CONNECT)
        else setOf(BLUETOOTH, BLUETOOTH_ADMIN, ACCESS_FINE_LOCATION)

    override val bondedDevices: Set<BluetoothDevice>
        get() = adapter?.bondedDevices.orEmpty().mapTo(LinkedHashSet()) { BluetoothDevice(it.address, it.name, null, null, bondState(it)) }

    override fun bondDevice(device: BluetoothDevice): Boolean = getAndroidDevice(device.address)?.createBond() == true

    fun getAndroidDevice(address: String): AndroidDevice? = adapter?.getRemoteDevice(address)

    fun toggleBluetooth() {
        val adapter = adapter ?: return
        if (adapter.isEnabled) adapter.disable() else adapter.enable()
    }

    override fun scanForDevices(): Flow<BluetoothDevice> = callbackFlow {
        val scanner = adapter?.bluetoothLeScanner ?: throw IllegalStateException("Bluetooth is not enabled")
        val callback = object : ScanCallback() {
            override fun onScanResult(callbackType: Int, result: ScanResult) {
                val record = result.scanRecord
                val data = record?.serviceData?.entries?.associate { it.key.uuid.toString() to it.value as Any }
                trySend(BluetoothDevice(result.device.address, record?.deviceName ?: result.device.name, data, result.rssi, bondState(result.device)))
            }

            override fun onScanFailed(errorCode: Int) {
                close(IllegalStateException("BLE scan failed, error $errorCode"))
            }
        }
        scanner.startScan(callback)
        awaitClose { scanner.stopScan(callback) }
    }.buffer(Channel.UNLIMITED)

    fun observeBluetoothState(): Flow<BluetoothStatus> = callbackFlow {
        val receiver = object : BroadcastReceiver() {
            override fun onReceive(context: Context, intent: Intent) {
                trySend(status(intent.getIntExtra(EXTRA_STATE, ERROR)))
            }
        }
        context.registerReceiver(receiver, IntentFilter(ACTION_STATE_CHANGED))
        trySend(status(adapter?.state ?: STATE_OFF))
        awaitClose { context.unregisterReceiver(receiver) }
    }

    fun observeDiscovery(): Flow<BluetoothDevice> = callbackFlow {
        val adapter = adapter ?: throw IllegalStateException("Bluetooth is not available")
        val receiver = object : BroadcastReceiver() {
            override fun onReceive(context: Context, intent: Intent) {
                if (intent.action == ACTION_DISCOVERY_FINISHED) close()
                val device = intent.getParcelableExtra(AndroidDevice.EXTRA_DEVICE, AndroidDevice::class.java) ?: return
                val rssi = intent.getShortExtra(AndroidDevice.EXTRA_RSSI, Short.MIN_VALUE).takeIf { it != Short.MIN_VALUE }?.toInt()
                trySend(BluetoothDevice(device.address, intent.getStringExtra(AndroidDevice.EXTRA_NAME) ?: device.name, null, rssi, bondState(device)))
            }
        }
        context.registerReceiver(receiver, IntentFilter(AndroidDevice.ACTION_FOUND).apply { addAction(ACTION_DISCOVERY_FINISHED) })
        if (!adapter.startDiscovery()) close(IllegalStateException("Discovery did not start: Bluetooth is not enabled"))
        awaitClose {
            context.unregisterReceiver(receiver)
            adapter.cancelDiscovery()
        }
    }.buffer(Channel.UNLIMITED)

    fun connectDevice(address: String): Flow<BluetoothConnection> = flow {
        val socket = (getAndroidDevice(address) ?: throw IllegalStateException("Bluetooth is not available"))
            .createRfcommSocketToServiceRecord(SPP_UUID)
        try {
            withContext(Dispatchers.IO) { socket.connect() }
        } catch (e: Throwable) {
            socket.close()
            throw e
        }
        emit(BluetoothConnection(socket))
    }

    private fun bondState(device: AndroidDevice) = when (device.bondState) {
        AndroidDevice.BOND_BONDED -> BluetoothDevice.BondState.BONDED
        AndroidDevice.BOND_BONDING -> BluetoothDevice.BondState.BONDING
        else -> BluetoothDevice.BondState.NONE
    }

    private fun status(state: Int) = when (state) {
        STATE_ON -> BluetoothStatus.ON
        STATE_TURNING_ON -> BluetoothStatus.TURNING_ON
        STATE_TURNING_OFF -> BluetoothStatus.TURNING_OFF
        else -> BluetoothStatus.OFF
    }
}
