namespace Handheld
{
	using System.Collections.Generic;
	using AlraLio.Utility;

	/// <summary>
	/// Keeps the measurement listeners of a handheld device and tells when they change, so that what
	/// depends on somebody listening (e.g. the station button of the Capricorn) can follow.
	/// </summary>
	public class HandheldDeviceHelper
	{
		private readonly object _lock = new object();
		private readonly List<HandheldDelegate> _listeners = new List<HandheldDelegate>();

		/// <summary>
		/// Raised after a listener was added or removed.
		/// </summary>
		public event GenericEventHandler ListenerChanged;

		/// <summary>
		/// True while at least one listener is registered.
		/// </summary>
		public bool HasListeners
		{
			get
			{
				lock (_lock)
				{
					return _listeners.Count > 0;
				}
			}
		}

		public void AddListener(HandheldDelegate del)
		{
			bool bChanged = false;
			lock (_lock)
			{
				// Null and duplicate listeners change nothing and raise no event.
				if (del != null && !_listeners.Contains(del))
				{
					_listeners.Add(del);
					bChanged = true;
				}
			}
			// ListenerChanged is raised after the lock is released, and only when the list really
			// changed.
			FireListenerChanged(bChanged);
		}

		public void RemoveListener(HandheldDelegate del)
		{
			bool bChanged;
			lock (_lock)
			{
				// Removing an unknown listener raises no event.
				bChanged = _listeners.Remove(del);
			}
			FireListenerChanged(bChanged);
		}

		public void RemoveAllListeners()
		{
			bool bChanged;
			lock (_lock)
			{
				bChanged = _listeners.Count > 0;
				_listeners.Clear();
			}
			FireListenerChanged(bChanged);
		}

		private void FireListenerChanged(bool bChanged)
		{
			if (bChanged)
			{
				GenericEventHandlerHelper.FireEvent(ListenerChanged);
			}
		}
	}
}
