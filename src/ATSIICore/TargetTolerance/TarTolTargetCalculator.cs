/*
 * Fills a color target's tar-tol entries with default target values and, when a default settings
 * source can supply them, with default action and control tolerances. The update walks every
 * target color, attribute type and TarTolData entry. GetDefaultTarget computes each default value
 * from the color combined with the paper for that entry's measurement condition. For ink and paper
 * targets, the L, a and b entry lists are then replaced with lists built from the target color's
 * own Lab values. Gray tint patches get fixed a and b targets, and three tint triplets get fixed
 * gray balance density values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ATSIICore.DefaultSettings;
using ATSIICore.Standards.G7;
using ATSIICore.Targets;
using ATSIICore.Util;
using ATSIICore.Utility;
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{

	/// <summary>
	/// tartot target calcuator.
	/// </summary>
	public class TarTolTargetCalculator : ITarTolTargetCalculator
	{
		/// <summary>
		/// Computes the brightness, density, gray balance, grayness, hue error, print contrast and
		/// trap defaults in GetDefaultTarget.
		/// </summary>
		private readonly ColorCalculator m_colorCalculator;
		private readonly double m_dCompensationFactorForDotGain;
		private readonly G7Utility _g7Utility;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="dCompensationFactorForDotGain">dot gain</param>
		public TarTolTargetCalculator( double dCompensationFactorForDotGain )
		{
			m_colorCalculator = new ColorCalculator();
			m_dCompensationFactorForDotGain = dCompensationFactorForDotGain;
			_g7Utility = new G7Utility();
		}

		/// <summary>
		/// Leaves all three fields null; GetDefaultTarget reads m_colorCalculator and _g7Utility in
		/// several of its branches.
		/// </summary>
		protected TarTolTargetCalculator()
		{
		}

		/// <summary>
		/// Target is updated with default values and target tolerances.
		/// </summary>
		/// <param name="target">A target.</param>
		/// <param name="paperColor">A paper color.</param>
		/// <param name="defaultSettingsDs">A defalt setting data source.</param>
		public void UpdateTargetWithDefaultValuesAndTarTols( Target target,
															 TargetColor paperColor,
															 IDefaultSettingsDataSource defaultSettingsDs )
		{
			if( target == null )
			{
				throw new ArgumentNullException( "target" );
			}

			if( paperColor == null )
			{
				throw new ArgumentNullException( "paperColor" );
			}

			// Only existing entries are updated: the loop adds no colors, attributes or entries,
			// and target values are written into each TarTolData in place.
			foreach( TargetColor color in target.GetTargetColors() )
			{
				foreach( EAttributeType at in target.GetAttributeTypes( color ) )
				{
					foreach( TarTolData ttd in target[color, at] )
					{
						// Solid and paper colors carry their own color data, and other patch types
						// are checked through Color1. An entry is updated only if that data
						// includes the entry's measurement condition, so entries for conditions
						// that were never measured keep their old values.
						if( ( color.ColorType == EPatchType.SOLID || color.ColorType == EPatchType.PAPER ? color.ColorDataList : color.Color1.ColorDataList ).Any( cd => cd.ColorimetricMeasurementCondition == ttd.MeasurementCondition ) )
						{
							ttd.Target = GetDefaultTarget( color, at, paperColor, ttd.MeasurementCondition );

							// Tolerances come from the default settings source for each attribute,
							// patch type and condition. Any exception is swallowed, including the
							// one thrown when defaultSettingsDs is null; the entry then keeps its
							// old tolerances but its new target stays.
							try
							{
								TarTolData ttd1 = defaultSettingsDs.LoadDefaultTargetTolerance( at, color.ColorType, ttd.MeasurementCondition );
								ttd.ActionTolerance = ttd1.ActionTolerance;
								ttd.ControlTolerance = ttd1.ControlTolerance;
							}
							catch( Exception )
							{
							}
						}
					}
				}
			}

			// Runs after the loop so the Lab lists it builds replace whatever the loop wrote for
			// L, a and b on the target color.
			SetLabTargets( target );
		}

		private void SetLabTargets( Target target )
		{
			// In checks the target type against INK and PAPER; other target types keep the L, a
			// and b entries written by the loop.
			if( target.TargetType.In( ETargetType.INK, ETargetType.PAPER ) )
			{
				SetTargetL( target );

				SetTargetA( target );

				SetTargetB( target );
			}
		}

		private static void SetTargetL( Target target )
		{
			// Builds one entry for each measurement condition the target color has data for, in
			// the order M0, M2, M1. Each entry gets the fixed values 0.5 and 1.0 and that
			// condition's Lab L. A color with only M1 data gets a one-entry list, and a color with
			// no data gets an empty list, which still replaces the old one.
			List<TarTolData> ttdList = new List<TarTolData>();
			TargetColor targetColor = target.TargetColor;
			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M0 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M0 ).GetLab().L, DeviceMeasurementCondition.M0 ) );
			}

			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M2 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M2 ).GetLab().L, DeviceMeasurementCondition.M2 ) );
			}

			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M1 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M1 ).GetLab().L, DeviceMeasurementCondition.M1 ) );
			}

			target[targetColor, EAttributeType.ATTRIBUTE_L] = ttdList;
		}

		private static void SetTargetA( Target target )
		{
			// Same construction as SetTargetL, taking the Lab a value for each available
			// condition.
			List<TarTolData> ttdList = new List<TarTolData>();
			TargetColor targetColor = target.TargetColor;
			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M0 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M0 ).GetLab().a, DeviceMeasurementCondition.M0 ) );
			}

			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M2 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M2 ).GetLab().a, DeviceMeasurementCondition.M2 ) );
			}

			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M1 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M1 ).GetLab().a, DeviceMeasurementCondition.M1 ) );
			}

			target[targetColor, EAttributeType.ATTRIBUTE_A] = ttdList;
		}

		private static void SetTargetB( Target target )
		{
			// Same construction again, with Lab b, stored under ATTRIBUTE_B.
			List<TarTolData> ttdList = new List<TarTolData>();
			TargetColor targetColor = target.TargetColor;
			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M0 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M0 ).GetLab().b, DeviceMeasurementCondition.M0 ) );
			}

			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M2 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M2 ).GetLab().b, DeviceMeasurementCondition.M2 ) );
			}

			if( targetColor.HasColorDataFor( DeviceMeasurementCondition.M1 ) )
			{
				ttdList.Add( new TarTolData( 0.5, 1.0, targetColor.ColorDataFor( DeviceMeasurementCondition.M1 ).GetLab().b, DeviceMeasurementCondition.M1 ) );
			}

			target[targetColor, EAttributeType.ATTRIBUTE_B] = ttdList;
		}

		/// <summary>
		/// Target is updated with default values with paper color.
		/// </summary>
		/// <param name="target">A target.</param>
		public virtual void UpdateTargetWithDefaultValuesWithDefaultPaper( Target target )
		{
			// Creates a default paper from the target color and then follows the same path as
			// UpdateTargetWithDefaultValues, so no tolerances are loaded.
			UpdateTargetWithDefaultValues( target, target.TargetColor.CreateDefaultPaper() );
		}

		/// <summary>
		/// Target is updated with default values.
		/// </summary>
		/// <param name="target">A target.</param>
		/// <param name="paperColor">A paper color.</param>
		public virtual void UpdateTargetWithDefaultValues( Target target,
														   TargetColor paperColor )
		{
			// A null settings source makes every tolerance lookup fail, so only target values are
			// updated.
			UpdateTargetWithDefaultValuesAndTarTols( target, paperColor, null );
		}

		/// <summary>
		/// Gets default target with the tar tol.
		/// </summary>
		/// <param name="tc">A target color.</param>
		/// <param name="attr">A measurement attribute.</param>
		/// <param name="paperColor">A paper color.</param>
		/// <param name="measCond">A measurement condition.</param>
		/// <returns>A default target.</returns>
		public virtual double GetDefaultTarget( TargetColor tc,
												EAttributeType attr,
												TargetColor paperColor,
												DeviceMeasurementCondition measCond )
		{
			if( tc == null )
			{
				throw new ArgumentNullException( "tc" );
			}
			if( paperColor == null )
			{
				throw new ArgumentNullException( "paperColor" );
			}

			// Every computed attribute starts from this combined color data for one measurement
			// condition. Gray tint a and b, dot gain, CTV and the G7 targets do not use it.
			ColorData combined = tc.GetCombinedColor( paperColor, measCond );
			// Stays 0.0 for the delta E, equivalent-density color, verbal color and G7 delta E
			// attributes, which get no default target here.
			double target = 0.0;

			switch( attr )
			{
				case EAttributeType.ATTRIBUTE_BRIGHTNESS:
					target = m_colorCalculator.GetBrightness( combined );
					break;
				case EAttributeType.ATTRIBUTE_L:
					target = combined.GetLab().L;
					break;
				case EAttributeType.ATTRIBUTE_A:
					if( tc.ColorType == EPatchType.GRAYTINT )
					{
						target = 0.0;
					}
					else
					{
						target = combined.GetLab().a;
					}
					break;
				case EAttributeType.ATTRIBUTE_B:
					target = GetBTarget( combined, tc );
					break;
				case EAttributeType.ATTRIBUTE_DENSITY:
					target = m_colorCalculator.GetDensity( combined, ColorData.GetNull(), tc.DensityResponse );
					break;

				case EAttributeType.ATTRIBUTE_DOT_GAIN:
					// Dot gain gets the fixed default 15.0 whatever the color or condition.
					target = 15.0;
					break;

				case EAttributeType.ATTRIBUTE_GRAY_BALANCE:
					target = m_colorCalculator.GetGrayBalanceRange( combined, ColorData.GetNull() );
					break;
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1:
					target = GetGrayBalanceDensity( tc, combined, EDensityResponse.STATUS_E );
					break;
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2:
					target = GetGrayBalanceDensity( tc, combined, EDensityResponse.STATUS_T );
					break;
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3:
					target = GetGrayBalanceDensity( tc, combined, EDensityResponse.STATUS_A );
					break;
				case EAttributeType.ATTRIBUTE_GRAYNESS:
					target = m_colorCalculator.GetGrayness( combined, ColorData.GetNull() );
					break;
				case EAttributeType.ATTRIBUTE_HUE_ERROR:
					target = m_colorCalculator.GetHueError( combined, ColorData.GetNull() );
					break;
				case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
					// Print contrast compares Color1's own data with the combined color, using
					// Color1's density response.
					target = m_colorCalculator.GetPrintContrast( tc.Color1.ColorDataFor( measCond ), combined,
																 ColorData.GetNull(), tc.Color1.DensityResponse );
					break;
				case EAttributeType.ATTRIBUTE_TRAPPING:
					ColorData paper = paperColor.ColorDataFor( measCond );

					// Trap uses the combined color, both component colors and the paper at the
					// same condition, with Color2's density response.
					target = m_colorCalculator.GetTrap( combined,
														tc.Color1.ColorDataFor( measCond ),
														tc.Color2.ColorDataFor( measCond ),
														paper,
														tc.Color2.DensityResponse );
					break;

				case EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY:
					target = _g7Utility.GetNeutralDensityCMYTarget( tc );
					break;
				case EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY:
					target = _g7Utility.GetNeutralTintDensityTarget( tc );
					break;
				case EAttributeType.ATTRIBUTE_CTV:
					// The CTV target is the first tint percentage itself.
					target = tc.TintPercent1;
					break;

				case EAttributeType.ATTRIBUTE_DELTAE_LAB:
				case EAttributeType.ATTRIBUTE_DELTAE_CMC:
				case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
				case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
				case EAttributeType.ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY:
				case EAttributeType.ATTRIBUTE_VERBAL_COLOR:
				case EAttributeType.ATTRIBUTE_G7_DELTAE_AB:
					break;

				default:
					// Any attribute not listed above throws instead of silently returning 0.0.
					throw new InvalidAttributeTypeException(
						string.Format( "Could not calculate target for attribute [{0}].", attr ) );
			}

			return target;
		}

		private static double GetBTarget( ColorData cd, TargetColor tc )
		{
			// Only gray tints get fixed b values: 50/40/40 or 50/39/39 gives -1.0, 25/19/19 gives
			// -1.5, 75/66/66 or 75/64/64 gives -0.5, and any other gray tint gives 0.0. Other
			// patch types use the combined color's Lab b.
			if( tc.ColorType == EPatchType.GRAYTINT )
			{
				if( Is50_40_40( tc ) )
				{
					return -1.0;
				}

				if( Is25_19_19( tc ) )
				{
					return -1.5;
				}

				if( Is75_66_66( tc ) )
				{
					return -0.5;
				}

				return 0.0;
			}

			return cd.GetLab().b;
		}

		private double GetGrayBalanceDensity( TargetColor tc,
											  ColorData cd,
											  EDensityResponse response )
		{
			// Unlike GetBTarget, this checks the tint triplets without checking the patch type,
			// and the fixed values 0.54, 0.25 and 0.9 do not depend on the density response. Other
			// tints compute the density with the requested response.
			if( Is50_40_40( tc ) )
			{
				return 0.54;
			}
			if( Is25_19_19( tc ) )
			{
				return 0.25;
			}
			if( Is75_66_66( tc ) )
			{
				return 0.9;
			}

			return m_colorCalculator.GetGrayBalanceDensity( cd, ColorData.GetNull(), response );
		}

		private static bool Is75_66_66( TargetColor tc )
		{
			// && binds tighter than ||, so either full triplet matches; for example 75/64/64 is
			// true and 75/66/64 is false.
			return ( tc.TintPercent1 == 75 && tc.TintPercent2 == 66 && tc.TintPercent3 == 66 ||
					 tc.TintPercent1 == 75 && tc.TintPercent2 == 64 && tc.TintPercent3 == 64 );
		}

		private static bool Is25_19_19( TargetColor tc )
		{
			return ( tc.TintPercent1 == 25 && tc.TintPercent2 == 19 && tc.TintPercent3 == 19 );
		}

		private static bool Is50_40_40( TargetColor tc )
		{
			// Accepts 50/40/40 and 50/39/39, comparing the tint percentages exactly with ==.
			return ( tc.TintPercent1 == 50 && tc.TintPercent2 == 40 && tc.TintPercent3 == 40 ||
					 tc.TintPercent1 == 50 && tc.TintPercent2 == 39 && tc.TintPercent3 == 39 );
		}
	}
}
