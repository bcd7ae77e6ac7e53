/*
 * Orders SelectableColorSwatch items by ascending InkwellUnit for generic sorts such as List.Sort.
 */
using System.Collections.Generic;
using AlraLio.UI.TigerStudio;

namespace ATSIICore
{
    public class ComparerSelectableColorSwatch : IComparer<SelectableColorSwatch>
    {
        public int Compare(SelectableColorSwatch colorSwatch1, SelectableColorSwatch colorSwatch2)
        {
            // Equal InkwellUnit values return 0, so how tied swatches end up depends on the sort
            // used.
            if (colorSwatch1.InkwellUnit > colorSwatch2.InkwellUnit)
            {
                return 1;
            }
            else if (colorSwatch1.InkwellUnit < colorSwatch2.InkwellUnit)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
