using System;
using System.Collections;

namespace ColorBar
{
	/// <summary>
	/// Use this class to define the multi patches of Solid Bars
	/// </summary>
    public class ColorBarSegmentSolidBar : ColorBarSegment
	{
		/// <summary>
		/// This method defines the multi patches for this class.  It also
		/// updates the zone number, patch number, and width of the patches.
		/// </summary>
		/// <param name="numberZones">The number of zones for the color
		/// bar definition.</param>
		/// <param name="zoneWidth">The width of each zone.</param>
		public void GeneratePatchDefinitionForEveryZone(int numberZones, double zoneWidth)
		{
			// Start with the sample patch definition that was already passed in
			ThePatchDefinition.ZoneNumber = 1;
			ThePatchDefinition.WidthMM = zoneWidth;
			ThePatchDefinition.PatchNumber = 1;

			// Clones are inserted at index 1, 2, and so on, so the sample stays at index 0 and
			// every clone copies it. For example, numberZones of 3 gives zone and patch numbers 1,
			// 2, 3 at indices 0 to 2, ahead of any patches already after the sample. With
			// numberZones of 1 or less, only the sample is updated.
			for (int index = 2; index <= numberZones; index++)
			{
				// make a clone and change the zone number
				Patch newPatch = (Patch)ThePatchDefinition.Clone();
				newPatch.ZoneNumber = index;
				newPatch.PatchNumber = index;
				newPatch.WidthMM = zoneWidth;

				// insert it into the array. 
				this.m_Patches.Insert(index - 1, newPatch);
			}
		}

		/// <summary>
		/// Gets the solid patch type
		/// </summary>
		/// <value>
		/// The solid patch type
		/// </value>
		public virtual EPatchType PatchType
		{
			get
			{
				return ThePatchDefinition.Type;
			}
		}

		/// <summary>
		/// Gets the ink wells for the solid patch
		/// </summary>
		/// <value>
		/// The ink wells for the solid patch
		/// </value>
		public virtual int[] InkIndices
		{
			get
			{
				return ThePatchDefinition.GetInkwellsForPatch();
			}
		}
		
		/// <summary>
		/// Gets the tint percentages for the Solid patch
		/// </summary>
		/// <value>
		/// The tint percentages for the solid patch
		/// </value>
		public virtual int[] InkTintPercentages
		{
			get
			{
				return ThePatchDefinition.GetTintsForPatch();
			}
		}

		/// <summary>
		/// Gets the number of inkwells for the Solid patch
		/// </summary>
		/// <value>
		/// The number of inkwells for the Solid patch
		/// </value>
		public virtual int NumberOfInkWells
		{
			get
			{
				return ThePatchDefinition.NumberOfInkWells;
			}
		}

        private Patch ThePatchDefinition
		{
			get
			{
				// Index 0 holds the sample patch. An empty list throws, and a non-Patch entry
				// yields null.
				if (this.m_Patches.Count < 1)
				{
					throw new ApplicationException("Solid Colorbar Segment does not contain any patches.");
				}
				return this.m_Patches[0] as Patch;
			}
		}

        public override ArrayList Patches
		{
			get 
			{ 
				return m_Patches; 
			}
			set 
			{ 
				m_Patches = value; 
			}
		}

		/// <summary>
		/// This method adds a list of patches to this segment.
		/// </summary>
		/// <param name="cbSegment">The list of patches to be added to
		/// this segment.</param>
        public override void AddRange(ColorBarSegment cbSegment)
		{
			// Appends after the existing patches, so the sample at index 0 is unchanged.
			this.m_Patches.AddRange(cbSegment.Patches);
		}

		/// <summary>
		/// This method adds a patch at the specified index.
		/// </summary>
		/// <param name="index">The index where the patch should be inserted.</param>
		/// <param name="patch">The patch to be inserted.</param>
        public override void Insert(int index, Patch patch)
		{
			// A solid segment holds one sample patch, so Insert and Add replace the contents and
			// the index is not used.
			m_Patches.Clear();
			m_Patches.Add(patch);
		}

		/// <summary>
		/// This method removes a patch.
		/// </summary>
		/// <param name="patch">The patch to remove.</param>
        public override void Remove(Patch patch)
		{
			// Clears the segment whatever patch is passed.
			m_Patches.Clear();
		}

		/// <summary>
		/// This method adds a patch.
		/// </summary>
		/// <param name="patch">The patch to add.</param>
		public override void Add(Patch patch)
		{
			m_Patches.Clear();
			m_Patches.Add(patch);
		}
    }
}
