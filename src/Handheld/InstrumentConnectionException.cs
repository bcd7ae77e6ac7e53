/*
 * Exception for connection failures; Detail stays null unless the two-argument constructor
 * supplies it.
 */
using System;

namespace Handheld
{
	public class InstrumentConnectionException : System.ApplicationException
	{
		public InstrumentConnectionException(string str) : base(str)
		{
		}

		public InstrumentConnectionException(string str, string detail) : base(str)
		{
			Detail = detail;
		}

        public string Detail { get; private set; }
	}
}
