/*
 * Plain data holders: PLUpdate pairs old and new versions and expirations, and PLColorInfo links a
 * GUID, measurement condition and version.
 */
using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
	public class PLUpdate
	{
		public string Name;
		public int ID;
		public string PLPaletteOID;
		public int PLStatus;
		public int OldPLVersion;
		public int NewPLVersion;
		public DateTime OldExpiration;
		public DateTime NewExpiration;
	}

	public class PLColorInfo
	{
		public Guid PLGUID;
		public DeviceMeasurementCondition MeasurementCondition;
		public int PLVersion;
	}
}
