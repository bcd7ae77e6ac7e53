/*
 * Writes a TVF file at most once per sheet side until that side is re-armed. A two-slot flag
 * array, front at index 0 and back at index 1, starts armed for both sides. Handle calls the
 * ITVFFileWriter only when the side's flag is set, then clears it. ResetSide, ResetCurrentSide and
 * Reset re-arm the flags. The file format depends on the start activity and on whether an OK sheet
 * exists.
 */
using System;
using ATSIICore.Sheets;

namespace ATSIICore.OutputGenerator
{
	public class TVFFileHandler : ITVFFileHandlerReset
	{
		private ICurrentJobSheetSide m_currentJobSheetSide;
		private bool[] m_arrFileCreation;
		private ITVFFileWriter m_fileWriter;

		private IOKSheetMonitor m_okSheetMonitor;

		protected TVFFileHandler()
		{
		}

		public TVFFileHandler(ICurrentJobSheetSide currentJobSheetSide, 
			ITVFFileWriter fileWriter, IOKSheetMonitor okSheetMonitor)		
		{
			m_arrFileCreation = new bool[ 2 ] { false, false };
			// Reset arms both sides and does not use the OK sheet monitor, so setting the monitor
			// afterwards is fine.
			Reset( currentJobSheetSide, fileWriter );
			m_okSheetMonitor = okSheetMonitor;
		}

		public virtual bool Handle( ETVFStartActivity tvfStartActivity, bool bFront )
		{
			bool bTvfCreated = false;


			if( GetFileCreation( bFront ) )
			{
				EValueFileFormat tvfValueFileFormat = GetTVFValueFileFormat(tvfStartActivity);

				bTvfCreated = m_fileWriter.WriteTVFFile( tvfValueFileFormat, bFront );
				// Cleared whatever WriteTVFFile returned, so a write that returns false is not
				// tried again until the side is reset.
				SetFileCreation( bFront, false );
			}
			return bTvfCreated;
		}

		/// <summary>
		/// The OK sheet state matters only for LoadJob (Target1 with, Setup without), ChangeTarget
		/// (Retarget2 / Retarget1) and ChangeKeyTarget (Target3 / Target2). SetOKSheet and
		/// DeleteOKSheet map to one format each, and any other activity throws ArgumentException.
		/// </summary>
		public EValueFileFormat GetTVFValueFileFormat(ETVFStartActivity tvfStartActivity)
		{
			bool hasOKSheet = m_okSheetMonitor.HasOKSheet();

			switch (tvfStartActivity)
			{
				case ETVFStartActivity.LoadJob:
					if (hasOKSheet)
					{
						return EValueFileFormat.TVFTarget1;
					}
	 
				return EValueFileFormat.TVFSetup;
				case ETVFStartActivity.ChangeTarget:
					if (hasOKSheet)
					{
						return EValueFileFormat.TVFRetarget2;
					}
					
					return EValueFileFormat.TVFRetarget1;
				case ETVFStartActivity.SetOKSheet:
					return EValueFileFormat.TVFTarget1;
				case ETVFStartActivity.DeleteOKSheet:
					return EValueFileFormat.TVFRetarget3;
				case ETVFStartActivity.ChangeKeyTarget:
					if (hasOKSheet)
					{
						return EValueFileFormat.TVFTarget3;
					}

					return EValueFileFormat.TVFTarget2;
			}

			throw new ArgumentException("Unsupported TVF Start Activity.");
		}

		public virtual void ResetSide( bool bFront )
		{
			SetFileCreation( bFront, true );
		}

		private bool GetFileCreation( bool bFront )
		{
			// Front maps to slot 0 and back to slot 1.
			int iSide = bFront ? 0 : 1;
			return m_arrFileCreation[ iSide ];
		}

		private void SetFileCreation( bool bFront, bool bShouldCreate )
		{
			int iSide = bFront ? 0 : 1;
			m_arrFileCreation[ iSide ] = bShouldCreate;
		}

		public void ResetCurrentSide()
		{
			ResetSide( m_currentJobSheetSide.IsSheetFront() );
		}

		public void Reset(ICurrentJobSheetSide currentJobSheetSide, ITVFFileWriter fileWriter)
		{
			m_currentJobSheetSide = currentJobSheetSide;
			m_fileWriter = fileWriter;
			ResetSide(true);
			ResetSide(false);
		}
	}
}
