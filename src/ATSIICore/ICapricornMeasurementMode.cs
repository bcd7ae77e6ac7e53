/*
 * Holds the current EStationButtonMode as a read-write property.
 */
namespace ATSIICore
{
    public interface ICapricornMeasurementMode
    {
        EStationButtonMode StationButtonMode
        {
            get;
            set;
        }
    }
}
