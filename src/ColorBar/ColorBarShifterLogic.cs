/*
 * Decides whether a colour bar definition must be shifted so that its lowest ink well lines up
 * with the first filled well on the press. If so, it builds a modifier for that one definition and
 * hands the shift to ColorBarShifter.
 */
namespace ColorBar
{
    public class ColorBarShifterLogic
    {
        private ColorBarShifter m_shifter;
        private TPatchSignatureUtility m_tpsUtility;
        private ColorBarModifierFactory m_cbmFactory;

        public ColorBarShifterLogic(ColorBarShifter shifter, TPatchSignatureUtility tpsUtility,
            ColorBarModifierFactory cbmFactory)
        {
            m_shifter = shifter;
            m_tpsUtility = tpsUtility;
            m_cbmFactory = cbmFactory;
        }

        /// <summary>
        /// Leaves the three collaborators unset; only subclasses can call it.
        /// </summary>
        protected ColorBarShifterLogic()
        {
        }

        public virtual void ShiftColorBar(int iFirstFilledInkWellNumber, int iNumOfPressInkWells,
            ColorBarDefinition cbDef)
        {
            int[] arrInkWellNumbers = m_tpsUtility.GetAllInkWells(cbDef);

            // make sure we don't crash if the color bar is empty
            if (IsColorBarEmpty(arrInkWellNumbers))
                return;
            // The first entry of the array is used as the bar's lowest well.
            int iLowInkWellNumber = arrInkWellNumbers[0];

            if (ShouldColorBarBeShifted(iFirstFilledInkWellNumber, iLowInkWellNumber))
            {
                ColorBarModifier cbModifier = m_cbmFactory.CreateColorBarModifier(new ColorBarDefinition[] {cbDef});
                // The shift is the first filled well minus 1: with first filled well 4 and lowest
                // well 1, wells move by 3, so 1 becomes 4.
                m_shifter.ShiftColorBar(cbModifier, arrInkWellNumbers, (iFirstFilledInkWellNumber - 1),
                    iNumOfPressInkWells);
            }
        }

        private bool ShouldColorBarBeShifted(int iFirstFilledInkWellNumber, int iLowInkWellNumber)
        {
            // A lowest well equal to or above the first filled one leaves the bar unchanged.
            return (iLowInkWellNumber < iFirstFilledInkWellNumber) ? true : false;
        }

        private bool IsColorBarEmpty(int[] inkWellNumbers)
        {
            return (inkWellNumbers.Length == 0) ? true : false;
        }
    }
}
