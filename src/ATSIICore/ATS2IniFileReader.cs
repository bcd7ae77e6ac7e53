/*
 * Forwards each after-scan output question, the continuous-measurement flag and the CLF file name
 * unchanged to a wrapped ATS2IniFile. Every accessor is virtual so a subclass can supply its own
 * answers, and the protected constructor leaves the wrapped file null, so such a subclass must
 * override whatever it calls.
 */
using System;

namespace ATSIICore
{
	/// <summary>
	/// Base setting for all Atsii.ini file readers
	///   Nah, it's only for reading, its not writing.
	/// </summary>
	public class ATS2IniFileReader
	{
		/// <summary>
		/// Assigned only by the public constructor; readonly, so one reader stays bound to one file
		/// for its whole lifetime.
		/// </summary>
		readonly  ATS2IniFile _iniFile;

		protected ATS2IniFileReader()
		{}

		///CONSTRUCTOR
		public ATS2IniFileReader(ATS2IniFile iniFile)
		{
			_iniFile = iniFile;
		}

        public virtual bool IsSDFPrintOnAfterScan()
		{
			return _iniFile.IsSDFPrintOnAfterScan();
		}


        public virtual bool IsSVFPrintOnAfterScan()
        {
            return _iniFile.IsSVFPrintOnAfterScan();
        }

        public virtual bool IsCLFOnAfterScan()
        {
            return _iniFile.IsCLFOnAfterScan();
        }

		public virtual bool IsContinuousMeasurementModeOn()
		{
            return _iniFile.IsContinuousMeasurementModeOn();
		}

        public virtual String GetCLFFileName()
        {
            return _iniFile.GetCLFFileName();
        }

	    public virtual bool GetIsTVFOnAfterScan()
	    {
	        return _iniFile.GetIsTVFOnAfterScan();
	    }
    }
}
