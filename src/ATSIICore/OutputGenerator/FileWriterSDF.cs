using ATSIICore.Density;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using System;
using System.Collections;
using System.IO;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility.Calculators;

namespace ATSIICore.OutputGenerator
{
	/// <summary>
	/// <c>FileWriterSDF</c> provides the functionality necessary to write
	/// patch-level data in CHROMIX Sheet Data Format (SDF) to a <c>Stream</c>.
	/// An instance of the class may be created via one of its available
	/// constructors.
	/// 
	/// The data to be written during an instance's lifetime is specified in the
	/// call(s) made to its <c>WriteSheet()</c> method.
	/// </summary>
    public class FileWriterSDF
	{

		/// <summary>
		/// Constructs a <c>FileWriterSDF</c> object that will write to the file
		/// with the specified name.
		/// </summary>
		/// <param name="strFileName"> <c>string</c> containing the name of the file that
		/// the new <c>FileWriterSDF</c> object will write to.
		/// </param>
		/// throws An
		/// <c>ArgumentNullException</c>,
		/// or any exception thrown by 
		/// <c>FileStream(string)</c>.
		public FileWriterSDF(string strFileName, bool bAppend, bool bPrintStartMode, string strProjectName, IJobSheetSide jobSheetSide, string strJobName, EDensityStatus densityStatus, DensityCollectorMap densityMap, IJobInfo jobInfo, IPostScanOptions postScanOptions)
		{
			if (strFileName == null)
			{
				throw new ArgumentNullException("strFileName");
			}

			// The file is opened here and owned by this object from then on. Close() releases it
			// through the StreamWriter that wraps it.
			FileStream fs;

			// Append adds this run's sheets after any existing content. Create truncates an
			// existing file to empty before writing.
			if ( bAppend )
				fs = new FileStream( strFileName, FileMode.Append, FileAccess.Write );
			else
				fs = new FileStream( strFileName, FileMode.Create, FileAccess.Write );

			Initialize(fs, bPrintStartMode, jobSheetSide, strProjectName, strJobName, densityStatus, densityMap, jobInfo, postScanOptions);
		}

		/// <summary>
		/// Constructs a <c>FileWriterSDF</c> object that will write to the
		/// specified <c>Stream</c>.
		/// </summary>
		/// param name=stream The <c>Stream</c> that the new <c>FileWriterSDF</c>
		/// object will write to.
		/// </param>
		/// throws An
		/// <c>ArgumentNullException</c>.
		/// </param>
		public FileWriterSDF(Stream stream, bool bPrintStartMode, string strProjectName, IJobSheetSide jobSheetSide, string strJobName, EDensityStatus densityStatus, DensityCollectorMap densityMap, IJobInfo jobInfo, IPostScanOptions postScanOptions)
		{
			Initialize(stream, bPrintStartMode, jobSheetSide, strProjectName, strJobName, densityStatus, densityMap, jobInfo, postScanOptions);
		}

		/// <summary>
		/// Initializes this instance based upon the specified <c>Stream</c>.
		/// </summary>
		/// param name=stream The <c>Stream</c> for this instance to write to.
		/// </param>
		/// throws An
		/// <c>ArgumentNullException</c>.
		/// </param>
		protected void Initialize(Stream stream, bool bPrintStartMode, IJobSheetSide jobSheetSide, string strProjectName, string strJobName, EDensityStatus densityStatus, DensityCollectorMap densityMap, IJobInfo jobInfo, IPostScanOptions postScanOptions)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			if (strProjectName == null)
			{
				throw new ArgumentNullException("strProjectName");
			}

			if (strJobName == null)
			{
				throw new ArgumentNullException("strJobName");
			}

			if (densityMap == null)
			{
				throw new ArgumentNullException("densityMap");
			}

			// The StreamWriter wraps the caller's stream, so Close() closes that stream too,
			// including one passed to the Stream constructor.
			m_writer = new StreamWriter(stream, FileWriterUtil.GetEncoder());
			m_jobSheetSide = jobSheetSide;
			m_bPrintStartMode = bPrintStartMode;
			m_strProjectName = strProjectName;
			m_strJobName = strJobName;
			m_eDensityStatus = densityStatus;
			m_densityMap = densityMap;
			// jobInfo and postScanOptions are dereferenced for every sheet in WriteSheet, so they
			// must be non-null by then.
			m_jobInfo = jobInfo;
			_postScanOptions = postScanOptions;
		}

		/// <summary>
		/// Writes the translated SDF data found in the specified sheet, one
		/// patch (line) per patch of the sheet.
		/// </summary>
		/// <param name="sheet">Sheet containing sheet to parse and write.</param>
		/// <param name="iSheetNumber">Index of this sheet in job.</param>
		/// <param name="tPaperDensities">Paper densities for this sheet.</param>
		/// <param name="sheetFlipDeterminer">determines sheet flip order.</param>
		/// <param name="dMeasuredSheetWidth"></param>
		public void WriteSheet(Sheet sheet, int iSheetNumber, DENSITYSTRUCT_NS tPaperDensities, SheetFlipDeterminer sheetFlipDeterminer, double dMeasuredSheetWidth)
		{
			if (sheet == null) throw new ArgumentNullException("sheet");

			// Output rows follow this zone-and-tier order, not the order the patches appear in the
			// sheet.
			var arrPatches = FileWriterUtil.GetZoneAndTierOrderedPatchesFromSheet(sheet);

			// If any ink well needs two digits, the header announces the ".1" file format and ink
			// unit numbers are formatted to match.
			var bDoubleDigit = FileWriterUtil.AreThereDoubleDigitInkWells(arrPatches);
			var strScanside = "Scanside: " + FileWriterUtil.GetScanningSide(m_jobSheetSide);

			// The print-start header joins project and job on one line with a backslash and pads
			// its labels differently. Status lines use three spaces after the code.
			if (m_bPrintStartMode)
			{
				m_writer.WriteLine(m_strProjectName + "\\" + m_strJobName);
				m_writer.WriteLine(FileWriterUtil.GetSheetDate(sheet));
				m_writer.WriteLine(FileWriterUtil.GetSheetTime(sheet));
				m_writer.WriteLine(bDoubleDigit ? "File_Format: 2.2.1" : "File_Format: 2.2");
				m_writer.WriteLine("Sample_#   : " + iSheetNumber);
				m_writer.WriteLine("PS_Version : v2.01");
				m_writer.WriteLine("Sample_Mode: " + FileWriterUtil.GetStringForSheetMode(sheet.GetState()));
				if (FileWriterUtil.AreThereDuds(arrPatches))
				{
					m_writer.WriteLine("Status_Code: 1   Successful Scan with DUD(s), Job Updated");
				}
				else
				{
					m_writer.WriteLine("Status_Code: 0   Successful Scan Job Updated");
				}


				m_writer.WriteLine("Polarization: "+(m_jobInfo.IsPolarized ? "YES" : "NO"));
				m_writer.WriteLine("Job_Optics : " + FileWriterUtil.GetStatusName(m_eDensityStatus));
				if (_postScanOptions.IsTagSDFCalibrationStandard())
				{
					m_writer.WriteLine("Calibration Standard: " + CalibrationSpaceTypeStrings.GetCalSpaceDescription(m_jobInfo.GetCalibrationSpaceType()));
				}
				// In print-start mode the Scanside line is written only when SDF print-start mode
				// is off in the post-scan options. The other layout always writes it.
				if (!_postScanOptions.IsSDFPrintStartMode())
				{
					m_writer.WriteLine(strScanside);
				}
			}
			else
			{
				m_writer.WriteLine(m_strProjectName);
				m_writer.WriteLine(m_strJobName);
				m_writer.WriteLine(FileWriterUtil.GetSheetDate(sheet));
				m_writer.WriteLine(FileWriterUtil.GetSheetTime(sheet));
				m_writer.WriteLine(bDoubleDigit ? "File_Format: 1.2.1" : "File_Format: 1.2");
				m_writer.WriteLine("Sample_#: " + iSheetNumber);
				m_writer.WriteLine("Version: 2.00W");
				m_writer.WriteLine("Sample_Mode: " + FileWriterUtil.GetStringForSheetMode(sheet.GetState()));
				if (FileWriterUtil.AreThereDuds(arrPatches))
				{
					m_writer.WriteLine("Status_Code: 1 Successful Scan with DUD(s), Job Updated");
				}
				else
				{
					m_writer.WriteLine("Status_Code: 0 Successful Scan Job Updated");
				}
				m_writer.WriteLine("Polarization: "+(m_jobInfo.IsPolarized ? "YES" : "NO"));
				m_writer.WriteLine("Job_Optics: " + FileWriterUtil.GetStatusName(m_eDensityStatus));
				if (_postScanOptions.IsTagSDFCalibrationStandard())
				{
					m_writer.WriteLine("Calibration Standard: " + CalibrationSpaceTypeStrings.GetCalSpaceDescription(m_jobInfo.GetCalibrationSpaceType()));
				}
				m_writer.WriteLine(strScanside);
			}
			m_writer.WriteLine();

			WriteWidth10("Patch #");
			WriteWidth10("V Filter");
			WriteWidth10("C Filter");
			WriteWidth10("M Filter");
			WriteWidth10("Y Filter");
			WriteWidth10("Pat Type");
			WriteWidth10("Key #");
			WriteWidth10("Offset");
			m_writer.WriteLine();
			// Eight dash groups, one under each of the eight column headings above.
			for (int i = 0; i < 8; ++i)
			{
				WriteWidth10("---------");
			}
			m_writer.WriteLine();

			// Overprint and overprint tint share "O", and gray solid and gray tint share "G", so
			// the letter alone does not tell these pairs apart.
			Hashtable htPatchTypeCharMap = new Hashtable();
			htPatchTypeCharMap.Add(ColorBar.EPatchType.SOLID, "S");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.TINT, "T");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.OVERPRINT, "O");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.OVERPRINTTINT, "O");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.GRAYSOLID, "G");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.GRAYTINT, "G");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.PAPER, "P");
			htPatchTypeCharMap.Add(ColorBar.EPatchType.NOT_USED, "N");

			// The paper row is always patch 0. "Last_Paper" fills the Pat Type column, and the row
			// has no key or offset.
			WriteIntWidth10(0);
			WriteDoubleWidth10(tPaperDensities.v);
			WriteDoubleWidth10(tPaperDensities.c);
			WriteDoubleWidth10(tPaperDensities.m);
			WriteDoubleWidth10(tPaperDensities.y);
			m_writer.WriteLine("Last_Paper");

			// firstScanKeys and nKeyZoneErrors are static, so the check spans every sheet and
			// every instance in the process. Patch numbers must be below 400. A zone of 0 counts
			// as not yet recorded.
			if (ATSIIAppsHelper.IsTestMode() && ATSIIAppsHelper.IsKeyZoneTest())
			{
				for (int i = 0; i < arrPatches.Count; ++i)
				{
					ColorBar.PatchMeasured mPatch = arrPatches[i];
					int nPatchNumber = mPatch.PatchNumber;
					int nPatchZone = mPatch.ZoneNumber;
					if (mPatch.Enabled && (mPatch.Type == ColorBar.EPatchType.SOLID))
					{
						if (firstScanKeys[nPatchNumber] == 0)
						{
							firstScanKeys[nPatchNumber] = nPatchZone;
						}
						else if (firstScanKeys[nPatchNumber] != nPatchZone)
						{
							nKeyZoneErrors++;
						}
					}
				}

				ATSIIAppsHelper.LogEvent(string.Format("Number of Keyzone Errors = {0}", nKeyZoneErrors));
			}

			for (var i = 0; i < arrPatches.Count; ++i)
			{
				var patch = arrPatches[i];
				var z = patch.ZoneNumber;
				var c = FileWriterUtil.GetPrintingUnit(SpotColor.Cyan, patch);
				var m = FileWriterUtil.GetPrintingUnit(SpotColor.Magenta, patch);
				var y = FileWriterUtil.GetPrintingUnit(SpotColor.Yellow, patch);
				var ePatchType = patch.Type;

				WriteIntWidth10(patch.PatchNumber);
				var tPatchSignature = patch.GetTPatchSignature();

				// The literal fills the seven columns after the patch number, each ten wide except
				// the last.
				if (ePatchType == ColorBar.EPatchType.NOT_USED || !m_densityMap.ContainsKey(tPatchSignature))
				{
					m_writer.Write("---       ---       ---       ---       Skipped   ---       ---");
				}
				else
				{
					if (patch.IsDud)
					{
						WriteWidth10("DUD");
						WriteWidth10("DUD");
						WriteWidth10("DUD");
						WriteWidth10("DUD");
					}
					else
					{
						// The collector for this patch signature holds one value per key zone, so
						// the zone picks the density.
						var tDensity = m_densityMap[tPatchSignature].GetValue(z);
						WriteDoubleWidth10(tDensity.v);
						WriteDoubleWidth10(tDensity.c);
						WriteDoubleWidth10(tDensity.m);
						WriteDoubleWidth10(tDensity.y);
					}

					var strInkWells = "";
					// For gray and overprint patches, each colour whose printing unit is -1 is
					// left out. Only the units that are present follow the letter.
					if (ePatchType == ColorBar.EPatchType.GRAYTINT || ePatchType == ColorBar.EPatchType.GRAYSOLID || ePatchType == ColorBar.EPatchType.OVERPRINT || ePatchType == ColorBar.EPatchType.OVERPRINTTINT)
					{
						strInkWells += (string)htPatchTypeCharMap[ePatchType];
						if (c != -1) strInkWells += FileWriterUtil.FormatInkUnitNumber(c, bDoubleDigit);
						if (m != -1) strInkWells += FileWriterUtil.FormatInkUnitNumber(m, bDoubleDigit);
						if (y != -1) strInkWells += FileWriterUtil.FormatInkUnitNumber(y, bDoubleDigit);
					}
					else if (ePatchType == ColorBar.EPatchType.PAPER)
					{
						strInkWells += (string)htPatchTypeCharMap[ePatchType];
					}
					else
					{
						// Solids, tints and any other type take the letter plus the cyan printing
						// unit only.
						strInkWells = strInkWells + (string)htPatchTypeCharMap[ePatchType] + FileWriterUtil.FormatInkUnitNumber(c, bDoubleDigit);
					}

					WriteWidth10(strInkWells);
					WriteIntWidth10(z);
					// The offset comes from the patch's measured left start, placed using the flip
					// determiner and the measured sheet width.
					WriteDoubleWidth10(FileWriterUtil.GetDisplayXPosition(sheetFlipDeterminer, patch.MeasuredLeftmostStartPos, dMeasuredSheetWidth));

				}
				m_writer.WriteLine();
			}

			// Each sheet is pushed to the stream as soon as it is written, so earlier sheets are
			// already out if a later one fails.
			m_writer.Flush();
		}

		/// <summary>
		/// Close the stream to which this object writes data. This method must be
		/// called when writing is finished.
		/// </summary>
		public void Close()
		{
			if (m_writer != null)
			{
				m_writer.Close();
			}
		}

		/// <summary>
        /// Flushes the stream to which this object writes data.
		/// </summary>
		public void Flush()
		{
			if (m_writer != null)
			{
				m_writer.Flush();
			}
		}

		/// <summary> 
		/// Writes the given double value, rounded to three decimal places, in a
		/// column that is 10 characters wide.
		/// See CMX for exact specification.
		/// </summary>
		/// <param name="dVal">The double value to be written.</param>
		/// <exception cref = "IOException">If an I/O error occurs .</exception>
		private void WriteDoubleWidth10(double dVal)
		{
			// Values are rounded to three places first, then formatted with the shared number
			// format. For example, 1.23456 becomes "1.235", which is then padded to ten
			// characters.
			double dValue = AlraLio.Utility.Calculators.MathEx.Round(dVal, 3);
			WriteWidth10(String.Format(FileWriterUtil.NUMFORMAT_DEFAULT, "{0:0.000}", dValue));
		}

		/// <summary> 
		/// Writes the given int value in a column that is 10 characters wide.
		/// See CMX for exact specification.
		/// </summary>
		/// <param name="iVal">The int value to be written.</param>
		/// <exception cref = "IOException">If an I/O error occurs .</exception>
		private void WriteIntWidth10(int iVal)
		{
			WriteWidth10(iVal.ToString(FileWriterUtil.NUMFORMAT_DEFAULT));
		}

		/// <summary> 
		/// Writes the given string in a column that is 10 characters wide.  If the
		/// given string is shorter than 10 characters,
		/// the output maintains the length of 10 by padding the output with
		/// spaces.
		/// See CMX for exact specification.
		/// </summary>
		/// <param name="strVal">The string to be written.</param>
		/// <exception cref = "IOException">If an I/O error occurs .</exception>
		private void WriteWidth10(string strVal)
		{
			// PadRight never truncates. A value of ten or more characters is written whole and
			// pushes every later column on that line to the right. A null value throws.
			m_writer.Write(strVal.PadRight(10, ' '));
		}

		private StreamWriter m_writer;
		private string m_strProjectName;
		private string m_strJobName;

		private bool m_bPrintStartMode;
		private EDensityStatus m_eDensityStatus;
		private DensityCollectorMap m_densityMap;
		private IJobSheetSide m_jobSheetSide;
		private IJobInfo m_jobInfo;

		private IPostScanOptions _postScanOptions;

		// Key zone of each solid patch from its first scan, used to check that later scans measure it in the same zone:
		private static int[] firstScanKeys = new int[400];
		/// <summary>
		/// This total is never reset here. Each logged count includes errors from all earlier
		/// sheets.
		/// </summary>
		private static int nKeyZoneErrors = 0;
	}
}
