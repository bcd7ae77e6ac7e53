/*
 * Holds one EIllumObs value, set once by the constructor and exposed only through a read-only
 * property.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore.CBRLog
{
	public class CBRLogHeaderRecord
	{
		private EIllumObs m_eIllumObs;

		public EIllumObs EIllumObs
		{
			get
			{
				return m_eIllumObs;
			}
		}

		public CBRLogHeaderRecord(EIllumObs eIllumObs)
		{
				m_eIllumObs = eIllumObs;
		}
	}

}
