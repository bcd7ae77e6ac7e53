namespace ATSIICore.Targets
{
    /// <summary>
    /// A factory cass for targets.  Given a TargetColor properly constructed return a
    /// specific Target subclass
    /// </summary>
    public interface ITargetFactory
    {
        /// <summary>
        /// Only ink targets take tint values and a print contrast check. The other creators need
        /// just the color and the delta E method.
        /// </summary>
        TargetInk CreateTargetInk(TargetColor solidTargetColor, int[] arrTints, EDeltaECalculation eDeltaECalculation, IValidPrintContrast validPrintContrast);
        TargetPaper CreateTargetPaper(TargetColor paperTargetColor, EDeltaECalculation eDeltaECalculation);
        TargetOverprint CreateTargetOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation);
        Target3ColorOverprint CreateTarget3ColorOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation);
        TargetGrayBalance CreateTargetGrayBalance(TargetColor graybalanceTargetColor, EDeltaECalculation eDeltaECalculation);
    }
}
