/*
 * Reports whether Capricorn paper info is available and, if it is not, tries to obtain it. When
 * the container has none and the device is connected, the mode is set to PAPER, the measurement is
 * launched and the previous mode is restored. It returns true only when the container already
 * reports info, never right after launching.
 */
using ATSIICore.Measurement.Capricorn;

namespace ATSIICore.CapricornPaperInfo
{
	/// <summary>
	/// Summary description for CapricornPaperInfoMonitor.
	/// </summary>
	public class CapricornPaperInfoMonitor : IPaperInfoMonitor
	{
		private readonly ICapricornConnectionState _connectionState;
		private readonly ICapricornPaperInfoContainer paperInfoContainer;
		private readonly ICapricornMeasurementMode measurementMode;
		private readonly IMeasureCapricornPaperInfoLauncher launcher;

		public CapricornPaperInfoMonitor(ICapricornConnectionState connectionState, 
            ICapricornPaperInfoContainer paperInfoContainer, ICapricornMeasurementMode measurementMode,
		        IMeasureCapricornPaperInfoLauncher launcher)
		{
			_connectionState = connectionState;
			this.paperInfoContainer = paperInfoContainer;
			this.measurementMode = measurementMode;
			this.launcher = launcher;
		}

        // Added for CMock compatibility
        protected CapricornPaperInfoMonitor()
        {
        }

		public virtual bool CheckIfPaperInfoAvailable()
		{
			if(paperInfoContainer.IsCapricornPaperInfoAvailable())
			{
				return true;
			}

			// try to measure it...
			if(_connectionState.IsConnected())
			{
			    // The original mode is restored in finally, so it is reset even if Launch throws.
			    var origStationButtonMode = measurementMode.StationButtonMode;
			    try
			    {
             		measurementMode.StationButtonMode = EStationButtonMode.PAPER;
					launcher.Launch();
			    }
			    finally
			    {
			        measurementMode.StationButtonMode = origStationButtonMode;
			    }
			}

			return false;
		}
	}
}
