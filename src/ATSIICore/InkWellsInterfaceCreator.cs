using System;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Targets;

namespace ATSIICore
{
    /// <summary>
    /// Converts between an InkWellsInterface and a ColorNameLibraryCollection
    /// </summary>
    public class InkWellsInterfaceCreator
    {
        private readonly ITargetColorLoader m_tcl;

        public InkWellsInterfaceCreator(ITargetColorLoader tcl)
        {
            if (tcl == null)
            {
                throw new ArgumentNullException("tcl");
            }
            m_tcl = tcl;
        }

        /// <summary>
        /// Creates an InkWellsInterface from ColorNameLibraryCollection
        /// </summary>
        /// <param name="colorNameLibraryCollection">container of all color names and libraries</param>
        /// <returns>Populated Intwell Interface</returns>
        public virtual InkWellsInterface CreateInkWellsInterface(ColorNameLibraryCollection colorNameLibraryCollection)
        {
            int iColorKeyCount = colorNameLibraryCollection.Count;

            // The interface is sized with one well per collection entry.
            InkWellsInterface result = new InkWellsInterface(1, iColorKeyCount);

            string strColorLibraryName;
            string strColorName;
            // Both arrays are indexed in step with the collection, so entry i of each describes
            // the same ink.
            string[] arrLibraryNames = colorNameLibraryCollection.GetLibraryNames();
            string[] arrColorName = colorNameLibraryCollection.GetNames();

            for (int iCurrentKey = 0; iCurrentKey < iColorKeyCount; iCurrentKey++)
            {
                strColorLibraryName = arrLibraryNames[iCurrentKey];
                strColorName = arrColorName[iCurrentKey];
                // Get the target color object for this ink from the library
                if (strColorLibraryName != null && strColorName != null)
                {
                    TargetColor targetColor = m_tcl.LoadTargetColor(strColorName, strColorLibraryName);
                    // Wells are numbered from 1, so collection entry 0 goes into well 1.
                    result.FillInk(new Ink(targetColor), iCurrentKey + 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a ColorNameLibraryCollection from InkWellsInterface
        /// </summary>
        /// <param name="inkWells">ink wells to read the color names and libraries from</param>
        /// <returns>Populated ColorNameLibraryCollection</returns>
        public virtual ColorNameLibraryCollection CreateColorKeyCollection(InkWellsInterface inkWells)
        {
            ColorNameLibraryCollection colorNameLibraryCollection = new ColorNameLibraryCollection();
            // Reverse of CreateInkWellsInterface: well k + 1 becomes entry k.
            for (int keyIndex = 0; keyIndex < inkWells.NumberOfInkWellUsed; keyIndex++)
            {
                Ink ink = inkWells.GetInk(keyIndex + 1);
                if (ink != null)
                {
                    colorNameLibraryCollection.Add(ink.GetColorName(), ink.GetColorGroupName());
                }
                else
                {
                    // Empty wells still add a null pair so later entries keep their positions;
                    // CreateInkWellsInterface skips such pairs.
                    colorNameLibraryCollection.Add(null, null);
                }
            }
            return colorNameLibraryCollection;
        }
    }
}
