/*
 * Capricorn instrument kinds, numbered from 0x01 rather than zero.
 */
namespace ATSIICore.Measurement.Capricorn
{
	public enum ECapricornInstrumentType
	{
		UNDEFINED				= 0x01,
		SPECTROPHOTOMETER		= 0x02,
		DENSITOMETER			= 0x03,
	}
}
