/*
 * Declares the managed view of the Java interface
 * io.jalralio.medkit.bluetooth.base.IBluetoothUtils. It covers five operations: listing bonded
 * devices, checking whether Bluetooth is available, listing the permissions it needs, bonding one
 * device, and starting a scan that returns a Kotlin coroutines Flow. Each member's Register
 * attribute links it to the Java method name and JNI signature. It also names the handler factory
 * on IBluetoothUtilsInvoker that the runtime uses when Java calls a managed implementation. Java
 * objects of this interface that have no managed class of their own are wrapped by
 * IBluetoothUtilsInvoker.
 */
using Android.Runtime;
using IO.Jalralio.Medkit.Bluetooth.Base;
using System.Collections.Generic;
using Xamarin.KotlinX.Coroutines.Flow;

namespace IO.Jalralio.Medkit.Bluetooth.Base {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.base']/interface[@name='IBluetoothUtils']"
	[Register ("io/jalralio/medkit/bluetooth/base/IBluetoothUtils", "", "IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtilsInvoker")]
	public interface IBluetoothUtils : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The Java method returns a java.util.Set. Callers see it as an ICollection, so the set's
		/// uniqueness is not expressed in the managed type.
		/// </summary>
		System.Collections.Generic.ICollection<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice> BondedDevices {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.base']/interface[@name='IBluetoothUtils']/method[@name='getBondedDevices' and count(parameter)=0]"
			[Register ("getBondedDevices", "()Ljava/util/Set;", "GetGetBondedDevicesHandler:IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtilsInvoker, JalraLio.Medkit.Bluetooth.Android")]
			get;
		}

		/// <summary>
		/// Maps to a Java method with signature ()Z, so the value is the Java boolean the
		/// implementation returns at the moment of the call.
		/// </summary>
		bool IsBluetoothAvailable {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.base']/interface[@name='IBluetoothUtils']/method[@name='isBluetoothAvailable' and count(parameter)=0]"
			[Register ("isBluetoothAvailable", "()Z", "GetIsBluetoothAvailableHandler:IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtilsInvoker, JalraLio.Medkit.Bluetooth.Android")]
			get;
		}

		/// <summary>
		/// Permission names come back as a Java Set of strings. Duplicates cannot appear, but no
		/// order is implied.
		/// </summary>
		System.Collections.Generic.ICollection<string> RequiredPermissions {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.base']/interface[@name='IBluetoothUtils']/method[@name='getRequiredPermissions' and count(parameter)=0]"
			[Register ("getRequiredPermissions", "()Ljava/util/Set;", "GetGetRequiredPermissionsHandler:IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtilsInvoker, JalraLio.Medkit.Bluetooth.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.base']/interface[@name='IBluetoothUtils']/method[@name='bondDevice' and count(parameter)=1 and parameter[1][@type='io.jalralio.medkit.bluetooth.base.BluetoothDevice']]"
		[Register ("bondDevice", "(Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;)Z", "GetBondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_Handler:IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtilsInvoker, JalraLio.Medkit.Bluetooth.Android")]
		bool BondDevice (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice? device);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.base']/interface[@name='IBluetoothUtils']/method[@name='scanForDevices' and count(parameter)=0]"
		[Register ("scanForDevices", "()Lkotlinx/coroutines/flow/Flow;", "GetScanForDevicesHandler:IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtilsInvoker, JalraLio.Medkit.Bluetooth.Android")]
		global::Xamarin.KotlinX.Coroutines.Flow.IFlow ScanForDevices ();

	}
}
