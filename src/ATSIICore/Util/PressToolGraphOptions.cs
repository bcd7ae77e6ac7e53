/*
 * Forwards each graph-visibility question for an attribute and patch type to the injected
 * PressToolOptionsFromIniFile; the method is virtual so tests can override it.
 */
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII.Model;

namespace ATSIICore.Util
{
    public class PressToolGraphOptions
    {
        private readonly PressToolOptionsFromIniFile _iniFile;

        public PressToolGraphOptions(PressToolOptionsFromIniFile iniFile)
        {
            _iniFile = iniFile;
        }

        public virtual bool ShowGraphFor(EAttributeType attributeType, ColorBar.EPatchType patchType)
        {
            return _iniFile.ShowGraphFor(attributeType, patchType);
        }
    }
}
