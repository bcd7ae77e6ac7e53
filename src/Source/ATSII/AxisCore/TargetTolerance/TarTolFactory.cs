using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    public class TarTolFactory
    {
        public TarTolFactory(
            ToleranceFactor wtfFront,
            ToleranceFactor wtfBack,
            RetargetContext retargetContext)
        {
            SetToleranceFactorFront(wtfFront);
            SetToleranceFactorBack(wtfBack);
            m_retargetContext = retargetContext;
        }

        public void SetToleranceFactorFront(ToleranceFactor wtfFront)
        {
            m_wtfFront = wtfFront;
        }

        public void SetToleranceFactorBack(ToleranceFactor wtfBack)
        {
            m_wtfBack = wtfBack;
        }

        ToleranceFactor GetWideToleranceFactor(bool bIsFront)
        {
            if (bIsFront)
            {
                return m_wtfFront;
            }
            return m_wtfBack;
        }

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

        private ToleranceFactor m_wtfFront;
        private ToleranceFactor m_wtfBack;
        private readonly RetargetContext m_retargetContext;
    }
}
