using ATSIICore.Inks;
using ColorBar;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// Decides whether both sides of a perfecting job can run to one common OK sheet (a super perfector):
    /// the back side prints the same inks in the same ink wells, under the same colour bars, as the front.
    /// </summary>
    public static class CommonOKSheetEvaluator
    {
        public static bool SatisfiesCommonOKSheetRequirement(InkWellsInterface inkWellsFront, InkWellsInterface inkWellsBack,
            ColorBarDefinition[] colorBarDefinitionsFront, ColorBarDefinition[] colorBarDefinitionsBack)
        {
            if (inkWellsFront == null || inkWellsBack == null || !inkWellsFront.Equals(inkWellsBack))
            {
                return false;
            }
            if (colorBarDefinitionsFront == null || colorBarDefinitionsBack == null || colorBarDefinitionsFront.Length != colorBarDefinitionsBack.Length)
            {
                return false;
            }
            for (int i = 0; i < colorBarDefinitionsFront.Length; i++)
            {
                string strFront = colorBarDefinitionsFront[i] == null ? null : colorBarDefinitionsFront[i].Name;
                string strBack = colorBarDefinitionsBack[i] == null ? null : colorBarDefinitionsBack[i].Name;
                if (strFront != strBack)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
