using System;
using System.Linq;
using System.Runtime.InteropServices;
using ATSIICore.Connection.Exact;
using ATSIICore.Measurement.Capricorn;
using AlraLio.ColorEnumerations;

namespace ATSIICore.CapricornPaperInfo
{
	/// <summary>
	/// Measures paper with one blocking command and deserializes the reply into the fixed
	/// TCapricornPaperMeasurement layout.
	/// </summary>
	public class CapricornPaperMeasurer : ICapricornPaperMeasurer
	{
		private const uint MEASURE_TIMEOUT = 20000;

		private readonly ICapricornCommandFactory _commandFactory;
		private readonly ICapricornIO _capricornIO;
		private readonly IErrorChecker _errorChecker;
		
		public CapricornPaperMeasurer(ICapricornCommandFactory commandFactory, 
			ICapricornIO capricornIO, IErrorChecker errorChecker)
		{
			_commandFactory = commandFactory;
			_capricornIO = capricornIO;
			_errorChecker = errorChecker;
		}
		
        public CapricornPaperMeasurer(ICapricornIO capricornIO) : 
	        this(new CapricornCommandFactory(), capricornIO, 
		        new SimpleResultErrorChecker()) {}

		public CapricornPaperMeasurement MeasurePaper()
		{
			try
			{
				// NOTE: This data type is defined and exported from within the Capricorn DLL
				int measurementSize = Marshal.SizeOf(typeof (TCapricornPaperMeasurement));
        		
				// blocks until complete or times out
				SendResult sendResult = _capricornIO.SendAndReceive(_commandFactory.MeasurePaper, 
            			measurementSize, MEASURE_TIMEOUT);
            	
        		if (_errorChecker.HasError(sendResult)) // check for things like timeout and empty response
        		{
        			throw new Exception(_errorChecker.GetError(sendResult).Message);
        		}
            	
				// Pull just the paper measurement data off of the array returned from the instrument
        		byte[] responseArray = sendResult.Response;
				byte[] paperMeasurementArray = new byte[measurementSize];
        		Array.Copy(responseArray, 0, paperMeasurementArray, 0, paperMeasurementArray.Length);

            	TCapricornPaperMeasurement paperMeasurement = (TCapricornPaperMeasurement)AlraLio.Utility.Marshal
            		.RawDeserializeEx(paperMeasurementArray, typeof (TCapricornPaperMeasurement));

        		return new CapricornPaperMeasurement
        		{
        			MeasurementData = paperMeasurement,
        			IsCancelled = false
        		};
			}
			catch (Exception ex)
			{
				// Every failure is rethrown with this one message, including instrument errors
				// from the error checker. The original exception is kept as InnerException.
				throw new Exception(
					ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to parse paper measurement response."), ex);
			}
		}

		public void CancelMeasurePaper()
		{
		}
	}

	/// <summary>
	/// Reads the M0, M1 and M3 spectral sets from the instrument connection.
	/// </summary>
	public class ZoneControlPaperMeasurer : ICapricornPaperMeasurer
	{
		private readonly IInstrumentConnectionAries _exactInstrumentConnection;
		private bool _paperCancelled;

	    public ZoneControlPaperMeasurer(IInstrumentConnectionAries exactInstrumentConnection)
		{
			_exactInstrumentConnection = exactInstrumentConnection;
		}

		public CapricornPaperMeasurement MeasurePaper()
		{
			try
			{
				// blocks until complete
				_exactInstrumentConnection.ReadPaper();

				CapricornPaperMeasurement paperMeasurement = RetrievePaperRefls();
				// The flag is read, then reset so the next measurement starts uncancelled. Because
				// of this reset, the finally block also cancels after a normal read.
				paperMeasurement.IsCancelled = _paperCancelled;
				_paperCancelled = false;
				return paperMeasurement;
			}
			finally
			{
				// instrument keeps executing lamp & step motor doing something unless we cancel, causing ColorSettings 
				// to be unavailable, which happens to disable measurement settings, so it seems bad when you had just 
				// measured a paper as part of those measurement settings
				if (! _paperCancelled)
				{
			        _exactInstrumentConnection.CancelReadPaper();
				}
			}
		}
		
		public void CancelMeasurePaper()
		{
			// Set before cancelling so that MeasurePaper reports the cancel and its finally block
			// does not cancel a second time.
			_paperCancelled = true;
			_exactInstrumentConnection.CancelReadPaper();
		}
		
		private CapricornPaperMeasurement RetrievePaperRefls()
		{
			TCapricornPaperMeasurement paperMeasurement = new TCapricornPaperMeasurement();
			
	        int numWavelengths = _exactInstrumentConnection.GetNumberWavelengths();
	        double[] paperReflsM0 = null;
	        double[] paperReflsM1 = null;
	        double[] paperReflsM3 = null;

	        // Sets are matched by description, not position. A set that is not found leaves its
	        // array null.
	        for (int i = 0; i < _exactInstrumentConnection.GetNumberSpectralSets(); i++) {
	        	// Index of these indices is a little odd so rather use the descriptions
        		string spectralSetDescription = _exactInstrumentConnection.GetSpectralSetDescription(i);
                 switch (spectralSetDescription) {
	                case "M0":
	                	paperReflsM0 = QueryReflectanceValues(i, numWavelengths);
	                    break;
	                case "M1":
	               		paperReflsM1 = QueryReflectanceValues(i, numWavelengths);
	                    break;
	                case "M3":
	                	paperReflsM3 = QueryReflectanceValues(i, numWavelengths);
	                    break;
	                default:
	                    // dismiss invalid descriptions
	                    break;
	            }
	        }
	        
	        paperMeasurement.PaperReflsM0 = paperReflsM0;
	        paperMeasurement.PaperReflsM1 = paperReflsM1;
	        paperMeasurement.PaperReflsM3 = paperReflsM3;

	        return new CapricornPaperMeasurement
	        {
	        	MeasurementData = paperMeasurement,
	        	IsCancelled = false
	        };
		}

		private double[] QueryReflectanceValues(int spectralSetIndex, int expectedWavelengths)
		{
			// Sized by the instrument's wavelength count rather than a fixed 31.
			double[] paperRefls = new double[expectedWavelengths];
			
			for (int i = 0; i < expectedWavelengths; i++) {
				paperRefls[i] = _exactInstrumentConnection.GetSpectralValue(spectralSetIndex, i);
			}

			return paperRefls;
		}
	}

    /// <summary>
    /// Waits for a handheld reading event. Stored listeners are removed for the duration and
    /// restored in the finally block.
    /// </summary>
    public class IntellitraxPaperMeasurer : ICapricornPaperMeasurer {
	    private bool _paperCancelled;

	    private readonly System.Threading.AutoResetEvent _statusWait = new System.Threading.AutoResetEvent(false);
	    private CapricornPaperMeasurement _measurement;

	    public CapricornPaperMeasurement MeasurePaper()
	    {
		    Handheld.HandheldDeviceManager instance = Handheld.HandheldDeviceManager.GetInstance();

		    try {
			    // Clears any signal left by an earlier cancel, so WaitOne waits for this
			    // measurement.
			    _statusWait.Reset();
			    instance.RemoveAllDeviceListeners();
			    instance.AddHandheldListener(new Handheld.HandheldDelegate(OnHandheldReadPaper));
			    instance.AddHandheldErrorListener(OnHandheldReadPaperError);

			    // Blocks with no timeout until M0 data arrives, a device error occurs, or
			    // CancelMeasurePaper runs.
			    _statusWait.WaitOne();
			    // Runs before the finally block, so a normal return always reaches
			    // CancelMeasurePaper there. That call removes the reading listener.
			    _paperCancelled = false;
			    return _measurement;
		    } finally {
			    // instrument keeps executing lamp & step motor doing something unless we cancel, causing ColorSettings 
			    // to be unavailable, which happens to disable measurement settings, so it seems bad when you had just 
			    // measured a paper as part of those measurement settings
			    if (!_paperCancelled) {
				    CancelMeasurePaper();
			    }
			    instance.AddAllStoredListeners();
		    }
	    }

	    private void OnHandheldReadPaperError(Exception ex)
	    {
		    CancelMeasurePaper();
	    }

	    private bool OnHandheldReadPaper(Handheld.EventHandheld e)
	    {
		    // A reading without M0 data returns false and does not release the waiting caller.
		    if (!e.Data.Any(d => d.ColorimetricMeasurementCondition == DeviceMeasurementCondition.M0)) {
			    return false;
		    }
		    try {
			    // find the M0 data
			    Handheld.HandheldData handheldValue = e.Data.First(d => d.ColorimetricMeasurementCondition == DeviceMeasurementCondition.M0);

			    TCapricornPaperMeasurement paperMeasurement = new TCapricornPaperMeasurement
			    {
				    PaperReflsM0 = handheldValue.GetReflectanceArray()
			    };

			    _measurement = new CapricornPaperMeasurement
			    {
				    MeasurementData = paperMeasurement,
				    IsCancelled = false
			    };

			    return true;
		    } finally {
			    // Releases the caller even if reading the reflectance array throws.
			    _statusWait.Set();
		    }
	    }

	    public void CancelMeasurePaper()
	    {
		    // Device errors use this same path, so the caller sees IsCancelled rather than an
		    // exception.
		    _paperCancelled = true;
		    Handheld.HandheldDeviceManager.GetInstance().RemoveHandheldListener(OnHandheldReadPaper);
		    _measurement = new CapricornPaperMeasurement
		    {
			    IsCancelled = true
		    };
		    _statusWait.Set();
	    }
    }
}
