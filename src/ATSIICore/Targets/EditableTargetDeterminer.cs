/*
 * Decides which attribute types may be edited for a given standard type, separately for targets,
 * action tolerances and control tolerances, and whether an update scan is allowed. Each list
 * method starts from a fresh list of attribute types built by GetAllAttributeTypes. For ISO
 * targets and ISO control tolerances it then removes a fixed set, while NONE and G7 keep the whole
 * list. Any standard type other than NONE, G7 and ISO makes the list methods throw, but
 * IsUpdateScanAllowed just returns false for it.
 */
using System;
using System.Collections.Generic;

namespace ATSIICore.Targets
{
	public class EditableTargetDeterminer : IEditableTargetDeterminer
	{
		private readonly bool _bForEditors;

		public EditableTargetDeterminer( bool bForEditors )
		{
			_bForEditors = bForEditors;
		}

		/// <summary>
		/// Casts the integers 0 through 27 to EAttributeType, so the result holds exactly those 28
		/// values in ascending order, and no enum member outside that range ever appears. A new
		/// list is built on every call, which is why callers can remove entries from it without
		/// affecting later calls.
		/// </summary>
		private static List<EAttributeType> GetAllAttributeTypes()
		{
			List<EAttributeType> allAttributeTypes = new List<EAttributeType>();
			const int iNumberAttributeTypes = 28;
			for( int i = 0; i < iNumberAttributeTypes; i++ )
			{
				allAttributeTypes.Add( (EAttributeType)i );
			}
			return allAttributeTypes;
		}

		public virtual List<EAttributeType> GetEditableTargets(EStandardType standardType)
		{
			switch( standardType )
			{
				case EStandardType.ISO:
					List<EAttributeType> editableTargetsISO = GetAllAttributeTypes();
					// List.Remove deletes the first matching entry and returns false if there is
					// none. Each value occurs once in the list, so one call per type is enough,
					// and the remaining entries keep their ascending order.
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_L );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_A );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_B );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_CIE2000 );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_CIE94 );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_CMC );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_LAB );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_DOT_GAIN );
					// ATTRIBUTE_CTV is removed for ISO targets but stays in the ISO control
					// tolerance list. That is the only difference between the two removal sets.
					editableTargetsISO.Remove(EAttributeType.ATTRIBUTE_CTV);
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_BRIGHTNESS );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_G7_DELTAE_AB );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1 );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2 );
					editableTargetsISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3 );
					return editableTargetsISO;
				case EStandardType.NONE:
				case EStandardType.G7:
					return GetAllAttributeTypes();
				default:
					// Any value outside the three handled standard types ends here, so callers
					// must catch ApplicationException or pass only NONE, G7 or ISO.
					throw new ApplicationException( "The standard type " + standardType + " is not supported by this method" );
			}
		}

		public List<EAttributeType> GetEditableActionTolerances(EStandardType standardType )
		{
			switch( standardType )
			{
				case EStandardType.NONE:
				case EStandardType.G7:
				case EStandardType.ISO:
					// For action tolerances, every supported standard gets the full list, ISO
					// included, so nothing is removed here.
					return GetAllAttributeTypes();
				default:
					throw new ApplicationException( "The standard type " + standardType + " is not supported by this method" );
			}
		}

		public List<EAttributeType> GetEditableControlTolerances(EStandardType standardType)
		{
			switch( standardType )
			{
				case EStandardType.ISO:
					List<EAttributeType> editableControlTolerancesISO = GetAllAttributeTypes();
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_L );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_A );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_B );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_CIE2000 );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_CIE94 );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_CMC );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_DELTAE_LAB );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_DOT_GAIN );
					// This is the same removal sequence as for ISO targets, minus the
					// ATTRIBUTE_CTV line, so that attribute remains editable as an ISO control
					// tolerance.
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_BRIGHTNESS );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_G7_DELTAE_AB );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1 );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2 );
					editableControlTolerancesISO.Remove( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3 );
					return editableControlTolerancesISO;
				case EStandardType.NONE:
				case EStandardType.G7:
					return GetAllAttributeTypes();
				default:
					throw new ApplicationException( "The standard type " + standardType + " is not supported by this method" );
			}
		}

		public bool IsUpdateScanAllowed(EStandardType standardType )
		{
			// Unlike the list methods, this does not throw for an unsupported standard type. It
			// returns false for that type, just as it does for ISO.
			return standardType == EStandardType.G7 || standardType == EStandardType.NONE;
		}
	}
}
