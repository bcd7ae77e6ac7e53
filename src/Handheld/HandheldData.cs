/*
 * Holds one handheld reading: the reflectance array, optional densities, the calibration space and
 * the colorimetric and densitometric conditions, all set once by a constructor. Instances compare
 * and hash by value, so readings with the same content can be matched in collections.
 */
using System;
using System.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace Handheld
{
	/// <summary>
	/// The data of one handheld measurement: the reflectances, the calibration space they are in and the
	/// colorimetric and densitometric measurement conditions they were measured with.
	/// </summary>
	public class HandheldData
	{
		private readonly double[] _reflectances;
		private readonly DENSITYSTRUCT? _density;
		private readonly ECalSpaceType _calSpaceType;
		private readonly DeviceMeasurementCondition _colorimetricMeasurementCondition;
		private readonly DeviceMeasurementCondition _densitometricMeasurementCondition;

		public HandheldData(double[] reflectances, ECalSpaceType calSpaceType,
			DeviceMeasurementCondition colorimetricMeasurementCondition,
			DeviceMeasurementCondition densitometricMeasurementCondition)
		{
			_reflectances = reflectances;
			_calSpaceType = calSpaceType;
			_colorimetricMeasurementCondition = colorimetricMeasurementCondition;
			_densitometricMeasurementCondition = densitometricMeasurementCondition;
		}

		/// <summary>
		/// Measurement of an instrument that also reports the densities it measured.
		/// </summary>
		public HandheldData(double[] reflectances, DENSITYSTRUCT density, ECalSpaceType calSpaceType,
			DeviceMeasurementCondition colorimetricMeasurementCondition,
			DeviceMeasurementCondition densitometricMeasurementCondition)
			: this(reflectances, calSpaceType, colorimetricMeasurementCondition, densitometricMeasurementCondition)
		{
			_density = density;
		}

		/// <summary>
		/// The measured reflectances.
		/// </summary>
		public double[] GetReflectanceArray()
		{
			return _reflectances;
		}

		public ECalSpaceType CalSpaceType
		{
			get { return _calSpaceType; }
		}

		public DeviceMeasurementCondition ColorimetricMeasurementCondition
		{
			get { return _colorimetricMeasurementCondition; }
		}

		public DeviceMeasurementCondition DensitometricMeasurementCondition
		{
			get { return _densitometricMeasurementCondition; }
		}

		/// <summary>
		/// A reading matches another HandheldData when its reflectances are equal element by
		/// element (or both null) and its densities, calibration space and both conditions are
		/// equal; a null or foreign object never matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			HandheldData other = obj as HandheldData;
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			bool bSameRefls = _reflectances == null
				? other._reflectances == null
				: other._reflectances != null && _reflectances.SequenceEqual(other._reflectances);
			return bSameRefls
				&& Equals(_density, other._density)
				&& _calSpaceType == other._calSpaceType
				&& _colorimetricMeasurementCondition == other._colorimetricMeasurementCondition
				&& _densitometricMeasurementCondition == other._densitometricMeasurementCondition;
		}

		/// <summary>
		/// Combines the three enum values and then each reflectance with the factor 31. For
		/// example, values 1, 2 and 3 give (1*31+2)*31+3 = 1026 before any reflectances. Densities
		/// are left out, which keeps the hash consistent with Equals, because readings that are
		/// equal also have equal enums and reflectances.
		/// </summary>
		public override int GetHashCode()
		{
			int iHash = (int)_calSpaceType;
			iHash = iHash * 31 + (int)_colorimetricMeasurementCondition;
			iHash = iHash * 31 + (int)_densitometricMeasurementCondition;
			if (_reflectances != null)
			{
				foreach (double dRefl in _reflectances)
				{
					iHash = iHash * 31 + dRefl.GetHashCode();
				}
			}
			return iHash;
		}
	}
}
