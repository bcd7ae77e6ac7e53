/*
 * Turns a station-button user event into a notification for the registered spot-measurement
 * listeners. A press is answered only when its id matches the button code, the button is enabled
 * and the configuration reports that measurement is available. The listeners then run on a new
 * background thread. A new thread starts only if the previous one ends within the timeout, and
 * otherwise the press is logged and dropped. EnableStateChanged fires whenever the combined state
 * of button enabled and spot mode enabled changes.
 */
using System;
using System.Threading;
using AlraLio.ColorLibIII;
using AlraLio.UI.ColorProSuiteShell;
using AlraLio.Utility;
using AlraLio.Utility.Logging;
using AlraLio.Utility.Threading;
using AlraLio.XdsIII;

namespace ATSIICore
{
    public class ReceiverSpotMeasurementStationButtonPushed : IReceiverSpotMeasurementStationButtonPushed, ISimpleStationButtonPushedEnabler
    {
        #region Events

        /// <summary>
        /// Listeners join and leave only through AddStationButtonListener and
        /// RemoveStationButtonListener.
        /// </summary>
        private event GenericEventHandler eStationButtonPushedForMeasurement;
        public event GenericEventWithBoolHandler EnableStateChanged;

        #endregion

        #region Public Properties

        public bool SpotMeasurementModeEnabled
        {
            get { return m_bSpotMeasurementModeEnabled; }
            set
            {
                // Passes the unchanged button flag with the old mode flag as the original pair, so
                // only the change in mode is compared.
                bool stateOriginal = m_bSpotMeasurementModeEnabled;
                m_bSpotMeasurementModeEnabled = value;
                FireStateChangedEventIfStateChanged(m_bButtonEnabled, stateOriginal);
            }
        }

        #endregion

        #region Public Methods

        public ReceiverSpotMeasurementStationButtonPushed(IConfigurationSettings configurationSettings)
        {
            _configurationSettings = configurationSettings;
        }

        public void SetEnableStationButtonPushedForMeasurement(bool bEnabled)
        {
            // Mirror of the SpotMeasurementModeEnabled setter: the old button flag and the current
            // mode flag form the original pair.
            bool tempState = m_bButtonEnabled;
            m_bButtonEnabled = bEnabled;
            FireStateChangedEventIfStateChanged(tempState, SpotMeasurementModeEnabled);
        }

        private void FireStateChangedEventIfStateChanged(bool stationButtonEnabledOrig, bool spotModeEnabledOrig)
        {
            // Example: the button is enabled, the mode was false and is set to true, so the
            // original state is false and the new state is true, and the event fires with true.
            // Setting the same value again fires nothing.
            bool origCompoundState = stationButtonEnabledOrig && spotModeEnabledOrig;
            bool newCompoundState = m_bButtonEnabled && SpotMeasurementModeEnabled;

            if (origCompoundState != newCompoundState)
            {
                GenericEventWithBoolHandlerHelper.FireEvent(EnableStateChanged, m_bButtonEnabled && m_bSpotMeasurementModeEnabled);
            }
        }

        public void AddStationButtonListener(GenericEventHandler del)
        {
            eStationButtonPushedForMeasurement += del;
        }
        
        #endregion

        #region Private Methods

        private bool ShouldRespondToEvent(Event userEvent)
        {
            // The checks short-circuit, so the configuration is queried only for matching events
            // while the button is enabled.
            return userEvent.Id == USER_CBR_STATION_BUTTON_PRESSED && m_bButtonEnabled && _configurationSettings.MeasurementAvailable();
        }

        public void UserListener(UserEvent userEvent)
        {
            try
            {
                if (ShouldRespondToEvent(userEvent))
                {
                    // Join waits up to STATION_BUTTON_TIMEOUT for the previous broadcast and
                    // blocks the calling thread meanwhile. A thread that has already finished
                    // returns true at once.
                    if (m_thread == null || m_thread.Join(STATION_BUTTON_TIMEOUT))
                    {
                        m_thread = ThreadUtility.CreateAndStartThread(new ThreadStart(this.BroadcastStationPressForSpotMeasurement), 
                            "Simple Spot Measurement Station Button Pressed Thread");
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

        public void RemoveStationButtonListener(GenericEventHandler listener)
        {
            eStationButtonPushedForMeasurement -= listener;
        }

        private void BroadcastStationPressForSpotMeasurement()
        {
            // Runs on the worker thread, so listeners are invoked away from the thread that
            // delivered the event.
            GenericEventHandlerHelper.FireEvent(eStationButtonPushedForMeasurement);
        }

        #endregion


        #region Private Fields

        private readonly IConfigurationSettings _configurationSettings;

        public const int USER_CBR_STATION_BUTTON_PRESSED = 1118;

        /// <summary>
        /// Milliseconds, as passed to Thread.Join.
        /// </summary>
        private const int STATION_BUTTON_TIMEOUT = 500;

        private bool m_bButtonEnabled;

        /// <summary>
        /// Thread of the last accepted press, or null before the first one.
        /// </summary>
        private Thread m_thread;
        private bool m_bSpotMeasurementModeEnabled;
        #endregion
    }
}
