namespace Handheld
{
	/// <summary>
	/// Holds the handheld device of the Capricorn station (spot measurements with the station button),
	/// configured once the Capricorn connection is known (see HandheldCapricornConfigurer).
	/// </summary>
	public class HandheldDeviceFactory
	{
		/// <summary>
		/// One device for the whole process, shared with the handheld device manager.
		/// </summary>
		private static readonly object _lock = new object();
		private static HandheldDeviceCapricorn _handheldDeviceCapricorn;

		protected HandheldDeviceFactory()
		{
		}

		/// <summary>
		/// Set the Capricorn handheld device; a device set before is released.
		/// </summary>
		public static void SetHandheldDeviceCapricorn(HandheldDeviceCapricorn handheldDeviceCapricorn)
		{
			HandheldDeviceCapricorn previous;
			lock (_lock)
			{
				previous = _handheldDeviceCapricorn;
				_handheldDeviceCapricorn = handheldDeviceCapricorn;
			}
			// Setting the same instance again does not release it; the previous device is released
			// outside the lock.
			if (previous != null && !ReferenceEquals(previous, handheldDeviceCapricorn))
			{
				previous.Dispose();
			}
		}

		/// <summary>
		/// The Capricorn handheld device, null until it was configured.
		/// </summary>
		public static HandheldDeviceCapricorn GetHandheldDeviceCapricorn()
		{
			lock (_lock)
			{
				return _handheldDeviceCapricorn;
			}
		}
	}
}
