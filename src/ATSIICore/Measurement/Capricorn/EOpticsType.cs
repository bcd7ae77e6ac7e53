/*
 * Optics of a Capricorn instrument: legacy, non-polarized, polarized or both.
 */
namespace ATSIICore.Measurement.Capricorn
{
	public enum EOpticsType
	{
      LEGACY      = 0x01,
      NON_POLARIZED = 0x02,
      POLARIZED = 0x03,
      BOTH = 0x04
	}
}
