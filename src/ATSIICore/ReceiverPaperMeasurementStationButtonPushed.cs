/*
 * Turns a user event carrying the station-button id into a broadcast of StationButtonPressedEvent
 * on a background thread. The press is acted on only while enabled and while the configuration
 * reports measurement available; enabled starts true. One broadcast thread runs at a time, and a
 * press arriving while the previous one is still running is logged and dropped.
 */
using System;
using System.Threading;
using AlraLio.Utility;
using AlraLio.Utility.Threading;
using AlraLio.XdsIII;
using AlraLio.Utility.Logging;


namespace ATSIICore
{
    public class ReceiverPaperMeasurementStationButtonPushed : ISimpleStationButtonPushedEnabler
    {
        public event GenericEventHandler StationButtonPressedEvent;
		private bool enabled;
		private readonly IConfigurationSettings configurationSettings;
		private Thread thread = null;
        public const int USER_CBR_STATION_BUTTON_PRESSED = 1118;

		public ReceiverPaperMeasurementStationButtonPushed(IConfigurationSettings configurationSettings)
        {
			this.configurationSettings = configurationSettings;
			enabled = true;

        }

		#region ISimpleStationButtonPushedEnabler Members

		public void SetEnableStationButtonPushedForMeasurement(bool bEnabled)
		{
			enabled = bEnabled;
		}

		public void AddStationButtonListener(GenericEventHandler listener)
		{
			StationButtonPressedEvent += listener;
		}
		#endregion

		public void UserListener(UserEvent userEvent)
        {
            try
            {
				if (ShouldRespondToEvent(userEvent))
				{
					// Join(500) blocks this caller for up to half a second waiting on the previous
					// broadcast; if that is still running afterwards, the new press is ignored
					// rather than queued.
					if ((thread == null) || (thread.Join(500)))
					{
                        thread = ThreadUtility.CreateAndStartThread(new ThreadStart(BroadcastStationPressForPaperMeasurement), "Paper Measurement Station Button Pressed Thread");
					}
					else
					{
						ATSIIScanLogger.LogWarning("Ignoring station request.  Currently processing the previous request.");
					}
				}
            }
            catch (Exception e)
            {
                ATSIIScanLogger.LogException("Exception processing the Station Button pressed request", e);
            }

        }

		#region ISimpleStationButtonPushedEnabler Members

		public void RemoveStationButtonListener(GenericEventHandler	listener)
		{
			StationButtonPressedEvent	-=	listener;
		}
		#endregion

		#region Private Methods
		private bool ShouldRespondToEvent(Event	userEvent)
		{
			
			return ((userEvent.Id == USER_CBR_STATION_BUTTON_PRESSED) &&
				(enabled) && 
				(configurationSettings.MeasurementAvailable()));
		}

		/// <summary>
		/// Runs on the new thread, so subscribers are called off the thread that delivered the user
		/// event.
		/// </summary>
		private void BroadcastStationPressForPaperMeasurement()
		{
			GenericEventHandlerHelper.FireEvent(StationButtonPressedEvent);
		}
		#endregion

    }
}
