/*
 * Measurement condition mismatch. It derives directly from Exception, so catching
 * ExceptionJobValidation does not catch it.
 */
using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Jobs.Exceptions
{
	public class ExceptionMeasurementConditionMismatch : Exception
	{
		public ExceptionMeasurementConditionMismatch(string message) : base(message)
		{
		}
	}
}
