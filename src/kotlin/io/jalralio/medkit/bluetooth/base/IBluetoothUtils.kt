// Medkit: the adapter facts and operations a BluetoothManager exposes.
package io.jalralio.medkit.bluetooth.base

import kotlinx.coroutines.flow.Flow

interface IBluetoothUtils {
    val bondedDevices: Set<BluetoothDevice>
    val isBluetoothAvailable: Boolean
    val requiredPermissions: Set<String>
    fun bondDevice(device: BluetoothDevice): Boolean
    fun scanForDevices(): Flow<BluetoothDevice>
}
