/*
 * Base exception for job validation failures, carrying only a message.
 */
using System;

namespace ATSIICore.Jobs.Exceptions
{
	public class ExceptionJobValidation : Exception
	{
		public ExceptionJobValidation(string strMessage) : base(strMessage)
		{}
	}
}
