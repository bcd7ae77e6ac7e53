/*
 * Chooses which TarTol subtype to build for a patch: when the RetargetContext reports the patch
 * type as a retarget candidate it builds a TarTolRetarget form, otherwise a TarTolWideTolerance.
 * Each product receives the tolerance factor for its sheet side, front or back, chosen from the
 * two factors held here, so replacing a factor only affects TarTols created afterwards.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    public class TarTolFactory
    {
        /// <summary>
        /// The factor setters can be called later to swap a side's factor; TarTols made after that
        /// get the new object, earlier ones keep the one they were given.
        /// </summary>
        public TarTolFactory(
            ToleranceFactor toleranceFactorFront,
            ToleranceFactor toleranceFactorBack,
            RetargetContext retargetContext)
        {
            SetToleranceFactorFront(toleranceFactorFront);
            SetToleranceFactorBack(toleranceFactorBack);
            m_retargetContext = retargetContext;
        }

        public void SetToleranceFactorFront(ToleranceFactor toleranceFactorFront)
        {
            m_toleranceFactorFront = toleranceFactorFront;
        }

        public void SetToleranceFactorBack(ToleranceFactor toleranceFactorBack)
        {
            m_toleranceFactorBack = toleranceFactorBack;
        }

        ToleranceFactor GetWideToleranceFactor(bool bIsFront)
        {
            if (bIsFront)
            {
                return m_toleranceFactorFront;
            }
            return m_toleranceFactorBack;
        }

        /// <summary>
        /// Ink well state and number only reach the retarget branch; the wide-tolerance branch
        /// takes just the values, OK sheet state, side factor and condition.
        /// </summary>
        public TarTol CreateTarTol(
            double dDefaultTarget,
            double dToleranceAction,
            double dToleranceControl,
            OKSheetState okSheetState,
            bool bIsFront,
            ColorBar.EPatchType patchType,
            OKSheetInkWellState okSheetInkWellState,
            int iInkWellNumber,
            DeviceMeasurementCondition measurementCondition)
        {
            if (m_retargetContext.IsRetargetCandidate(patchType))
            {
                return new TarTolRetarget(
                    dDefaultTarget,
                    dToleranceAction,
                    dToleranceControl,
                    okSheetState,
                    GetWideToleranceFactor(bIsFront),
                    okSheetInkWellState,
                    iInkWellNumber,
                    measurementCondition);
            }

            return new TarTolWideTolerance(
                dDefaultTarget,
                dToleranceAction,
                dToleranceControl,
                okSheetState,
                GetWideToleranceFactor(bIsFront),
                measurementCondition);
        }

        /// <summary>
        /// Builds from an existing parent TarTol instead of raw values; only retarget-candidate
        /// patch types are accepted and any other throws ApplicationException.
        /// </summary>
        public TarTol CreateSolidTarTolWithDefaults(
            TarTol parentTarTol,
            OKSheetState okSheetState,
            bool bIsFront,
            ColorBar.EPatchType patchType,
            OKSheetInkWellState okSheetInkWellState,
            int iInkWellNumber,
            DeviceMeasurementCondition measurementCondition)
        {
            if (m_retargetContext.IsRetargetCandidate(patchType))
            {
                return new TarTolRetargetWithDefaults(
                    parentTarTol,
                    okSheetState,
                    GetWideToleranceFactor(bIsFront),
                    okSheetInkWellState,
                    iInkWellNumber,
                    measurementCondition);
            }

            throw new System.ApplicationException("Invalid patch type specified for CreateSolidTarTolWithDefaults.");
        }

        private ToleranceFactor m_toleranceFactorFront;
        private ToleranceFactor m_toleranceFactorBack;
        private readonly RetargetContext m_retargetContext;
    }
}
