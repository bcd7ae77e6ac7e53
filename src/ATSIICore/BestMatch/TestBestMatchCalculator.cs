/*
 * NUnit tests for BestMatchCalculator. Before every test, SetUp builds a fresh calculator (CIE76
 * difference, Status T, spectral calculation space) and a paper ColorData from 31 spectral values.
 * Each test passes the paper data, a target converted with GetLab and a spectral measurement to
 * Calculate. It then checks DensityCorrelation, RelativeCorrelation, ActualDeltaE and BestDeltaE.
 * Test_StatusE first swaps in the calculator and paper built by SetUpBestMatchCalculatorStatusT.
 */
using NUnit.Framework;
using AlraLio;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII;
using AlraLio.XdsIII;

namespace ATSIICore.BestMatch
{
    [TestFixture]
    public class TestBestMatchCalculator
    {
        /// <summary>
        /// Recreated by SetUp for each test and replaced inside Test_StatusE.
        /// </summary>
        private BestMatchCalculator _target;
        /// <summary>
        /// Paper data passed as the first argument of every Calculate call.
        /// </summary>
        private ColorData _paperColorData;

        [SetUp]
        public void SetUp()
        {
            _target = new BestMatchCalculator(new Util.ColorCalculator(), new DeltaEParameters(EDeltaECalculation.CIE_76,
                2, 1, 1, 1, 1, 1, 1), EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T, ECalSpaceType.CAL_SPACE_SPECTRAL);

            double[] dblTargetValues = {
		     43.82,	65.92,	89.36,	95.28,	96.49,	95.06,	93.18,	91.91,	90.88,	89.91,	89.09,	88.4,	87.82,	87.01,	86.63,	86.27,	85.55,	85.49,	85.58,	85.89,	85.96,	86.11,	86.34,	86.77,	87.56,	88.3,	88.87,	88.93,	88.95,	89.04,	89.25
		    };

            _paperColorData = new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL,null,0,null,null,null);
        }

        [Test]
        public void test_CyanTarget_Cyan50TintMeasurement()
        {
            double[] dblTargetValues = {
		     21.58,	36.04,	48.97,	57.67,	67,	73.48,	74.64,	74.46,	72.88,	70.09,	66,	60.21,	52.32,	42.96,	33.59,	24.39,	15.88,	10.17,	7.24,	5.82,	4.78,	4.1,	3.95,	4,	4.19,	4.9,	6.07,	6.85,	6.68,	6.07,	4.98
		    };

            double[] dblMeasurementValues = {
		     34.7,	52.84,	69.71,	76.86,	82.15,	84.74,	84.48,	83.89,	82.67,	80.91,	78.54,	75.32,	70.92,	65.36,	59.63,	53.52,	47.19,	42.58,	39.89,	38.45,	37.23,	36.34,	36.12,	36.21,	36.57,	37.57,	38.97,	39.75,	39.5,	38.78,	37.5
		};
			
            // The target is passed already in Lab, while the measurement stays spectral.
            IBestMatchResult itResult = _target.Calculate(_paperColorData,
                new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null).GetLab(),
                new ColorData(dblMeasurementValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null));

            // Each expected value is checked to within ±0.01.
            Assert.AreEqual(0.77, itResult.DensityCorrelation, 0.01);
            Assert.AreEqual(533.02, itResult.RelativeCorrelation, 0.01);
            Assert.AreEqual(38.0, itResult.ActualDeltaE, 0.01);
            Assert.AreEqual(7.94, itResult.BestDeltaE, 0.01);
        }

        [Test]
        public void test_CyanTarget_CyanMeasurement()
        {
            double[] dblTargetValues = {
		     21.58,	36.04,	48.97,	57.67,	67,	73.48,	74.64,	74.46,	72.88,	70.09,	66,	60.21,	52.32,	42.96,	33.59,	24.39,	15.88,	10.17,	7.24,	5.82,	4.78,	4.1,	3.95,	4,	4.19,	4.9,	6.07,	6.85,	6.68,	6.07,	4.98
		    };


            IBestMatchResult itResult = _target.Calculate(_paperColorData,
                new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null).GetLab(),
                new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null));

            // The measurement is identical to the target, so all four results must be exactly 0,
            // with no tolerance.
            Assert.AreEqual(0, itResult.DensityCorrelation);
            Assert.AreEqual(0, itResult.RelativeCorrelation);
            Assert.AreEqual(0, itResult.ActualDeltaE);
            Assert.AreEqual(0, itResult.BestDeltaE);
        }

        [Test]
        public void test_Magenta50TintTarget_MagentaMeasurement()
        {
            double[] dblTargetValues = {
			 28.61,	39.84,	50.4,	53.52,	54.68,	53.71,	51.15,	48.11,	45.09,	42.38,	39.9,	37.41,	35.04,	33.54,	32.99,	32.14,	30.54,	29.52,	31.7,	42.21,	58.82,	72.21,	79.45,	82.76,	84.58,	85.72,	86.49,	86.66,	86.76,	86.9,	87.11
		    };

            double[] dblMeasurementValues = {
			 12.23,	15.46,	18.79,	20.41,	21.65,	21.03,	18.42,	15.07,	11.87,	9.22,	7.02,	5,	3.39,	2.65,	2.47,	2.17,	1.74,	1.78,	2.97,	11.77,	34.43,	57.93,	72.2,	78.76,	81.83,	83.45,	84.41,	84.7,	84.88,	85.05,	85.26
		};

            IBestMatchResult itResult = _target.Calculate(_paperColorData,
                 new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null).GetLab(),
                 new ColorData(dblMeasurementValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null));
            
            Assert.AreEqual(-1.05, itResult.DensityCorrelation, 0.01);
            Assert.AreEqual(-89.39, itResult.RelativeCorrelation, 0.01);
            Assert.AreEqual(49.22, itResult.ActualDeltaE, 0.01);
            Assert.AreEqual(6.03, itResult.BestDeltaE, 0.01);
        }

        [Test]
        public void test_WhiteTarget_BlackMeasurement()
        {
           
            double[] dblMeasurementValues = {
			 1.82,	1.86,	2.04,	2.03,	2.08,	2.08,	2.11,	2.11,	2.14,	2.12,	2.15,	2.15,	2.16,	2.15,	2.15,	2.13,	2.08,	2.03,	2.06,	2.17,	2.21,	2.21,	2.24,	2.26,	2.33,	2.4,	2.51,	2.59,	2.62,	2.63,	2.61
		};

            // The paper's own Lab serves as the target here.
            IBestMatchResult itResult = _target.Calculate(_paperColorData,_paperColorData.GetLab(),
                new ColorData(dblMeasurementValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null));

            Assert.AreEqual(-1.21, itResult.DensityCorrelation, 0.01);
            Assert.AreEqual(-90, itResult.RelativeCorrelation, 0.01);
            Assert.AreEqual(78.53, itResult.ActualDeltaE, 0.01);
            Assert.AreEqual(28.98, itResult.BestDeltaE, 0.01);
        }

        [Test]
        public void Test_StatusE()
        {
            // Replaces _target and _paperColorData before calculating, so this test runs with the
            // Status E calculator.
            SetUpBestMatchCalculatorStatusT();
            double[] dblTargetValues = {
			 0.92,	0.9,	1.03,	1.14,	1.23,	1.31,	1.36,	1.44,	1.49,	1.57,	1.64,	1.66,	1.7,	1.72,	1.72,	1.76,	1.77,	1.81,	1.84,	1.93,	2,	2.09,	2.2,	2.31,	2.46,	2.58,	2.75,	2.89,	3.03,	3.22,	3.4
			 };
            double[] dblMeasurementValues = {
			 7.04,	7.6,	8.12,	8.39,	8.54,	8.78,	8.91,	9.09,	9.19,	9.31,	9.41,	9.45,	9.5,	9.53,	9.55,	9.57,	9.58,	9.63,	9.7,	9.78,	9.87,	9.97,	10.03,	10.27,	10.47,	10.63,	10.84,	10.98,	11.15,	11.38,	11.57
			};

            // Target and measurement are built with Status E, matching the replaced calculator,
            // while the paper from the helper keeps Status T.
            IBestMatchResult itResult = _target.Calculate(_paperColorData,
                new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_E,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null).GetLab(),
                new ColorData(dblMeasurementValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_E,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null));

            Assert.AreEqual(0.72, itResult.DensityCorrelation, 0.01);
            Assert.AreEqual(152.39, itResult.RelativeCorrelation, 0.01);
            Assert.AreEqual(22.81, itResult.ActualDeltaE, 0.01);
            Assert.AreEqual(4.17, itResult.BestDeltaE, 0.01);
        }

        /// <summary>
        /// Builds a calculator configured for Status E and a new paper ColorData that uses Status
        /// T.
        /// </summary>
        private void SetUpBestMatchCalculatorStatusT()
        {
            _target = new BestMatchCalculator(new Util.ColorCalculator(), new DeltaEParameters(EDeltaECalculation.CIE_76,
			2,1,1,1,1,1,1),EIllumObs.IBMDefault,EDensityStatus.ET2_Status_E, ECalSpaceType.CAL_SPACE_SPECTRAL);
			
		double[]dblTargetValues = {
			 57.68,	63.56,	68.93,	72.28,	74.43,	76.28,	77.76,	79.1,	80.19,	81.11,	81.88,	82.63,	83.28,	83.78,	84.16,	84.63,	84.91,	85.36,	85.74,	86.13,	86.44,	86.92,	87.38,	87.88,	88.42,	88.88,	89.34,	89.42,	89.51,	89.62,	89.88			
		};

        _paperColorData = new ColorData(dblTargetValues, EIllumObs.IBMDefault, EDensityStatus.ET2_Status_T,
                ECalSpaceType.CAL_SPACE_SPECTRAL, null, 0, null, null, null);

        }

    }
}
