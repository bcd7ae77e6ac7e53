using System;
using ATSIICore.Sheets;
using AlraLio.Utility;

namespace ATSIICore
{
	/// <summary>
	/// SidedArraylist for sheets
	/// </summary>
	[Serializable]
	public class SidedSheetArrayList : SidedArrayList
	{
		#region Protected Methods

		/// <summary>
		/// used by default constructor to know what to put in empty objects
		/// </summary>
		/// <returns></returns>
		protected override object EmptyObject()
		{
			// Each call builds a new Sheet, so empty slots never share one instance.
			return new Sheet( true);
		}

		/// <summary>
		/// Used by some methods to determine if an object is empty
		/// </summary>
		/// <param name="ob"></param>
		/// <returns></returns>
		protected override bool IsEmptyObject(object ob)
		{
			// An element that does not implement IIsEmptyObject throws InvalidCastException, and a
			// null element throws NullReferenceException.
			return ((IIsEmptyObject)ob).IsEmpty();
		}
		#endregion //Protected Methods
	}
}
