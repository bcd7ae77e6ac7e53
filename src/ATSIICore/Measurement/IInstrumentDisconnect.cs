/*
 * Declares a disconnect callback type, plus methods to add and remove such listeners.
 */
namespace ATSIICore.Measurement
{
    public delegate void InstrumentDisconnectDelegate();

	 public interface IInstrumentDisconnect
	 {
		 void AddInstrumentDisconnectListener(InstrumentDisconnectDelegate del);
		 void RemoveInstrumentDisconnectListener(InstrumentDisconnectDelegate del);
	 }
}
