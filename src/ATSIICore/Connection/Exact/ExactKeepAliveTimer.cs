/*
 * Keeps a device link alive: each tick of the injected SynchronizedTimer runs OnKeepAlive, which
 * sends a keep-alive command through the instrument given to SetInstrument. If that send returns
 * false, the tick handler stops the timer and raises InstrumentDisconnectEvent with true. Stop,
 * StopTimer and OnKeepAlive share one lock object, so stopping waits for a send that is under way.
 * SetInstrument has to be called before the first enabled tick, because OnKeepAlive calls the
 * instrument without a null check. Setting EnableKeepAliveEvent to false mutes the ticks without
 * stopping the timer.
 */
using ATSIICore.Measurement;
using AlraLio.Utility;
using AlraLio.Utility.Timers;
using AlraLio.Utility.Logging;

namespace ATSIICore.Connection.Exact
{
    public class ExactKeepAliveTimer : IKeepAliveTimer
    {
        private IKeepAliveInstrument _instrument;
        private readonly object _lockKeepAliveObject = new object();
        private readonly SynchronizedTimer _timerKeepAlive;
        /// <summary>
        /// Set to true by the constructor; when false, OnKeepAlive returns at once, without taking
        /// the lock or sending anything.
        /// </summary>
        private bool _keepAliveEventEnabled;

        public ExactKeepAliveTimer(SynchronizedTimer timerKeepAlive)
        {
            _keepAliveEventEnabled = true;
            _timerKeepAlive = timerKeepAlive;
            // The handler is attached here, but the timer runs only after Start is called.
            _timerKeepAlive.eTick += OnKeepAlive;
        }

        public event GenericEventWithBoolHandler InstrumentDisconnectEvent;

        public void SetInstrument(IKeepAliveInstrument instrument)
        {
            _instrument = instrument;
        }

        public bool EnableKeepAliveEvent
        {
            set { _keepAliveEventEnabled = value; }
        }

        public void Start()
        {
            LogKeepAliveEvent("Starting Keep Alive");
            _timerKeepAlive.Start();
            LogKeepAliveEvent("Keep Alive Started");
        }

        /// <summary>
        /// Returns false and leaves the timer running if the lock is not free within 3000 ms, for
        /// example while a keep-alive send is blocked.
        /// </summary>
        public bool Stop()
        {
            bool bStopped;
            if (!System.Threading.Monitor.TryEnter(_lockKeepAliveObject, 3000))
            {
                bStopped = false;
            }
            else
            {
                try
                {
                    _timerKeepAlive.Stop();
                    LogKeepAliveEvent("Keep Alive Stopped");
                }
                finally
                {
                    System.Threading.Monitor.Exit(_lockKeepAliveObject);
                }

                bStopped = true;
            }

            return bStopped;
        }
					
        /// <summary>
        /// Does the same as Stop, with no result, so a 3000 ms timeout here leaves the timer
        /// running silently.
        /// </summary>
        public void StopTimer()
		{
            if (System.Threading.Monitor.TryEnter(_lockKeepAliveObject, 3000))
            {
                try
                {
                    _timerKeepAlive.Stop();
                    LogKeepAliveEvent("Keep Alive Stopped");
                }
                finally
                {
                    System.Threading.Monitor.Exit(_lockKeepAliveObject);
                }
            }
		}
        
        public void OnKeepAlive()
        {
            if (_keepAliveEventEnabled)
            {
                // TryEnter without a timeout returns immediately, so a tick that comes while Stop
                // or an earlier tick holds the lock is dropped, not queued.
                if (System.Threading.Monitor.TryEnter(_lockKeepAliveObject))
                {
                    bool bDisconnectTimer = false;
                    bool bDisconnected = false;
                    try
                    {
                        if (!_instrument.SendKeepAliveCommand())
                        {
                            ATSIIScanLogger.LogEvent("eXact device is no longer connected");
                            ATSIIScanLogger.FlushLogger();
                            bDisconnectTimer = true;
                            bDisconnected = true;
                        }
                    }
                    finally
                    {
                        // The lock is released before the timer is stopped and the event is
                        // broadcast, so the handlers run without the keep-alive lock held.
                        System.Threading.Monitor.Exit(_lockKeepAliveObject);

                        if (bDisconnectTimer)
                        {
                            StopTimer();
                        }
                        if (bDisconnected)
                        {
                            ATSIIScanLogger.LogEvent("Broadcasting Disconnect InstrumentDisconnectEvent");
                            ATSIIScanLogger.FlushLogger();
                            // The true argument is passed to every subscriber of
                            // InstrumentDisconnectEvent.
                            GenericEventWithBoolHandlerHelper.FireEvent(InstrumentDisconnectEvent, true);
                            ATSIIScanLogger.LogEvent("Finished broadcasting Disconnect InstrumentDisconnectEvent");
                            ATSIIScanLogger.FlushLogger();
                        }
                    }
                }
            }
        }

        private static void LogKeepAliveEvent(string str)
        {
            ATSIIScanLogger.LogEvent(str);
            ATSIIScanLogger.FlushLogger();
        }

    }
}
