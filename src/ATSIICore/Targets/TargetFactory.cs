using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Each method passes its arguments straight to the matching constructor and checks nothing
    /// itself. Any rejection comes from that constructor; TargetGrayBalance, for example, throws on
    /// a null or non-GRAYTINT color.
    /// </summary>
    public class TargetFactory : ITargetFactory
    {
        /// <summary>
        /// Create a TargetInk
        /// </summary>
        /// <param name="solidTargetColor"></param>
        /// <param name="arrTints"></param>
        /// <param name="eDeltaECalculation"></param>
        /// <param name="validPrintContrast"></param>
        /// <returns></returns>
        public TargetInk CreateTargetInk(TargetColor solidTargetColor, int[] arrTints, 
                                         EDeltaECalculation eDeltaECalculation,
                                         IValidPrintContrast validPrintContrast)
        {
            // arrTints goes to TargetInk as given, with no null or range check here.
            return new TargetInk(solidTargetColor, arrTints, eDeltaECalculation, validPrintContrast);
        }
                                         
        /// <summary>
        /// Create a TargetPaper
        /// </summary>
        /// <param name="paperTargetColor"></param>
        /// <param name="eDeltaECalculation"></param>
        /// <returns></returns>
        public TargetPaper CreateTargetPaper(TargetColor paperTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            return new TargetPaper(paperTargetColor, eDeltaECalculation);
        }

        /// <summary>
        /// Create a TargetOverprint
        /// </summary>
        /// <param name="overprintTargetColor"></param>
        /// <param name="eDeltaECalculation"></param>
        /// <returns></returns>
        public TargetOverprint CreateTargetOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            return new TargetOverprint(overprintTargetColor, eDeltaECalculation);
        }

        /// <summary>
        /// Create a Target3ColorOverprint
        /// </summary>
        /// <param name="overprintTargetColor"></param>
        /// <param name="eDeltaECalculation"></param>
        /// <returns></returns>
        public Target3ColorOverprint CreateTarget3ColorOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            return new Target3ColorOverprint(overprintTargetColor, eDeltaECalculation);
        }

        /// <summary>
        /// Create a TargetGrayBalance
        /// </summary>
        /// <param name="graybalanceTargetColor"></param>
        /// <param name="eDeltaECalculation"></param>
        /// <returns></returns>
        public TargetGrayBalance CreateTargetGrayBalance(TargetColor graybalanceTargetColor,
                                                         EDeltaECalculation eDeltaECalculation)
        {
            // Throws ArgumentNullException for a null color and InvalidColorTypeException for any
            // type other than GRAYTINT.
            return new TargetGrayBalance(graybalanceTargetColor, eDeltaECalculation);
        }
    }
}
