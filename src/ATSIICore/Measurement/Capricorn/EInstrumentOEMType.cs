/*
 * Where an instrument comes from, with values that start at 0x01.
 */
namespace ATSIICore.Measurement.Capricorn
{
	public enum EInstrumentOEMType
	{
		ALRALIO			= 0x01,
		THIRD_PARTY		= 0x02,
	}
}
