/*
 * Fills a fixed grid of target and tolerance cells for one ink target: a solid column plus up to
 * three tint columns. Initialize must run first to store the target, the print-contrast check and
 * the two measurement conditions. Reload then reads every value from the target and writes it into
 * the header panels and the row panels inherited from PnlTarTolDetails. Density, hue error,
 * grayness and all tint values use the density condition, while L, a, b and delta E use the color
 * condition. Reload can be called again to refresh the grid.
 */
using System;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using AlraLio.AUI.XtraLib.Controls.XtraPanel;
using AlraLio.ColorEnumerations;

namespace ATSIICore.UI.TargetDetailPanels
{
	/// <summary>
	/// PnlTarTolDetailsInk displays the target and tolerance values for an ink target. Includes 4 columns:
	/// the solid and up to three tint percentages.
	/// 
	/// Note that this panel accepts at most three tint percentages, shown from the highest to the lowest.
	/// </summary>
	public class PnlTarTolDetailsInk : PnlTarTolDetails, IReloadable
	{
		#region Variables
		/// <summary>
		/// The ink target whose solid and tint values Reload shows; it is null until Initialize
		/// runs, so calling Reload first fails on its first dereference.
		/// </summary>
		TargetInk m_target;
		/// <summary>
		/// Decides, for each tint percentage, whether the Print Contrast row gets values or empty
		/// cells in that column.
		/// </summary>
		IValidPrintContrast m_validPrintContrast;
		/// <summary>
		/// Condition passed to every L, a, b and delta E lookup; Initialize stores it without a
		/// null check.
		/// </summary>
		DeviceMeasurementCondition _colorMeasCond;
		/// <summary>
		/// Condition passed to the solid density, hue error and grayness lookups and to every tint
		/// lookup, including TVI, CTV and print contrast.
		/// </summary>
		DeviceMeasurementCondition _densMeasCond;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="editableTargetDeterminer"></param>
		public PnlTarTolDetailsInk( IEditableTargetDeterminer editableTargetDeterminer )
			:
			base( editableTargetDeterminer )
		{
		}

		/// <summary>
		/// Once constructed, the presenter must be initialized.
		/// </summary>
		public virtual void Initialize(
			TargetInk target,
			IValidPrintContrast validPrintContrast,
			DeviceMeasurementCondition colorMeasCond,
			DeviceMeasurementCondition densMeasCond)
		{
			// The target and the print-contrast check are both required because Reload
			// dereferences them unconditionally; the two measurement conditions are not checked
			// here.
			if( target == null )
				throw new ArgumentNullException( "target" );

			if( validPrintContrast == null )
				throw new ArgumentNullException( "validPrintContrast" );

			// The grid has only three tint columns (Target2 to Target4), so a target with four or
			// more tint percentages is rejected. Because this happens before any field is
			// assigned, the previously stored state stays unchanged; a target with zero tints is
			// accepted.
			if( target.TintPercentages.Length > 3 )
				throw new ArgumentException( "Invalid TargetInk for this panel. Target Ink must have more than 3 tint percentages." );

			m_target = target;
			m_validPrintContrast = validPrintContrast;

			_colorMeasCond = colorMeasCond;
			_densMeasCond = densMeasCond;
		}

		/// <summary>
		/// Reload the panel.
		/// </summary>
		public void Reload()
		{
			// Column 1 of both headers is the solid column; the three tint columns are labelled
			// further down from the tint percentages.
			m_pnlTargetHeader.Target1 = ResourceBundleATSIICore.GetResourceBundle().GetString( "Solid" );
			m_pnlTolerancesHeader.Tol1 = ResourceBundleATSIICore.GetResourceBundle().GetString( "Solid" );
			// The row index passed to SetTarTolData picks the inherited row: density goes to row
			// 0, hue error to row 4 and grayness to row 5. Rows 1 to 3 (TVI, CTV, print contrast)
			// receive only tint values in this panel.
			SetTarTolData(ResourceBundleATSIICore.GetResourceBundle().GetString("Density"), m_target.GetSolidTarTol(EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond), 0, IsTargetEditable(EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType));
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Hue Error" ), m_target.GetSolidTarTol( EAttributeType.ATTRIBUTE_HUE_ERROR, _densMeasCond ), 4, IsTargetEditable( EAttributeType.ATTRIBUTE_HUE_ERROR, m_target.TargetColor.StandardType ) );
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Grayness" ), m_target.GetSolidTarTol( EAttributeType.ATTRIBUTE_GRAYNESS, _densMeasCond ), 5, IsTargetEditable( EAttributeType.ATTRIBUTE_GRAYNESS, m_target.TargetColor.StandardType ) );

			// Only the Target part of the L, a and b data is shown; together the three values form
			// one Lab target in row 6, the same row that then receives the delta E data.
			TarTolData tarTolL, tarTolA, tarTolB;
			tarTolL = m_target.GetSolidTarTol( EAttributeType.ATTRIBUTE_L, _colorMeasCond );
			tarTolA = m_target.GetSolidTarTol( EAttributeType.ATTRIBUTE_A, _colorMeasCond );
			tarTolB = m_target.GetSolidTarTol( EAttributeType.ATTRIBUTE_B, _colorMeasCond );
			SetLABTarget( tarTolL.Target, tarTolA.Target, tarTolB.Target, 6 );

			SetDeltaE( m_target.GetSolidTarTolDeltaE( _colorMeasCond ), 6 );

			// Tint columns are filled from the end of this array backwards: the last entry goes to
			// column 2, the one before it to column 3 and the third from the end to column 4. For
			// {25, 50, 75} the columns read 75%, 50%, 25%; for {40}, column 2 reads 40% and
			// columns 3 and 4 are emptied.
			int[] tintPercentages = m_target.TintPercentages;
			int currentTintPercentage;

			// The first four inherited rows are cast to their concrete types so their per-column
			// setters can be called, and an element of another type throws InvalidCastException
			// here. Row 0 is density, 1 is TVI, 2 is CTV and 3 is print contrast.
			PnlTargetDetailsAttributeData pnlTargetDetailsAttributeDataDensity = (PnlTargetDetailsAttributeData)PnlTargets[0];
			PnlToleranceDetailsAttributeData pnlToleranceDetailsAttributeDataDensity = (PnlToleranceDetailsAttributeData)PnlTolerances[0];

			PnlTargetDetailsAttributeData pnlTargetDetailsAttributeDataTVI = (PnlTargetDetailsAttributeData)PnlTargets[1];
			PnlToleranceDetailsAttributeData pnlToleranceDetailsAttributeDataTVI = (PnlToleranceDetailsAttributeData)PnlTolerances[1];

			PnlTargetDetailsAttributeData pnlTargetDetailsAttributeDataCTV = (PnlTargetDetailsAttributeData)PnlTargets[2];
			PnlToleranceDetailsAttributeData pnlToleranceDetailsAttributeDataCTV = (PnlToleranceDetailsAttributeData)PnlTolerances[2];

			PnlTargetDetailsAttributeData pnlTargetDetailsAttributeDataPrintContrast = (PnlTargetDetailsAttributeData)PnlTargets[3];
			PnlToleranceDetailsAttributeData pnlToleranceDetailsAttributeDataPrintContrast = (PnlToleranceDetailsAttributeData)PnlTolerances[3];


			// Rows 1 to 3 get their labels only when at least one tint exists; with no tints, they
			// keep whatever label they already had.
			if( tintPercentages.Length > 0 )
			{
				pnlTargetDetailsAttributeDataTVI.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "TVI" );
				pnlToleranceDetailsAttributeDataTVI.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "TVI" );
				pnlTargetDetailsAttributeDataCTV.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "CTV" );
				pnlToleranceDetailsAttributeDataCTV.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "CTV" );
				pnlTargetDetailsAttributeDataPrintContrast.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "Print Contrast" );
				pnlToleranceDetailsAttributeDataPrintContrast.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "Print Contrast" );

				currentTintPercentage = tintPercentages[tintPercentages.Length - 1];
				// The header is the bare integer with a percent sign appended, so 75 becomes
				// "75%".
				m_pnlTargetHeader.Target2 = currentTintPercentage + @"%";
				m_pnlTolerancesHeader.Tol2 = currentTintPercentage + @"%";
				// Each cell calls GetTintTarTol again: once for the target and once each for the
				// action and control tolerances, all with the same percentage, attribute and
				// condition. The editable flag depends only on the attribute and the target
				// color's standard type, not on the percentage.
				pnlTargetDetailsAttributeDataDensity.SetModifiableTarget2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType));
				pnlToleranceDetailsAttributeDataDensity.SetTol2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond).ControlTolerance);

				// The TVI row is filled from the dot gain attribute.
				pnlTargetDetailsAttributeDataTVI.SetModifiableTarget2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_DOT_GAIN, m_target.TargetColor.StandardType));
				pnlToleranceDetailsAttributeDataTVI.SetTol2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond).ControlTolerance);

				// In a density-only application the CTV cells of this column are not written, so
				// they keep whatever they held before this Reload.
				if( !DensityOnlyApplication )
				{
					pnlTargetDetailsAttributeDataCTV.SetModifiableTarget2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_CTV, m_target.TargetColor.StandardType));
					pnlToleranceDetailsAttributeDataCTV.SetTol2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond).ControlTolerance);
				}

				// When the check rejects this percentage, both print-contrast cells are set to
				// empty strings instead of showing a value.
				if( m_validPrintContrast.IsValidPrintContrast( currentTintPercentage ) )
				{
					pnlTargetDetailsAttributeDataPrintContrast.SetModifiableTarget2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_PRINT_CONTRAST, m_target.TargetColor.StandardType));
					pnlToleranceDetailsAttributeDataPrintContrast.SetTol2(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond).ControlTolerance);
				}
				else
				{
					pnlTargetDetailsAttributeDataPrintContrast.Target2 = "";
					pnlToleranceDetailsAttributeDataPrintContrast.Tol2 = "";
				}
			}
			else
			{
				// With no tints, the column 2 headers and the density, TVI and print-contrast
				// cells are emptied. This also clears values left from an earlier Reload of a
				// target that had tints.
				m_pnlTargetHeader.Target2 = "";
				m_pnlTolerancesHeader.Tol2 = "";
				pnlTargetDetailsAttributeDataDensity.Target2 = "";
				pnlToleranceDetailsAttributeDataDensity.Tol2 = "";
				pnlTargetDetailsAttributeDataTVI.Target2 = "";
				pnlToleranceDetailsAttributeDataTVI.Tol2 = "";
				pnlTargetDetailsAttributeDataPrintContrast.Target2 = "";
				pnlToleranceDetailsAttributeDataPrintContrast.Tol2 = "";
			}

			// Column 3 repeats the column 2 steps for the second-to-last tint percentage and is
			// filled only when at least two tints exist.
			if( tintPercentages.Length > 1 )
			{
				// For {25, 50, 75}, Length - 2 is 1, so this column shows 50%.
				currentTintPercentage = tintPercentages[tintPercentages.Length - 2];
				m_pnlTargetHeader.Target3 = currentTintPercentage + @"%";
				m_pnlTolerancesHeader.Tol3 = currentTintPercentage + @"%";
				pnlTargetDetailsAttributeDataDensity.SetModifiableTarget3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType));
				pnlToleranceDetailsAttributeDataDensity.SetTol3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond).ControlTolerance);

				pnlTargetDetailsAttributeDataTVI.SetModifiableTarget3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_DOT_GAIN, m_target.TargetColor.StandardType));
				pnlToleranceDetailsAttributeDataTVI.SetTol3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond).ControlTolerance);

				// As in column 2, the CTV cells are skipped in a density-only application.
				if( !DensityOnlyApplication )
				{
					pnlTargetDetailsAttributeDataCTV.SetModifiableTarget3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_CTV, m_target.TargetColor.StandardType));
					pnlToleranceDetailsAttributeDataCTV.SetTol3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond).ControlTolerance);
				}

				// Print contrast is checked again for this column's own percentage, so a single
				// row can show values in some columns and empty cells in others.
				if( m_validPrintContrast.IsValidPrintContrast( currentTintPercentage ) )
				{
					pnlTargetDetailsAttributeDataPrintContrast.SetModifiableTarget3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_PRINT_CONTRAST, m_target.TargetColor.StandardType));
					pnlToleranceDetailsAttributeDataPrintContrast.SetTol3(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond).ControlTolerance);
				}
				else
				{
					pnlTargetDetailsAttributeDataPrintContrast.Target3 = "";
					pnlToleranceDetailsAttributeDataPrintContrast.Tol3 = "";
				}
			}
			else
			{
				// With fewer than two tints, column 3 is emptied the same way as column 2.
				m_pnlTargetHeader.Target3 = "";
				m_pnlTolerancesHeader.Tol3 = "";
				pnlTargetDetailsAttributeDataDensity.Target3 = "";
				pnlToleranceDetailsAttributeDataDensity.Tol3 = "";
				pnlTargetDetailsAttributeDataTVI.Target3 = "";
				pnlToleranceDetailsAttributeDataTVI.Tol3 = "";
				pnlTargetDetailsAttributeDataPrintContrast.Target3 = "";
				pnlToleranceDetailsAttributeDataPrintContrast.Tol3 = "";
			}

			// Column 4 needs all three tints. It takes the first array entry, because Length - 3
			// is 0 under the three-tint limit that Initialize enforces.
			if( tintPercentages.Length > 2 )
			{
				currentTintPercentage = tintPercentages[tintPercentages.Length - 3];
				m_pnlTargetHeader.Target4 = currentTintPercentage + @"%";
				m_pnlTolerancesHeader.Tol4 = currentTintPercentage + @"%";
				pnlTargetDetailsAttributeDataDensity.SetModifiableTarget4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType));
				pnlToleranceDetailsAttributeDataDensity.SetTol4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _densMeasCond).ControlTolerance);

				pnlTargetDetailsAttributeDataTVI.SetModifiableTarget4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_DOT_GAIN, m_target.TargetColor.StandardType));
				pnlToleranceDetailsAttributeDataTVI.SetTol4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _densMeasCond).ControlTolerance);

				// As in the other columns, CTV is left unwritten in a density-only application.
				if( !DensityOnlyApplication )
				{
					pnlTargetDetailsAttributeDataCTV.SetModifiableTarget4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_CTV, m_target.TargetColor.StandardType));
					pnlToleranceDetailsAttributeDataCTV.SetTol4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _densMeasCond).ControlTolerance);
				}

				// For {25, 50, 75}, this checks 25, and an empty pair of cells results if 25 is
				// rejected.
				if( m_validPrintContrast.IsValidPrintContrast( currentTintPercentage ) )
				{
					pnlTargetDetailsAttributeDataPrintContrast.SetModifiableTarget4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond), IsTargetEditable(EAttributeType.ATTRIBUTE_PRINT_CONTRAST, m_target.TargetColor.StandardType));
					pnlToleranceDetailsAttributeDataPrintContrast.SetTol4(m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond).ActionTolerance, m_target.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _densMeasCond).ControlTolerance);
				}
				else
				{
					pnlTargetDetailsAttributeDataPrintContrast.Target4 = "";
					pnlToleranceDetailsAttributeDataPrintContrast.Tol4 = "";
				}
			}
			else
			{
				// With fewer than three tints, column 4 is emptied the same way as columns 2 and
				// 3.
				m_pnlTargetHeader.Target4 = "";
				m_pnlTolerancesHeader.Tol4 = "";
				pnlTargetDetailsAttributeDataDensity.Target4 = "";
				pnlToleranceDetailsAttributeDataDensity.Tol4 = "";
				pnlTargetDetailsAttributeDataTVI.Target4 = "";
				pnlToleranceDetailsAttributeDataTVI.Tol4 = "";
				pnlTargetDetailsAttributeDataPrintContrast.Target4 = "";
				pnlToleranceDetailsAttributeDataPrintContrast.Tol4 = "";
			}
		}
	}
}
