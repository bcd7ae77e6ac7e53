/*
 * Job validation failure for a measurement condition problem. It can be caught as
 * ExceptionJobValidation.
 */
namespace ATSIICore.Jobs.Exceptions
{
	public class ExceptionJobValidationMeasurementCondition : ExceptionJobValidation
	{
		public ExceptionJobValidationMeasurementCondition(string message) : base(message)
		{}
	}
}
