/*
 * Job validation failure for a calibration standard mismatch. It can be caught as
 * ExceptionJobValidation.
 */
namespace ATSIICore.Jobs.Exceptions
{
	public class ExceptionJobValidationCalibrationStandard : ExceptionJobValidation
	{
		public ExceptionJobValidationCalibrationStandard(string message) : base(message)
		{}
	}
}
