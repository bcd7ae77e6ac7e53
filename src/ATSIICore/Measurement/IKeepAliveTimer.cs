/*
 * Keep-alive timer for an instrument given through SetInstrument. It has start and stop calls and
 * a disconnect event that can be switched off.
 */
using ATSIICore.Connection;
using AlraLio.Utility;

namespace ATSIICore.Measurement
{
    public interface IKeepAliveTimer
    {
        void SetInstrument(IKeepAliveInstrument instrument);
        void Start();
        bool Stop();
        void StopTimer();
        bool EnableKeepAliveEvent { set; }
        event GenericEventWithBoolHandler InstrumentDisconnectEvent;
    }
}
