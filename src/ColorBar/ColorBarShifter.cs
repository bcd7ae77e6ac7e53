/*
 * Moves every ink well referenced by a colour bar up by a fixed number of units and applies each
 * change through a ColorBarModifier. Wells that pass the highest possible number wrap back to the
 * low end.
 */
namespace ColorBar
{
    public class ColorBarShifter
    {
        public virtual void ShiftColorBar(ColorBarModifier cbModifier, int[] arrInkWellNumbers, int iUnitsToShift,
            int iNumOfPressInkWells)
        {
            int iNewInkWellNumber;
            int iHighestPossible = GetMaxNumberOfInkWells(arrInkWellNumbers, iNumOfPressInkWells);

            foreach (int inkWellNumber in arrInkWellNumbers)
            {
                iNewInkWellNumber = inkWellNumber + iUnitsToShift;

                // For example, with a highest well of 8, well 7 shifted by 3 becomes 10 and wraps
                // to 2.
                if (iNewInkWellNumber > iHighestPossible)
                    cbModifier.UpdateSingleColorBarWithNewInkwell(0, inkWellNumber, iNewInkWellNumber - iHighestPossible);
                else
                    cbModifier.UpdateSingleColorBarWithNewInkwell(0, inkWellNumber, iNewInkWellNumber);
            }
        }

        private int GetMaxNumberOfInkWells(int[] arrInkWellNumbers, int iNumOfPressInkWells)
        {
            // The last array entry is taken as the bar's highest well, with 0 for an empty array;
            // the larger of that and the press count wins.
            int iMaxInColorBar = arrInkWellNumbers.Length > 0 ? arrInkWellNumbers[arrInkWellNumbers.Length - 1] : 0;

            if (iMaxInColorBar > iNumOfPressInkWells)
                return iMaxInColorBar;

            return iNumOfPressInkWells;
        }
    }
}
