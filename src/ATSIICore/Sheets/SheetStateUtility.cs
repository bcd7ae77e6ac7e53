/*
 * Maps a sheet state to its display color: light blue for make-ready, the same green for
 * production and OK sheet, and white for any other state.
 */
using System.Drawing;

namespace ATSIICore.Sheets
{
    public class SheetStateUtility
    {
        public SheetStateUtility()
        {
        }

        public Color GetColor(ESheetState eSheetState)
        {
            switch (eSheetState)
            {
                case ESheetState.EMakeReady: return Color.FromArgb(150, 210, 255);
                case ESheetState.EProduction: 
                case ESheetState.EOKSheet: return Color.FromArgb(0, 255, 0);
                default:
                    return Color.White;
            }
            
        }
    }
}
