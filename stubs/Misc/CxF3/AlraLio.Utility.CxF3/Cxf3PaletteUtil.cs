// Stand-in for the vendor library AlraLio.Utility.CxF3 (Cxf3PaletteUtil): the checks that turn the CxF3 binding's
// error codes and occurrence checks into exceptions, and the .NET date to xs:dateTime conversion.
using System;
using System.Globalization;
using System.IO;
using com.colorexchangeformat.v3;

namespace AlraLio.Utility.CxF3
{
    public static class Cxf3PaletteUtil
    {
        // Throws when the binding call failed. A failed file operation (writeFile/loadFile) throws an IOException,
        // any other failure an ApplicationException.
        public static void AssertNoLmxError(elmx_error eError, bool bIsFileOperation = false)
        {
            if (eError == elmx_error.ELMX_OK)
            {
                return;
            }
            var strMessage = string.Format("CxF3 error [{0}]", eError);
            if (bIsFileOperation)
            {
                throw new IOException(strMessage + " reading or writing the CxF3 file.");
            }
            throw new ApplicationException(strMessage + ".");
        }

        // Throws when a CxF3 object breaks the schema's occurrence rules (is_occurs_ok() answered false).
        public static void AssertObjectIsValid(bool bIsOccursOk)
        {
            if (!bIsOccursOk)
            {
                throw new ApplicationException("CxF3 object is not valid: a required element or attribute is missing.");
            }
        }

        // The date and time as xs:dateTime with its UTC offset, e.g. 2026-12-10T18:20:35+01:00.
        public static string ConvertDotNetDate(DateTime dateTime)
        {
            return new DateTimeOffset(dateTime).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        }
    }
}
