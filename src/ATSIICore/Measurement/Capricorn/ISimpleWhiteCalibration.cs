/*
 * Runs a white calibration and reports success as a boolean.
 */
namespace ATSIICore.Measurement.Capricorn
{
    public interface ISimpleWhiteCalibration
    {
        bool Calibrate();
    }
}
