/*
 * Exception type for color data failures; adds no members to Exception.
 */
using System;

namespace ATSIICore.LegacyImport
{
    public class ExceptionColorData : Exception
    {
        public ExceptionColorData()
            : base()
        {

        }
    }
}
