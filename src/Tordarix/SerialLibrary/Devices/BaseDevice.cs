using System;
using System.Runtime;

using Microsoft.Win32.SafeHandles;


namespace Tordarix.SerialLibrary.Devices
{
	/// <summary>
	/// Placeholder for a device that is not recognised. Every device-specific call throws, so no
	/// operation can go ahead on an unknown type.
	/// </summary>
	internal class BaseDevice : SerialDevice
	{
		public BaseDevice()
			: base()
		{

		}

		public override String DevicePublicName() { throw new Exception("Device type not registered"); }
		public override String DeviceName() { throw new Exception("Device type not registered"); }
		public override String DeviceWSName() { throw new Exception("Device type not registered"); }
		public override String RamCodeName() { throw new Exception("Device type not registered"); }

		public override int GetFirmwareVersion(SerialResources.PROCESSORS eProc, ref byte bMaj, ref ushort uMin)
		{ throw new Exception("Device type not registered"); }

		public override int GetUnitSettings(ref byte[] Settings)
		{ throw new Exception("Device type not registered"); }

		public override int SetUnitSettings(byte[] Settings)
		{ throw new Exception("Device type not registered"); }
	}
}
