/*
 * Gathers, once and at construction, the per-side text pieces an output file writer takes from a
 * job and its collected densities: unit color lines, column id lines, and per-key density, Lab and
 * limit entries. ExtractData works out the job's first and last key and a printed-zone grid once,
 * then passes them to each extractor. Each extractor hands the formatting to one
 * FileWriterCLFUtility instance and stores what it returns in its own field. The ink wells are
 * picked per sheet side for perfecting jobs and taken from the job otherwise. Every collection
 * getter returns a new copy, so callers cannot change the stored lines or dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ATSIICore.Density;
using ATSIICore.Jobs;

using AlraLio.ColorLibIII;

namespace ATSIICore.OutputGenerator
{
	public class JobAndDensityInfoHolder
	{
		private readonly FileWriterCLFUtility m_fileWriterCLFUtility;

		/// <summary>
		/// Filled in place by ExtractUnitColors, so the reference can stay readonly.
		/// </summary>
		private readonly ArrayList m_unitColorLines;
		/// <summary>
		/// Not readonly because ExtractColumnIds swaps the list made in the constructor for the one
		/// the utility returns.
		/// </summary>
		private ArrayList m_columnIdLines;

		/// <summary>
		/// These start empty and are then replaced whole by the extractors, so each ends up holding
		/// exactly what the utility returned for its type.
		/// </summary>
		private Dictionary<int, string> m_keysToDensityActualEntries;
		private Dictionary<int, string> m_keysToDensityReferenceEntries;
		private Dictionary<int, string> m_keysToLabActualEntries;
		private Dictionary<int, string> m_keysToLabReferenceEntries;
		private Dictionary<int, string> m_keysToLimitEntries;

		private int m_iFirstKey;
		private int m_iLastKey;

		public JobAndDensityInfoHolder(
			Job job,
			IDensityCollectorHolder densityCollectorMap,
			int nStartingColumnNumber, 
			bool jobSheetSide)
		{
			m_fileWriterCLFUtility = new FileWriterCLFUtility();

			m_unitColorLines = new ArrayList();
			m_columnIdLines = new ArrayList();

			m_keysToDensityActualEntries = new Dictionary<int, string>();
			m_keysToDensityReferenceEntries = new Dictionary<int, string>();
			m_keysToLabActualEntries = new Dictionary<int, string>();
			m_keysToLabReferenceEntries = new Dictionary<int, string>();
			m_keysToLimitEntries = new Dictionary<int, string>();

			ExtractData( job, densityCollectorMap, nStartingColumnNumber, jobSheetSide );
		}

		/// <summary>
		/// Leaves every field unset: the collection getters would throw on the null collections,
		/// and GetFirstKey/GetLastKey return 0.
		/// </summary>
		internal JobAndDensityInfoHolder()
		{}

		public ArrayList GetUnitColorLines()
		{
			return (ArrayList)m_unitColorLines.Clone();
		}

		public ArrayList GetColumnIdLines()
		{
			return (ArrayList)m_columnIdLines.Clone();
		}

		public int GetColumnCount()
		{
			return m_columnIdLines.Count;
		}

		public Dictionary<int, string> GetLimitsEntries()
		{
			return new Dictionary<int, string>(m_keysToLimitEntries);
		}

		public Dictionary<int, string> GetDensityKeyActualEntries()
		{
			return new Dictionary<int, string>( m_keysToDensityActualEntries );
		}

		public Dictionary<int, string> GetDensityKeyReferenceEntries()
		{
			return new Dictionary<int, string>( m_keysToDensityReferenceEntries );
		}

		public Dictionary<int, string> GetLabKeyActualEntries()
		{
			return new Dictionary<int, string>( m_keysToLabActualEntries );
		}

		public Dictionary<int, string> GetLabKeyReferenceEntries()
		{
			return new Dictionary<int, string>( m_keysToLabReferenceEntries );
		}

		public int GetFirstKey()
		{
			return m_iFirstKey;
		}

		public int GetLastKey()
		{
			return m_iLastKey;
		}

		/// <summary>
		/// Perfecting jobs keep their ink wells per sheet side, so the side flag picks the set; for
		/// other jobs the job has a single set and the flag is ignored.
		/// </summary>
		private ATSIICore.Inks.InkWellsInterface GetInkWellsInterface(Job job, bool jobSheetSide)
		{
			if (job.IsPerfecting())
			{
				return ((ATSIICore.Jobs.JobPerfecting)job).GetInkWellsInterface(jobSheetSide);
			}
			else
			{
				return job.GetInkWellsInterface();
			}
		}

		private void ExtractData( Job job, IDensityCollectorHolder densityCollectorMap, int nStartingColumnNumber,
			bool jobSheetSide )
		{
			// The key range and the printed-zone grid are worked out once here and shared by every
			// density and Lab extraction below, so all four dictionaries cover the same keys and
			// zones.
			int iJobFirstKey = m_fileWriterCLFUtility.GetFirstKey( job );
			int iJobLastKey = m_fileWriterCLFUtility.GetLastKey( job );
			bool[,] boolPrintedZoneList = m_fileWriterCLFUtility.GetPrintedZoneList(
				job, GetInkWellsInterface(job, jobSheetSide).StartLocation, iJobFirstKey, iJobLastKey,
				densityCollectorMap );
			// One flag for the whole collector, passed to the density and Lab extractors alike.
			bool hasMeasurementBeenTaken = densityCollectorMap.HasAnyCollectedDensities();

			ExtractUnitColors( job, jobSheetSide );
			ExtractColumnIds( job, nStartingColumnNumber, jobSheetSide );
			// Actual and reference entries come from the same method; the ECLFType argument alone
			// decides which field receives the result.
			ExtractDensityKeys( job, densityCollectorMap, ECLFType.ACTUAL_VALUES, iJobFirstKey, iJobLastKey,
				boolPrintedZoneList, hasMeasurementBeenTaken, jobSheetSide );
			ExtractDensityKeys( job, densityCollectorMap, ECLFType.REFERENCE_VALUES, iJobFirstKey, iJobLastKey,
				boolPrintedZoneList, hasMeasurementBeenTaken, jobSheetSide );
			ExtractLabKeys( job, ECLFType.ACTUAL_VALUES, iJobFirstKey, iJobLastKey, boolPrintedZoneList,
				hasMeasurementBeenTaken, jobSheetSide );
			ExtractLabKeys( job, ECLFType.REFERENCE_VALUES, iJobFirstKey, iJobLastKey, boolPrintedZoneList,
				hasMeasurementBeenTaken, jobSheetSide );
			ExtractLimits( job, iJobFirstKey, iJobLastKey, jobSheetSide );

			// The stored range comes from the same two utility calls made at the start of this
			// method.
			m_iFirstKey = m_fileWriterCLFUtility.GetFirstKey( job );
			m_iLastKey = m_fileWriterCLFUtility.GetLastKey( job );
		}

		/// <summary>
		/// Scans 16 ink-well positions from StartLocation upward, so StartLocation 0 covers wells 0
		/// to 15, and writes one line for each well that has an ink and is turned on. A line looks
		/// like "Unit&lt;n&gt; = &lt;name&gt;, &lt;L&gt; &lt;a&gt; &lt;b&gt; &lt;response&gt;"
		/// ending in CRLF. Here n is the adjusted well number, not the loop index. L, a and b use
		/// the format ####0.000, so 52.5 prints as 52.500, 0.25 as 0.250 and -3.1 as -3.100. The
		/// parameter is the requested side passed down from ExtractData.
		/// </summary>
		private void ExtractUnitColors( Job job, bool isSheetFront )
		{
			String strLine;

			ATSIICore.Inks.InkWellsInterface inkWellsInterface = GetInkWellsInterface(job, isSheetFront);
			for( int nUnit = inkWellsInterface.StartLocation; nUnit < inkWellsInterface.StartLocation + 
				16; nUnit++ )
			{
				int iAdjustedInkWellNumber = m_fileWriterCLFUtility.GetAdjustedInkWellNumber( 
					nUnit, isSheetFront, job.Press.GetPressType(), job.Press.GetInkUnits() );
				ATSIICore.Inks.Ink ink = inkWellsInterface.GetInk( nUnit );

				// Empty or switched-off wells are skipped, so the list may hold fewer than 16
				// lines, or none.
				if (ink != null && inkWellsInterface.IsTurnOn(nUnit))
				{
					ColorData inkColor = ink.GetInkColor(); 
					double dLighness = inkColor.GetLab().L;
					double da = inkColor.GetLab().a;
					double db = inkColor.GetLab().b;
					String strDensityResponseName = FileWriterUtil.GetDensityResponseName( ink.DensityResponse );
					String strInkName = m_fileWriterCLFUtility.GetAdjustedInkName( ink.InkUniqueName,
						job.Press.GetPressType(), isSheetFront, iAdjustedInkWellNumber );					
					StringBuilder sb = new StringBuilder();
					sb.Append( "Unit" ).Append( iAdjustedInkWellNumber ).Append( " = " ).Append( strInkName )
						.Append( ", " ).AppendFormat( FileWriterUtil.NUMFORMAT_DEFAULT, "{0:####0.000}",
						dLighness ).Append( " " ).AppendFormat( FileWriterUtil.NUMFORMAT_DEFAULT,
						"{0:####0.000}", da ).Append( " " ).AppendFormat( FileWriterUtil.NUMFORMAT_DEFAULT,
						"{0:####0.000}", db ).Append( " " ).Append( strDensityResponseName ).Append( "\r\n" );
					strLine = sb.ToString();
					m_unitColorLines.Add( strLine );
				}
			}
		}

		private void ExtractColumnIds( Job job, int nStartingColumnNumber, bool isSheetFront )
		{
			// The utility builds the whole list, using the side's ink wells and its count of
			// printing units per side.
			m_columnIdLines = m_fileWriterCLFUtility.GetColumnInformationForSide( job,
				GetInkWellsInterface(job, isSheetFront),
				m_fileWriterCLFUtility.NumberPrintingUnitsPerSide( job.Press, isSheetFront ), false,
				nStartingColumnNumber );
		}

		private void ExtractDensityKeys( Job job, IDensityCollectorHolder densityCollectorMap, ECLFType eType,
			int firstKey, int lastKey, bool[,] printedZoneList, bool hasMeasurementBeenTaken,
			bool isSheetFront )
		{
			var data = m_fileWriterCLFUtility.GetDensityKeysPerSide(
				job, firstKey, lastKey, GetInkWellsInterface(job, isSheetFront).StartLocation,
				m_fileWriterCLFUtility.NumberPrintingUnitsPerSide( job.Press, isSheetFront ), false, eType,
				printedZoneList, densityCollectorMap, hasMeasurementBeenTaken, isSheetFront );
			// Any type other than ACTUAL_VALUES is stored as reference entries.
			if( eType == ECLFType.ACTUAL_VALUES )
			{
				m_keysToDensityActualEntries = data;
			}
			else
			{
				m_keysToDensityReferenceEntries = data;
			}
		}

		private void ExtractLabKeys( Job job, ECLFType eType, int firstKey, int lastKey, bool[,] printedZoneList,
			bool hasMeasurementBeenTaken, bool isSheetFront )
		{
			var data = m_fileWriterCLFUtility.GetLabVsKeysForSide(
				job, firstKey, lastKey, GetInkWellsInterface(job, isSheetFront).StartLocation,
				m_fileWriterCLFUtility.NumberPrintingUnitsPerSide( job.Press, isSheetFront ), false, eType,
				printedZoneList, hasMeasurementBeenTaken, isSheetFront );
			// Same split as for density: anything other than ACTUAL_VALUES goes to the reference
			// dictionary.
			if( eType == ECLFType.ACTUAL_VALUES )
			{
				m_keysToLabActualEntries = data;
			}
			else
			{
				m_keysToLabReferenceEntries = data;
			}
		}

		private void ExtractLimits( Job job, int firstKey, int lastKey, bool isSheetFront )
		{
			// Passes both the job's own IsSheetFront() and the requested side, along with the
			// side's ink wells and the job's target/tolerance wrapper.
			m_keysToLimitEntries = m_fileWriterCLFUtility.GetLimitsForSide( job, firstKey, lastKey,
				GetInkWellsInterface(job, isSheetFront).StartLocation,
				m_fileWriterCLFUtility.NumberPrintingUnitsPerSide( job.Press, isSheetFront ),
				job.IsSheetFront(), job.Press.GetPressType(), false,
				GetInkWellsInterface(job, isSheetFront), job.GetTarTolsWrapper(), isSheetFront );
		}
	}
}
