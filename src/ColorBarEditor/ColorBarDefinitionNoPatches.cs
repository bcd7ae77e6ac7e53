/*
 * Creates a ColorBarDefinition that sets only its name, standard width and height fields; a null
 * name throws ArgumentNullException, and the other values go unchecked.
 */
using System;

using ColorBar;

namespace ColorBarEditor
{
    public class ColorBarDefinitionNoPatches : ColorBarDefinition
    {
        public ColorBarDefinitionNoPatches(String name, double width, double height)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            m_strName = name;
            m_dStandardWidth = width;
            m_dHeight = height;
        }
    }
}
