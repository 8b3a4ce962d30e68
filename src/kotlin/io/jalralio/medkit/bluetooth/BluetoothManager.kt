// Medkit: the entry point; its calls answer null (checkIsBonded: false) while Bluetooth is off.
package io.jalralio.medkit.bluetooth

import io.jalralio.medkit.api.utils.PlatformConfig
import io.jalralio.medkit.bluetooth.base.BluetoothDevice
import io.jalralio.medkit.bluetooth.base.BluetoothUtils
import io.jalralio.medkit.bluetooth.base.IBluetoothUtils
import io.jalralio.medkit.bluetooth.ble.BleConnection
import kotlinx.coroutines.flow.Flow
import kotlinx.coroutines.flow.flow

class BluetoothManager(val platformConfig: PlatformConfig) {
    private val utils = BluetoothUtils(platformConfig.context)
    val bluetoothUtils: IBluetoothUtils get() = utils

    private inline fun <T> ifEnabled(block: () -> T): T? = if (utils.isBluetoothEnabled) block() else null

    fun bondDevice(device: BluetoothDevice): Boolean? = ifEnabled { utils.bondDevice(device) }

    fun checkIsBonded(address: String): Boolean = utils.bondedDevices.any { it.address.equals(address, ignoreCase = true) }

    fun fetchPairedDevices(): List<BluetoothDevice>? = ifEnabled { utils.bondedDevices.toList() }

    fun getBleConnection(address: String): Flow<BleConnection>? = ifEnabled {
        flow { emit(BleConnection(checkNotNull(utils.getAndroidDevice(address))).connect(platformConfig.context)) }
    }

    fun scanForDevices(): Flow<BluetoothDevice>? = ifEnabled { utils.scanForDevices() }
}
