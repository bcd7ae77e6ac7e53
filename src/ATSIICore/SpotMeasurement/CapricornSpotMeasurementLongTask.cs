/*
 * Performs one spot measurement on the instrument as a long-running task: DoTask builds the
 * command from the current density status and paper info, sends it, checks for an error reply,
 * decodes the reply into a TCapricornSpotMeasurement and stores the reflectances, calibration
 * space and density. The getters only return what the last DoTask stored, so they must be called
 * after it; before then they give null or default values. Which density is kept depends on whether
 * the instrument optics are polarized.
 */
using System;
using ATSIICore.Measurement.Capricorn;
using GenericGUI;
using AlraLio.ColorEnumerations;
using ColorStructs = AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility;

namespace ATSIICore.SpotMeasurement
{
    public class CapricornSpotMeasurementLongTask : ICapricornSpotMeasurementLongTask, ILongTask
    {
        private readonly ICapricornIO _capricornIO;
        private readonly ICapricornCommandFactory _capricornCommandFactory;
        private readonly SimpleResultErrorChecker _simpleResultErrorChecker;
        private readonly IDensityStatusContainer _densityStatusContainer;
        private readonly ICapricornPaperInfoContainer _paperInfoContainer;
        private readonly IInstrumentOpticsType _opticsType;

        /// <summary>
        /// Null when no run has succeeded, or when the instrument returned no usable reflectances
        /// (see HasRefls).
        /// </summary>
        private double[] _reflectances;
        private ColorStructs.DENSITYSTRUCT _measuredDensity;
        private bool _isPolarizedDensity;
        private ECalSpaceType _calSpaceType;

        public CapricornSpotMeasurementLongTask(ICapricornIO capricornIO, ICapricornCommandFactory capricornCommandFactory, SimpleResultErrorChecker simpleResultErrorChecker, IDensityStatusContainer densityStatusContainer, ICapricornPaperInfoContainer paperInfoContainer, IInstrumentOpticsType opticsType)
        {
            _capricornIO = capricornIO;
            _capricornCommandFactory = capricornCommandFactory;
            _simpleResultErrorChecker = simpleResultErrorChecker;
            _densityStatusContainer = densityStatusContainer;
            _paperInfoContainer = paperInfoContainer;
            _opticsType = opticsType;
        }

        /// <summary>
        /// Leaves every dependency null, so DoTask cannot run on an instance made this way.
        /// </summary>
        protected CapricornSpotMeasurementLongTask() { }

        public virtual double[] GetSpotMeasurementReflectances()
        {
            return _reflectances;
        }

        public ColorStructs.DENSITYSTRUCT GetMeasuredDensity()
        {
            return _measuredDensity;
        }

        public bool IsPolarizedDensity()
        {
            return _isPolarizedDensity;
        }

        public ECalSpaceType GetCalSpaceType()
        {
            return _calSpaceType;
        }

        public virtual void DoTask(object obj)
        {
            // Cleared first so that a run failing before decoding does not leave reflectances from
            // an earlier measurement.
            _reflectances = null;
            // The expected reply length is the packed size of the struct, so the struct must match
            // the instrument's layout byte for byte.
            int rawSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TCapricornSpotMeasurement));
            SendResult response = _capricornIO.SendAndReceive(_capricornCommandFactory.SpotMeasurement(_densityStatusContainer.GetCurrentDensityStatus(), _paperInfoContainer.GetCapricornPaperInfo()), rawSize, 20000);

            // The error check comes before decoding, so an instrument error surfaces as
            // SimpleResultErrorException rather than as a parse failure.
            SimpleResultError error = _simpleResultErrorChecker.GetError(response);
            if (error != null)
            {
                throw new SimpleResultErrorException(error);
            }

            TCapricornSpotMeasurement spotMeasurement = TryParseSpotMeasurementResult(rawSize, response);
            _reflectances = GetSpotMeasurementReflectances(spotMeasurement);
            _calSpaceType = MeasuredCalSpaceTypeUtility.GetCalSpaceType(spotMeasurement.MeasuredCalSpaceType);

            EOpticsType instrumentOpticsType = _opticsType.InstrumentOpticsType;
            // Only the two known optics types are handled; any other value throws after
            // reflectances and calibration space have already been stored.
            if (instrumentOpticsType == EOpticsType.NON_POLARIZED)
            {
                _measuredDensity = spotMeasurement.MeasuredDensity;
                _isPolarizedDensity = false;
            }
            else if (instrumentOpticsType == EOpticsType.POLARIZED)
            {
                _measuredDensity = spotMeasurement.MeasuredPolarizedDensity;
                _isPolarizedDensity = true;
            }
            else
            {
                throw new ApplicationException(string.Format("Optics type [{0}] not supported.", instrumentOpticsType));
            }
        }

        private static double[] GetSpotMeasurementReflectances(TCapricornSpotMeasurement spotMeasurement)
        {
            if (HasRefls(spotMeasurement.MeasuredRefls))
            {
                return spotMeasurement.MeasuredRefls;
            }

            return null;
        }

        /// <summary>
        /// parses reflectance data from the returned spot measurement response.
        /// rawSize must be the size of the TCapricornSpotMeasurement this object is structured after.
        /// </summary>
        private static TCapricornSpotMeasurement TryParseSpotMeasurementResult(int rawSize, SendResult result)
        {
            try
            {
                // Copies only the first rawSize bytes; a shorter or null response makes the copy
                // throw, and any such failure, including one from deserializing, is replaced by a
                // generic Exception carrying a localized message, dropping the original.
                byte[] rawMeasurement = result.Response;
                byte[] bytes = new byte[rawSize];
                System.Array.Copy(rawMeasurement, 0, bytes, 0, bytes.Length);
                return (TCapricornSpotMeasurement)Marshal.RawDeserializeEx(bytes, typeof(TCapricornSpotMeasurement));
            }
            catch
            {
                throw new Exception(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid reflectance data received from instrument for Spot Measurement command."));
            }
        }

        private static bool HasRefls(double[] refls)
        {
            // Requires exactly 31 values with at least one nonzero; e.g. 31 zeros or a 30-element
            // array both count as no data, and the caller then stores null.
            if (refls != null && refls.Length == 31)
            {
                for (int i = 0; i < 31; i++)
                {
                    if (refls[i] != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
