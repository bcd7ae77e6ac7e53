/*
 * Exception carrying a numeric device error code, with -1 used when there is no device code.
 */
using System;

namespace Handheld
{
	using ATSIICore;

	public class InstrumentCommandException : System.ApplicationException
	{
		private int m_iCode;

		public InstrumentCommandException(string str, int code) : base(str)
		{
			m_iCode = code;
		}

		public int ErrorCode
		{
			get { return m_iCode; }
		}

		public override string Message
		{
			get
			{
				string message = base.Message;
				// With code 5, Message becomes the base text, a newline and the localized "Error
				// Code: 5"; -1 adds nothing.
				if (ErrorCode != -1)
				{
					string errorCode = string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Error Code: {0}"), ErrorCode);
					return string.Format("{0}{1}{2}", message, Environment.NewLine, errorCode);
				}
				return message;
			}
		}
	}
}
