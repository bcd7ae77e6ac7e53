/*
 * Adjusts stored ink Lab targets for a change in paper white and writes them back. PaperLabComp
 * gets a 31-value ink spectrum, shifts each value by how far measured paper differs from stored
 * paper through PaperCompensation, and converts back to Lab. TarTolUpdate drives this per ink,
 * reading stored paper and ink data for the job, then overwriting the L, a and b targets while
 * keeping their tolerances.
 */
using ATSIICore.Jobs;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace ATSIICore.PaperComp
{
    public class PaperLabComp
    {
        public CIELABCOORD CompensateLabTargets(ColorData inkColorData, double[] measuredPaperRefls, double[] storedPaperRefls, double[] blackCMYRefls)
        {
            double[] inkRefls;
            // Reflectances are used as stored when present; otherwise they are rebuilt from Lab
            // under the same illuminant/observer used for the conversion back, so both directions
            // match.
            if (inkColorData.IsReflsAvailable())
            {
                inkRefls = inkColorData.GetRefls();
            }
            else
            {
                inkRefls = ColorLibIIIEx.LabToRefl(inkColorData.GetLab(), inkColorData.GetIllumObs());
            }

            double[]compensatedRefls;

            // A null blackCMYRefls selects compensation against the fixed floor Xmin at every
            // wavelength; otherwise each wavelength's black CMY reflectance is the floor.
            if (blackCMYRefls == null)
            {
                compensatedRefls = CalcCompensatedRefls(inkRefls, storedPaperRefls, measuredPaperRefls);
            }
            else
            {
                compensatedRefls = PaperCompensation.DoPaperCompForReflWithBlackCMY(inkRefls,storedPaperRefls,measuredPaperRefls,blackCMYRefls);
            }
            
            return ColorLib.ReflToCIELab(compensatedRefls, inkColorData.GetIllumObs());
        }

        /// <summary>
        /// All three arrays need at least 31 entries or indexing throws; the result always has
        /// exactly 31.
        /// </summary>
        private static double[] CalcCompensatedRefls(double[] inkRefls, double[] storedPaperRefls, double[] measuredPaperRefls)
        {
            var compensatedInkRefls = new double[31];
            for (var iWavelength = 0; iWavelength < 31; iWavelength++)
            {
                compensatedInkRefls[iWavelength] = PaperCompensation.DoPaperCompForRefl(measuredPaperRefls[iWavelength], 
                    storedPaperRefls[iWavelength], inkRefls[iWavelength]);
            }

            return compensatedInkRefls;
        }
    }

    public class PaperCompensation
    {
        /// <summary>
        /// Reflectance that stays fixed under compensation.
        /// </summary>
        private  const double Xmin = 1;

        /// <summary>
        /// Linear remap that keeps Xmin fixed and moves stored paper onto measured paper: the
        /// result equals patch + prefl*(patch - Xmin). Example: measured 85, stored 80 gives prefl
        /// 5/79 ≈ 0.0633, so patch 40 becomes 40 + 0.0633*39 ≈ 42.47, while a patch of 80 becomes
        /// exactly 85.
        /// </summary>
        public static double DoPaperCompForRefl(double paperMeasured, double paperStored, double patchRefl)
        {
            var prefl = (paperMeasured - paperStored) / (paperStored - Xmin);
            return patchRefl * (1 + prefl) - Xmin * prefl;  
        }

        /// <summary>
        /// Same remap per wavelength, but the black CMY reflectance replaces Xmin as the fixed
        /// point.
        /// </summary>
        public static double[] DoPaperCompForReflWithBlackCMY(double[] targetRefls, double[] targetPaperRefls, double[] measuredPaperRefls, double[] blackCMYRefls)
        {
            var compensatedInkRefls = new double[31];
            for (var iWavelength = 0; iWavelength < 31; iWavelength++)
            {
                var prefl = (measuredPaperRefls[iWavelength] - targetPaperRefls[iWavelength]) / (targetPaperRefls[iWavelength] - blackCMYRefls[iWavelength]);
                compensatedInkRefls[iWavelength] = targetRefls[iWavelength] * (1 +prefl) - blackCMYRefls[iWavelength] * prefl;
            }

            return compensatedInkRefls;
        }
    }

    public class TarTolUpdate
    {
        private readonly PaperLabComp _paperComp;
        private readonly TarTolDataSourceFactory _tarTolDataSourceFactory;

        public TarTolUpdate(PaperLabComp paperCompensation,TarTolDataSourceFactory tarTolDataSourceFactory)
        {
            _paperComp = paperCompensation;
            _tarTolDataSourceFactory = tarTolDataSourceFactory;
        }

        /// <summary>
        /// Only the L attribute's measurement condition is used to read paper, ink and the L, a and
        /// b tolerances.
        /// </summary>
        public void CompensateAndUpdateLabTargets(Job job, string colorName, string colorGroupName, double[] measuredPaperRefls, bool sheetSideFront)
        {
            var expectedCondition = Handheld.MeasurementConditionUtility.GetMeasurementConditionForAttributeType(EAttributeType.ATTRIBUTE_L, job.ColorimetricMeasurementCondition, job.DensitometricMeasurementCondition);

            var storedPaperRefls = job.GetPaper(sheetSideFront).ColorDataFor(expectedCondition).GetRefls();

            var inkColorData = job.GetInkWellsInterface().GetInkColorData(colorName, colorGroupName, expectedCondition);
            var compLab = _paperComp.CompensateLabTargets(inkColorData, measuredPaperRefls, storedPaperRefls, null);

            StoreCompensatedAttr(job, colorName, colorGroupName, sheetSideFront, EAttributeType.ATTRIBUTE_L, compLab.L, expectedCondition);
            StoreCompensatedAttr(job, colorName, colorGroupName, sheetSideFront, EAttributeType.ATTRIBUTE_A, compLab.a, expectedCondition);
            StoreCompensatedAttr(job, colorName, colorGroupName, sheetSideFront, EAttributeType.ATTRIBUTE_B, compLab.b, expectedCondition);
        }


        /// <summary>
        /// Replaces only the target value, keeping the existing action and control tolerances, then
        /// saves the tolerance data under the job's ID.
        /// </summary>
        private void StoreCompensatedAttr(Job job, string colorName, string colorGroupName,bool sheetSideFront, EAttributeType attr, double compensatedTarget, DeviceMeasurementCondition measCond)
        {
            var tarTolWrapper = job.GetTarTolsWrapper();

            var tarTolData = tarTolWrapper.GetTarTol(colorName, attr).TarTolDataForMeasurementCondition(measCond);

            tarTolWrapper.UpdateExistingTarTol(colorName, attr, compensatedTarget, tarTolData.ActionTolerance, tarTolData.ControlTolerance, sheetSideFront, measCond);

            _tarTolDataSourceFactory.CreateCurrentTarTolDataSource(job.JobID).StoreTarTolData(tarTolData.PutIntoList(), colorName, colorGroupName, attr);
        }
    }
}
