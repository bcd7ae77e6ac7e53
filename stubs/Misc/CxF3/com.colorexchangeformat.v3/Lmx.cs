// Stand-in for the runtime part of the vendor CxF3 XML binding com.colorexchangeformat.v3 (an LMX style binding
// of the CxF3 core schema): the error codes its set_/append_/insert_/writeFile/loadFile members return, and the
// shared helpers that read and write the XML of the namespace http://colorexchangeformat.com/CxF3-core.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace com.colorexchangeformat.v3
{
    // Error codes of the binding. ELMX_OK is the only success.
    public enum elmx_error
    {
        ELMX_OK = 0,
        ELMX_NO_FILE,
        ELMX_UNABLE_TO_WRITE_FILE,
        ELMX_NOT_WELL_FORMED,
        ELMX_UNEXPECTED_ELEMENT,
        ELMX_VALUE_BAD_FORMAT,
        ELMX_OCCURRENCE_ERROR,
        ELMX_INDEX_OUT_OF_RANGE,
    }

    // Thrown inside the reader to abandon a load with the error code loadFile returns.
    internal class LmxReadException : Exception
    {
        public LmxReadException(elmx_error eError, string strMessage) : base(strMessage)
        {
            Error = eError;
        }

        public elmx_error Error { get; }
    }

    internal static class Lmx
    {
        public static readonly XNamespace Ns = "http://colorexchangeformat.com/CxF3-core";
        public const string Prefix = "cc";

        public static XName Name(string strLocalName)
        {
            return Ns + strLocalName;
        }

        // The last of a repeated element (the binding's back_X); strEmptyMessage says what holds none.
        public static T Back<T>(List<T> list, string strEmptyMessage)
        {
            if (list.Count == 0)
            {
                throw new InvalidOperationException(strEmptyMessage);
            }
            return list[list.Count - 1];
        }

        // The repeated element at uIndex (the binding's get_X), e.g. "The TagCollection holds 2 Tags.".
        public static T Get<T>(List<T> list, uint uIndex, string strOwner, string strElements)
        {
            if (uIndex >= list.Count)
            {
                throw new ArgumentOutOfRangeException("uIndex", uIndex, "The " + strOwner + " holds " + list.Count + " " + strElements + ".");
            }
            return list[(int)uIndex];
        }

        public static elmx_error CheckString(string strValue)
        {
            return strValue == null ? elmx_error.ELMX_VALUE_BAD_FORMAT : elmx_error.ELMX_OK;
        }

        public static elmx_error CheckDouble(double dValue)
        {
            return double.IsNaN(dValue) || double.IsInfinity(dValue) ? elmx_error.ELMX_VALUE_BAD_FORMAT : elmx_error.ELMX_OK;
        }

        // xs:dateTime, e.g. 2026-12-10T18:20:35+00:00.
        public static elmx_error CheckDateTime(string strValue)
        {
            if (strValue == null)
            {
                return elmx_error.ELMX_VALUE_BAD_FORMAT;
            }
            try
            {
                XmlConvert.ToDateTimeOffset(strValue);
                return elmx_error.ELMX_OK;
            }
            catch (FormatException)
            {
                return elmx_error.ELMX_VALUE_BAD_FORMAT;
            }
        }

        public static string FormatDouble(double dValue)
        {
            return XmlConvert.ToString(dValue);
        }

        public static double ParseDouble(string strValue)
        {
            try
            {
                return XmlConvert.ToDouble(strValue.Trim());
            }
            catch (FormatException)
            {
                throw new LmxReadException(elmx_error.ELMX_VALUE_BAD_FORMAT, "Not a number: [" + strValue + "]");
            }
        }

        public static int ParseInt(string strValue)
        {
            int iValue;
            if (!int.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
            {
                throw new LmxReadException(elmx_error.ELMX_VALUE_BAD_FORMAT, "Not an integer: [" + strValue + "]");
            }
            return iValue;
        }

        public static string ParseDateTime(string strValue)
        {
            if (CheckDateTime(strValue) != elmx_error.ELMX_OK)
            {
                throw new LmxReadException(elmx_error.ELMX_VALUE_BAD_FORMAT, "Not an xs:dateTime: [" + strValue + "]");
            }
            return strValue;
        }

        // Adds the attribute when the value is set.
        public static void AddAttribute(XElement element, string strName, string strValue)
        {
            if (strValue != null)
            {
                element.Add(new XAttribute(strName, strValue));
            }
        }

        public static string Attribute(XElement element, string strName)
        {
            var attribute = element.Attribute(strName);
            return attribute == null ? null : attribute.Value;
        }

        public static string RequiredAttribute(XElement element, string strName)
        {
            var strValue = Attribute(element, strName);
            if (strValue == null)
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR,
                    "Attribute [" + strName + "] missing on element [" + element.Name.LocalName + "]");
            }
            return strValue;
        }

        // The children of a binding element are all in the CxF3 core namespace and known to the element.
        public static void CheckChildren(XElement element, params string[] strKnownNames)
        {
            foreach (var child in element.Elements())
            {
                if (child.Name.Namespace != Ns || Array.IndexOf(strKnownNames, child.Name.LocalName) < 0)
                {
                    throw new LmxReadException(elmx_error.ELMX_UNEXPECTED_ELEMENT,
                        "Unexpected element [" + child.Name + "] in [" + element.Name.LocalName + "]");
                }
            }
        }

        // An element that may occur at most once.
        public static XElement OptionalChild(XElement element, string strName)
        {
            XElement found = null;
            foreach (var child in element.Elements(Name(strName)))
            {
                if (found != null)
                {
                    throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR,
                        "Element [" + strName + "] occurs more than once in [" + element.Name.LocalName + "]");
                }
                found = child;
            }
            return found;
        }

        public static XElement RequiredChild(XElement element, string strName)
        {
            var child = OptionalChild(element, strName);
            if (child == null)
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR,
                    "Element [" + strName + "] missing in [" + element.Name.LocalName + "]");
            }
            return child;
        }
    }
}
