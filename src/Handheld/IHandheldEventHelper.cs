/*
 * Configures a handheld listener with its error listener, a parent window for the start message
 * and a key call-through. It also takes the options, cal-space, measurement-condition and ini-file
 * context, using the concrete InstrumentOptions rather than IInstrumentOptions.
 */
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Util;
using AlraLio.UI.Scalable.Form;

namespace Handheld
{
    public interface IHandheldEventHelper
    {
        void ConfigureHandheldListener(HandheldDelegate handheldListener, ErrorEventHandler handheldErrorListener, IWin32Window handheldStartMessageParentDialog, IKeyCallThrough keyCallThrough, InstrumentOptions instrumentOptions, ICurrentSystemCalSpaceType currentSystemCalSpaceType, ICurrentMeasurementConditionHolder currentMeasurementConditionHolder, ATS2IniFile ats2INIFile);
        void RemoveHandheldListener(HandheldDelegate handheldDelegate);
    }
}
