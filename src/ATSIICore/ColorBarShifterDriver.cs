/*
 * Finds where the color bar starts on the ink wells and hands that start, the well count and the
 * bar definition to ColorBarShifterLogic, which performs the shift.
 */
using ColorBar;
using ATSIICore.Inks;


namespace ATSIICore
{
	public class ColorBarShifterDriver
	{
		#region Members
		
		private ColorBarShifterLogic m_cbsLogic = null;
	
		#endregion Members

		#region Construction
		
		
		public ColorBarShifterDriver(ColorBarShifterLogic	cbsLogic)
		{
			this.m_cbsLogic = cbsLogic;
		}

		/// <summary>
		/// Leaves m_cbsLogic null, so a subclass built this way must override ShiftColorBar.
		/// </summary>
		protected ColorBarShifterDriver()
		{
		}

		#endregion Construction



		#region Public Methods

		public virtual void ShiftColorBar(ColorBarDefinition    cbDef, InkWellsInterface	inkWells, int iNumOfInkWells)
		{
			int	firstInkWellNumStart	= inkWells.GetFirstFilledInkWellNumber();
			firstInkWellNumStart = inkWells.GetUnAdjustedInkWellINumberFromAdjustedInkWellNumber(firstInkWellNumStart);

			m_cbsLogic.ShiftColorBar(firstInkWellNumStart, iNumOfInkWells, cbDef);

		}


		#endregion Public Methods


	}
}
