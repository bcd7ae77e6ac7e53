namespace Handheld
{
	using System;

	/// <summary>
	/// A handheld device that is not reached through a port of its own (e.g. the virtual device);
	/// it releases its resources through the <see cref="Dispose(bool)"/> pattern.
	/// </summary>
	public abstract class HandheldDevice : HandheldDeviceBase
	{
		/// <summary>
		/// A device without a port of its own passes a null port, so GetPort returns null unless it
		/// is overridden.
		/// </summary>
		protected HandheldDevice() : base(null)
		{
		}

		public override void Dispose()
		{
			// The finalizer is suppressed only after Dispose(true) has returned.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected abstract void Dispose(bool disposing);
	}
}
