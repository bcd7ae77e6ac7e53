/*
 * Declares two ApplicationException subclasses that carry only a message, for an invalid attribute
 * type or color type.
 */
using System;

namespace ATSIICore
{
    public class InvalidAttributeTypeException : ApplicationException
    {
        public InvalidAttributeTypeException(string strMessage)
            : base(strMessage)
        {
        }
    }

    public class InvalidColorTypeException : ApplicationException
    {
        public InvalidColorTypeException(string strMessage) : base(strMessage)
        {
        }
    }
}
