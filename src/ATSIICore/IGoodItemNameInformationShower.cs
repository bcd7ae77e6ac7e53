/*
 * Shows name information for an INameUserControl, returning a bool, and reports handheld errors.
 */
using System;
using LibraryUI;

namespace ATSIICore
{
    public interface IGoodItemNameInformationShower
    {
        bool Show(INameUserControl control);

        void ShowHandheldError(Exception error);
    }
}
