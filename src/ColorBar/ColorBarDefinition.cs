using System;
using System.Collections;

using AlraLio.Utility.Application;
using AlraLio.Utility.Collections;
using AlraLio.Utility.Registry;
using AlraLio.Utility.IniFile;

using AlraLio.UI;
using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Defines the colorbar
	/// The standard width is used because it's in the file and ended up here somehow.
	/// But given the patches have their width now it goes away I think.  
	/// The height though is used cause it's only the original height.  When it's remeasured it should
	/// probably be updated.
	/// </summary>
	[Serializable]
	public class ColorBarDefinition : IManualTrackingPositions, IPatchReInitializer, ICloneable
	{
		/// <summary>
		/// minimum height in millimeters 
		/// </summary>
		public const double MINIMUM_HEIGHT_MM = 2;

		/// <summary>
		/// minimum width in millimeters
		/// </summary>
		protected const double MINIMUM_NORMAL_PATCH_WIDTH_MM = 3;

		/// <summary>
		/// minimum width in millimeters EasyTRAX patches
		/// </summary>
		protected const double MINIMUM_EASYTRAX_PATCH_WIDTH_MM = 3.8;

		/// <summary>
		/// minimum width in millimeters for zone control enhanced patches
		/// </summary>
		public const double MINIMUM_ZONECONTROL_PATCH_WIDTH_MM = 3;

		/// <summary>
		/// minimum width in millimeters for not used patches
		/// </summary>
		public const double MINIMUM_NOT_USED_PATCH_WIDTH_MM = 0.5;

		/// <summary>
		/// minimum width in millimeters that are magic
		/// </summary>
		public const double MINIMUM_MAGIC_PATCH_WIDTH_MM = 0;

		/// <summary>
		/// Container containing the list of every application specific set or get method for each option
		/// </summary>
        protected IApplicationTypeSettings _applicationOptions; 
		
		/// <summary>
		/// This is all of the header information about the patch layout - width/height, tunnel location, intra patch spacing, inter patch spacing
		/// </summary>
		protected TPatchLayoutHeader m_tPatchLayoutHeader;
		
		/// <summary>
		/// the comments stored with the colorbar
		/// for better or worse they really don't identify anything but the name does though
		/// they're used for spots in the UI to say "Standard IT8 Color Bar" or some such thing.
		/// </summary>
		protected string m_strComments;
		
		/// <summary>
		/// the standard patch width
		/// probably doesn't really have any meaning anymore in this class now that the pathces have widths as well
		/// </summary>
		protected double m_dStandardWidth;
		
		/// <summary>
		/// the standard patch height
		/// this is used in a different situation - this is the actual patch height that has been deduced.
		/// </summary>
		protected double m_dHeight;

		/// <summary>
		/// colorbar name
		/// </summary>
		protected string m_strName;
		
		/// <summary>
		/// colorbar ID if this colorbar is part of the database
		/// </summary>
		protected int m_iColorBarID = -1;

		/// <summary>
		/// Class which has a list of the colorbarinfo
		/// </summary>
		protected ColorBarSegment m_Colorbar = new ColorBarSegment();
		
		private double m_X1Position;

		private double m_X2Position;

		private double m_Y1Position;

		private double m_Y2Position;

		/// <summary>
		/// Constructor for ColorBarDefinition
		/// </summary>
		/// <param name="strName">name of the color bar definition</param>
		/// <param name="cbType">the colorbar type</param>
		/// <param name="strComments">comments for the color bar definition</param>
		/// <param name="dHeight">colorbar height</param>
		/// <param name="dStandardWidth">colorbar (standard) width</param>
		/// <param name="cbSegment">the patches of the colorbar</param>
		/// <param name="applicationTypeSettings">complete options container for each option of a given application type</param>
		public ColorBarDefinition(string strName, EColorbarType cbType, string strComments, double dHeight, double dStandardWidth, ColorBarSegment cbSegment, IApplicationTypeSettings applicationTypeSettings)
		{
			// Height and standard width are stored as given, without the minimum checks of the
			// Height and StandardWidth setters. The patches in cbSegment do not go through
			// ValidatePatch.
			m_strName = strName;
            m_tPatchLayoutHeader.OrientationAngle = 0;
			m_tPatchLayoutHeader.ColorbarType = cbType;
			m_strComments = strComments;
			m_dHeight = dHeight;
			m_dStandardWidth = dStandardWidth;
			m_Colorbar = cbSegment;
		    _applicationOptions = applicationTypeSettings;
            m_X1Position = 0;
			m_X2Position = 0;
			m_Y1Position = 0;
			m_Y2Position = 0;
		}

		/// <summary>
		/// Default constructor for ColorBarDefinition
		/// </summary>
		protected ColorBarDefinition()
		{
            // A derived class starts from an empty segment with the minimum width and height.
            // AddPatch validates against whatever _applicationOptions is set at call time, so
            // derived classes such as the test mocks replace it before adding patches.
            m_tPatchLayoutHeader.OrientationAngle = 0;
			m_tPatchLayoutHeader.ColorbarType = EColorbarType.NormalBar;
			m_dStandardWidth = MINIMUM_NORMAL_PATCH_WIDTH_MM;
			m_dHeight = MINIMUM_HEIGHT_MM;
		    _applicationOptions = new TestableApplicationOptions();
		}

		/// <summary>
		/// Is the patch index valid?
		/// </summary>
		/// <param name="iPatchIndex"></param>
		/// <returns></returns>
		private bool IsValidPatchIndex(int iPatchIndex)
		{
			// Only indexes at or past Count are rejected here. GetPatch returns null and
			// ReplacePatchInColorBarWithNewInkwell does nothing on that result.
			return (iPatchIndex < m_Colorbar.Count);
		}

		/// <summary>
		/// this property is used to store the colorbar ID if the colorbar is part of a colorbar database
		/// </summary>
		public int ColorBarID
		{
			get
			{
				return m_iColorBarID;
			}
			set
			{
				m_iColorBarID = value;
			}
		}

		/// <summary>
		/// these properties are supposed to store the given positions
		/// </summary>
		public double X1Position
		{
			get
			{
				return m_X1Position;		
			}
			set
			{
				m_X1Position = value;
			}
		}

		/// <summary>
		/// these properties are supposed to store the given positions
		/// </summary>
		public double X2Position
		{
			get
			{
				return m_X2Position;
			}
			set
			{
				m_X2Position = value;
			}
		}

		/// <summary>
		/// these properties are supposed to store the given positions
		/// </summary>
		public double Y1Position
		{
			get
			{
				return m_Y1Position;
			}
			set
			{
				m_Y1Position = value;
			}
		}

		/// <summary>
		/// these properties are supposed to store the given positions
		/// </summary>
		public double Y2Position
		{
			get
			{
				return m_Y2Position;
			}
			set
			{
				m_Y2Position = value;
			}
		}
		/// <summary>
		/// Do we have a duplicate colorbar?
		/// </summary>
		/// <param name="obj">other</param>
		/// <returns>true/false</returns>
		public override bool Equals(object obj)
		{
			ColorBarDefinition cd = obj as ColorBarDefinition;
			// Two definitions are equal when their segments and bar types are equal. Name,
			// comments, sizes, ID and positions do not take part.
			return (cd != null && cd.ColorBarSegment.Equals(ColorBarSegment) && cd.ColorbarType == ColorbarType);
		}
		/// <summary>
		/// Returns the hash code for yourself
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash uses only patch count and bar type. It agrees with Equals as long as equal
			// segments also have equal PatchCount.
			return 0 ^ ColorBarSegment.PatchCount ^ ColorbarType.GetHashCode();
		}

		/// <summary>
		/// Used by the tpatch support for maximizing the number of measurements per position
		/// </summary>
		/// <returns>Returns a list of pairs that represent a valid tpatch number with tab shape designation</returns>
		public virtual Set GetTPatchSignaturesSet()
		{
			// Duplicate signatures collapse in the Set, so the result can hold fewer entries than
			// the bar has patches. Every element of the segment must be a Patch or the cast
			// throws.
			Set tppSet = new Set();
			IEnumerator enumerator = ColorBarSegment.GetEnumerator();
			while (enumerator.MoveNext()) 
			{
				Patch patch = (Patch)enumerator.Current;
				tppSet.Add(patch.GetTPatchSignature());
			}
			return tppSet;
		}

		/// <summary>
		/// This serves as the comments for the colorbar as established in the colorbar header
		/// </summary>
		public string Comments
		{
			get
			{
				return m_strComments;
			}
			set
			{
				m_strComments = value;
			}
		}

		/// <summary>
		/// This serves as the name of the colorbar
		/// </summary>
		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}

		/// <summary>
		/// This serves as the standard width of the colorbar
		/// </summary>
		public double StandardWidth
		{
			get
			{
				return m_dStandardWidth;
			}
			set
			{
				// The bound is inclusive: 3 mm is accepted, while 2.99 mm throws and leaves the
				// old width in place.
				if(MINIMUM_NORMAL_PATCH_WIDTH_MM > value)
					throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid standard width [{0}] in color bar [{1}]."), value, Name));
				m_dStandardWidth = value;
			}
		}

		/// <summary>
		/// this is the patches height in millimeters - the height is the length of a patch
		/// so it's really patch length.  
		/// </summary>
		public virtual double Height
		{
			get
			{
				return m_dHeight;
			}
			set
			{
				// This follows the StandardWidth rule with the 2 mm minimum. The value is
				// unchanged when it throws.
				if(MINIMUM_HEIGHT_MM > value)
					throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid height [{0}] in color bar [{1}]."), value, Name));

                m_dHeight = value;
			}
		}

		/// <summary>
		/// This property controls the real meat of the colorbar - the lists of patches within the color bar
		/// </summary>
		public virtual ColorBarSegment ColorBarSegment
		{
			get
			{
				return m_Colorbar;
			}
		}

		/// <summary>
		/// Adds a patch to the end of the colorbar
		/// </summary>
		/// <param name="patch">patch to add</param>
		public void AddPatch(Patch patch)
		{
			// Validation runs first, so a rejected patch leaves the bar unchanged. The minimum
			// width depends on the application type at the time of the call.
			ValidatePatch(patch, _applicationOptions.ApplicationType);
			m_Colorbar.Add(patch);
		}

		/// <summary>
		/// Returns te minimum patch width for patches based on application context
		/// </summary>
		/// <param name="applicationType">has the application context</param>
		/// <returns>minimum patch width</returns>
		public static double GetMinimumPatchWidth(EApplicationType applicationType)
		{
			// X3 and ZC share the 3 mm minimum and EasyTRAX needs 3.8 mm. Any other application
			// type throws, which also makes AddPatch and InsertPatch throw for it.
			switch (applicationType)
			{
				case EApplicationType.X3Application:
					return MINIMUM_NORMAL_PATCH_WIDTH_MM;
				case EApplicationType.FD9_EASYTRAX:
					return MINIMUM_EASYTRAX_PATCH_WIDTH_MM;
				case EApplicationType.ZC_ATSIII:
					return MINIMUM_NORMAL_PATCH_WIDTH_MM;
				default:
					throw new ArgumentOutOfRangeException(string.Format("The ApplicationType [{0}] is not recognized by this software", applicationType));
			}
		}
		/// <summary>
		/// Ensure that this patch can be added to this colorbar
		/// </summary>
		/// <param name="patch"></param>
		/// <param name="applicationType">current application context</param>
		/// <returns></returns>
		private void ValidatePatch(Patch patch, EApplicationType applicationType)
		{
			// The height minimum applies to every patch type, NOT_USED included.
			if(MINIMUM_HEIGHT_MM > patch.HeightMM)
				throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid height [{0}] in patch [{1}] in color bar [{2}]."), patch.HeightMM, patch.PatchNumber, Name));
			if(patch.Type != EPatchType.NOT_USED)
			{
				// The 0.0001 mm tolerance lets widths that fall just under the minimum through
				// rounding pass. With the 3.8 mm EasyTRAX minimum, 3.79995 is accepted since
				// 3.79995 + 0.0001 = 3.80005.
				if(GetMinimumPatchWidth(applicationType) > patch.WidthMM + 0.0001)
					throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid width [{0}] in patch [{1}] in color bar [{2}]."), patch.WidthMM, patch.PatchNumber, Name));
			}
			else
			{
				// NOT_USED patches only need 0.5 mm and are compared without tolerance.
				if(MINIMUM_NOT_USED_PATCH_WIDTH_MM > patch.WidthMM)
					throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid width [{0}] in patch [{1}] in color bar [{2}]."), patch.WidthMM, patch.PatchNumber, Name));
			}			

		}
		/// <summary>
		/// Removes a patch from the colorbar
		/// </summary>
		/// <param name="patch"></param>
		public virtual void RemovePatch(Patch patch)
		{
			m_Colorbar.Remove(patch);
		}

		/// <summary>
		/// Inserts a patch at the given index
		/// </summary>
		/// <param name="index">index to replace</param>
		/// <param name="patch">patch to insert</param>
		public void InsertPatch(int index, Patch patch)
		{
			// The patch is validated before insertion, as in AddPatch, so a rejected patch leaves
			// the bar unchanged.
			ValidatePatch(patch, _applicationOptions.ApplicationType);
			
			m_Colorbar.Insert(index, patch);
		}

		/// <summary>
		/// Gets the actual patch referenced by the index 
		/// </summary>
		/// <param name="iPatchIndex"> index in the colorbar</param>
		/// <returns></returns>
		public virtual Patch GetPatch(int iPatchIndex)
		{
			ArrayList aPatches = m_Colorbar.Patches;
			if (!IsValidPatchIndex(iPatchIndex))
				return null;

			return (Patch) aPatches[iPatchIndex];
		}

		/// <summary>
		/// Replace a patch in colorbar with the new inkwell
		/// </summary>
		/// <param name="iPatchIndex"> index in the colorbar</param>
		/// <param name="iInkWellIndexOfPatch"> inkwell id of the patch</param>
		/// <param name="iNewInkwell"> new inkwell id</param>
		public void ReplacePatchInColorBarWithNewInkwell(int iPatchIndex, int iInkWellIndexOfPatch, int iNewInkwell)
		{
			ArrayList aPatches = m_Colorbar.Patches;
			// An index past the end is ignored without error.
			if(IsValidPatchIndex(iPatchIndex))
			{
				((Patch) aPatches[iPatchIndex]).ReplaceInkWell(iInkWellIndexOfPatch,iNewInkwell);
			}

		}
		/// <summary>
		/// Gets the ink wells that make up the patch given by the patch index
		/// </summary>
		/// <param name="iPatchIndex">the index of the patch</param>
		/// <returns>Returns the ink well indexes</returns>
		public int[] GetInkWellIndexes(int iPatchIndex)
		{
			// Null means either that no patch exists at that index or that the patch has no
			// inkwells.
			Patch patch = GetPatch(iPatchIndex);
			if(patch != null)
			{
				return patch.GetInkwellsForPatch();
			}
			return null;
		}

		/// <summary>
		/// Go through all of the patches and reset the zone so that 
		/// the normal zone numbering takes place
		/// </summary>
		public void ResetPatchZones()
		{
			// GetFirstUsedZone treats -1 as unassigned.
			IEnumerator patchEnum = m_Colorbar.Patches.GetEnumerator();
			while(patchEnum.MoveNext())
			{
				((Patch) patchEnum.Current).ZoneNumber = -1;
			}
		}
		/// <summary>
		/// Returns the number of patches in the color bar.
		/// </summary>
		public int PatchCount
		{
			get
			{
				return m_Colorbar.Count;
			}
		}
		
		/// <summary>
		/// The orientation angle of the colorbar, stored in the patch layout header
		/// </summary>
		public uint OrientationAngle
		{
			get
			{
				return m_tPatchLayoutHeader.OrientationAngle;
			}
			set
			{
                // The angle could be 90,180,270 too.
                m_tPatchLayoutHeader.OrientationAngle = value;
			}
		}
		/// <summary>
		/// The type - this is set in the constructor - nothing will change it (without reinventing the colorbar)
		/// </summary>
		public EColorbarType ColorbarType
		{
			get
			{
				return m_tPatchLayoutHeader.ColorbarType;
			}
		}
		
		/// <summary>
		/// This property returns the first used zone used by any patch in the colorbar
		/// </summary>
		public int GetFirstUsedZone()
		{
			// 10000 stands for nothing found, and -1 zones are skipped. Zones {-1, 5, 3} give 3,
			// while an empty bar or all -1 gives 1. A zone of 10000 or more is never returned.
			int firstZone = 10000;
			for(int nIndex = 0; nIndex < m_Colorbar.Count; nIndex++)
			{
				if(((Patch)m_Colorbar.Patches[nIndex]).ZoneNumber < firstZone && 
					((Patch)m_Colorbar.Patches[nIndex]).ZoneNumber != -1)
				{
					firstZone = ((Patch)m_Colorbar.Patches[nIndex]).ZoneNumber;
				}
			}
			if(firstZone == 10000)
				return 1;
			return firstZone;
		}

		/// <summary>
		/// This property returns the last used zone used by any patch in the colorbar
		/// </summary>
		public int GetLastUsedZone()
		{
			// This starts at 1, so the result is never below 1. Zones {-1, 4, 7} give 7, and an
			// empty bar or all -1 gives 1.
			int lastZone = 1;

			for(int nIndex = 0; nIndex < m_Colorbar.Count; nIndex++)
			{
				if(((Patch)m_Colorbar.Patches[nIndex]).ZoneNumber > lastZone)
				{
					lastZone = ((Patch)m_Colorbar.Patches[nIndex]).ZoneNumber;
				}
			}
			return lastZone;
		}
		/// <summary>
		/// Will reverse the color bar patches.
		/// </summary>
		public virtual void ReversePatches()
		{
			m_Colorbar.Reverse( );
		}
		/// <summary>
		/// Do we have any paper?
		/// </summary>
		/// <returns></returns>
		public virtual bool IsPaperPatchPresent()
		{
			return ColorBarSegment.IsPaperPatchPresent();
		}

		/// <summary>
		/// Removes a break patch next to the end of the colorbar, if present.
		/// </summary>
		/// <returns></returns>
		public virtual bool  IsLastPatchBreak()
		{
			// This checks the second-to-last patch (PatchCount-2), not the last, and removes it
			// when it is a BREAK. A true result means the bar has shrunk by one.
			if (PatchCount < 2) 
			{
				return false;
			}
			Patch lastPatch = GetPatch(PatchCount-2);
			if (lastPatch == null  )
			{
				return false;
			}
			if ( lastPatch.Type == EPatchType.BREAK )
			{
				RemovePatch(lastPatch);
				return true;
			}
			return false;
		}
		/// <summary>
		/// remove any break patch at beginning as well.
		/// </summary>
		/// <returns></returns>
		public virtual bool  IsFirstPatchBreak()
		{
			// This removes the first patch when it is a BREAK. A true result means the bar has one
			// patch fewer.
			if (PatchCount < 1) 
			{
				return false;
			}
			Patch lastPatch = GetPatch(0);
			if (lastPatch == null  )
			{
				return false;
			}
			if ( lastPatch.Type == EPatchType.BREAK )
			{
				RemovePatch(lastPatch);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true if the colorbar has solid patch
		/// </summary>
		/// <returns></returns>
		public virtual bool IsSolidPatchPresent()
		{
			return ColorBarSegment.IsSolidPatchPresent();
		}

		/// <summary>
		/// Cloning operation that also copies the patch list.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// MemberwiseClone alone would share the segment. Cloning it keeps Add, Insert, Remove
			// and Reverse on the copy from touching the original. _applicationOptions is still
			// shared.
			ColorBarDefinition clone = (ColorBarDefinition)MemberwiseClone();
			clone.m_Colorbar = (ColorBarSegment)m_Colorbar.Clone();
			return clone;
		}


	}
}
