/*
 * Stands in for a physical handheld. BroadcastBytes parses the supplied reflectance bytes into an
 * event held by a shared HandheldDeviceVirtualBase and then broadcasts, and CreateEvent hands that
 * stored event back.
 */
namespace Handheld
{
	using ATSIICore;
	using AlraLio.ColorEnumerations;

	public class HandheldDeviceVirtual : HandheldDevice
	{
		private readonly HandheldDeviceVirtualBase _handheldDeviceVirtualBase;

		public HandheldDeviceVirtual(HandheldDeviceVirtualBase handheldDeviceVirtualBase)
		{
			_handheldDeviceVirtualBase = handheldDeviceVirtualBase;
		}

		protected override void Dispose(bool disposing)
		{
			//Since there are no resources using this class there is no need for cleanup
		}

		public override string GetPort()
		{
			// Reports the fixed virtual name instead of a real port, since this class opens no
			// connection.
			return HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME;
		}

		public override void Calibrate()
		{
			return;
		}

		public override void Disconnect()
		{
			return;
		}

		public override void BroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType)
		{
			_handheldDeviceVirtualBase.SetEventFromBroadcastBytes(reflBytes, polarizedReflBytes, calSpaceType);
			BroadcastEvents();
		}

		protected override EventHandheld CreateEvent()
		{
			return _handheldDeviceVirtualBase.GetEvent();
		}
	}
}
