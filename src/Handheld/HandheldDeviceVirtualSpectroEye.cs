/*
 * A SpectroEye device with no hardware behind it: its events come from bytes passed to
 * BroadcastBytes, which are stored in and read back from a HandheldDeviceVirtualBase.
 */
namespace Handheld
{
	using ATSIICore;
    using ATSIICore.Connection.Handheld;
    using AlraLio.ColorEnumerations;

	public class HandheldDeviceVirtualSpectroEye : HandheldDeviceSpectroEye
	{
		private HandheldDeviceVirtualBase m_handheldDeviceVirtualBase;

		/// <summary>
		/// Implicitly uses the protected parameterless base constructor, which opens no port and
		/// creates no driver.
		/// </summary>
		public HandheldDeviceVirtualSpectroEye(HandheldDeviceVirtualBase handheldDeviceVirtualBase)
		{
			m_handheldDeviceVirtualBase = handheldDeviceVirtualBase;
		}

		public override string GetPort()
		{
			return HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME;
		}

		public override void Disconnect()
		{
			// Skips the base Disconnect, which would call StopListening on a driver that this
			// instance never creates.
			return;
		}

		public override void BroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType)
		{
			m_handheldDeviceVirtualBase.SetEventFromBroadcastBytes(reflBytes, polarizedReflBytes, calSpaceType);
			BroadcastEvents();
		}

		protected override EventHandheld CreateEvent()
		{
			return m_handheldDeviceVirtualBase.GetEvent();
		}
	}
}
