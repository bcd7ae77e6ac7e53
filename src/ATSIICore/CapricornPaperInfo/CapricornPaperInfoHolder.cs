/*
 * Holds an optional TCapricornPaperInfo together with a flag telling whether one was set. The
 * parameterless constructor starts without info, while SetPaperInfo and the other constructor
 * store it and set the flag. Equality compares the flag and the stored info, and the hash combines
 * both.
 */
using System;

namespace ATSIICore.CapricornPaperInfo
{
	/// <summary>
	/// Summary description for CapricornPaperInfoHolder.
	/// </summary>
	public class CapricornPaperInfoHolder : ICapricornPaperInfoHolder
	{
		public CapricornPaperInfoHolder()
		{
			hasPaperInfo = false;
		}

        public CapricornPaperInfoHolder(TCapricornPaperInfo paperInfo)
		{
			SetPaperInfo(paperInfo);
		}

		public void SetPaperInfo(TCapricornPaperInfo myPaperInfo)
		{
			paperInfo = myPaperInfo;
			hasPaperInfo = true;
		}

		public bool HasPaperInfo()
		{
			return hasPaperInfo;
		}

        public TCapricornPaperInfo PaperInfo => paperInfo;

	    private TCapricornPaperInfo paperInfo;
		
		bool hasPaperInfo;


		public bool Equals(CapricornPaperInfoHolder other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			return (HasPaperInfo() == other.HasPaperInfo() && other.paperInfo.Equals(paperInfo) && other.hasPaperInfo.Equals(hasPaperInfo));
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires an exact type match, so a derived holder never equals this one.
			if (obj.GetType() != typeof(CapricornPaperInfoHolder)) return false;
		
		    return Equals((CapricornPaperInfoHolder)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 before the XOR keeps the two parts from cancelling each
				// other.
				return (paperInfo.GetHashCode()*397) ^ hasPaperInfo.GetHashCode();
			}
		}
	}
}
