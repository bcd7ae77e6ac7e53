namespace Handheld
{
	using AlraLio.Utility;

	/// <summary>
	/// Holds the measurement-start listeners as one multicast delegate. Support is always reported
	/// as true.
	/// </summary>
	public class HandheldDeviceStartHelper
	{
		private GenericEventHandler m_listeners;

		/// <summary>
		/// Used to determine if handheld measurement start notifcation is supported or not.
		/// </summary>
		/// <value><c>true</c> if [handheld measurement start notification supported]; otherwise, <c>false</c>.</value>
		public virtual bool HandheldMeasurementStartNotificationSupported
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Add a listener to this instance for the event where a user starts a handheld measurement.
		/// </summary>
		/// <param name="handler">The listener to add.</param>
		public virtual void AddHandheldMeasurementStartListener(GenericEventHandler handler)
		{
			// Adding the same handler twice registers it twice, and each removal drops only one
			// occurrence.
			m_listeners += handler;
		}

		/// <summary>
		/// Remove a listener from this instance for the event where a user starts a handheld measurement.
		/// </summary>
		/// <param name="handler">The listener to remove.</param>
		public virtual void RemoveHandheldMeasurementStartListener(GenericEventHandler handler)
		{
			m_listeners -= handler;
		}

		/// <summary>
		/// Remove all listeners from this instance for the event where a user starts a handheld measurement.
		/// </summary>
		public virtual void RemoveAllHandheldMeasurementStartListeners()
		{
			// Drops every handler at once, so later broadcasts reach no one until a listener is
			// added again.
			m_listeners = null;
		}

		/// <summary>
		/// Releases the GenericEventHandler delegate that is tied to the handheld measurement start notification
		/// support.
		/// </summary>
		public virtual void BroadcastHandheldMeasurementStart()
		{
			GenericEventHandlerHelper.FireEvent(m_listeners);
		}
	}
}
