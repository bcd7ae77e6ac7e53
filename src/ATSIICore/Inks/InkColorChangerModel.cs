using System;

using AlraLio.ColorEnumerations;
using AlraLio.Localization;

using AlraLio.Utility.Application;

namespace ATSIICore.Inks
{
	/// <summary>
	/// This class models an Ink Color Changer component, it can be used to create an
	/// ink color changer view.
	/// </summary>
	public class InkColorChangerModel
	{
        /// <summary>
        /// Needs the ink wells and the three color settings. inkWells may not be null. The
        /// selection starts at -1 (none) and the well count at 16.
        /// </summary>
        public InkColorChangerModel(InkWellsInterface inkWells, EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
		{
            if (inkWells == null)
			{
                throw new ArgumentNullException("inkWells");
			}
            m_inkWells = inkWells;
			// -1 means no well is selected. IncrementSelectedInkWell throws until SelectedInkWell
			// is set to something else.
			m_iSelectedInkWellIndex = -1;
			m_eDensityStatus = densityStatus;
            m_applicationType = applicationType;
			m_eIllumObs = illumObs;

			// Default ink well size.
			InkWellSize = 16;
		}

		/// <summary>
		/// Protected default Ctor used by SSXML NCBSerialization. Do not change.
		/// </summary>
		protected InkColorChangerModel()
		{}

		/// <summary>
		/// Gets an Ink at index iInkIndex in the ink wells.
		/// </summary>
		/// <param name="index">The ink index in the ink wells.</param>
		/// <returns>The desired Ink</returns>
		public virtual Ink GetInk( int index ) 
		{
            return m_inkWells.GetInk(index);
		}

		/// <summary>
		/// Sets an Ink at index index in the ink wells.
		/// </summary>
		/// <param name="index">The ink index in the ink wells.</param>
		/// <param name="ink">The ink to set.</param>
		public virtual void SetInk( int index, Ink ink )
		{
            if (ink == null)
			{
                throw new ArgumentNullException("ink");
			}
            // FillInk reports a bad index by returning false. That is turned into an exception so
            // a failed fill is never silent.
            if (!m_inkWells.FillInk(ink, index))
			{
                throw new ArgumentException(String.Format("Index [{0}] is bad", index));
			};			
		}

		/// <summary>
		/// Resets an Ink at index index in the ink wells.
		/// </summary>
		/// <param name="index">The ink index in the ink wells.</param>
		/// <remarks>If the ink illumination has changed and the user has recalculated the colorants, convert all of the inks to reflectance before trying to reset one or more ink wells.</remarks>
		public virtual void RemoveInk( int index )
		{
            // Like SetInk, a false result from the wells becomes an ArgumentException.
            if (!m_inkWells.RemoveInk(index))
			{
                throw new ArgumentException(String.Format("Index [{0}] is bad", index));
			}
		}

		/// <summary>
		/// The ink well size. The default ink well size is 16.
		/// </summary>		
		public virtual int InkWellSize
		{
            get { return m_iInkWellSize; }
            // No range check, and the selected index is not adjusted. Only the wrap point in
            // IncrementSelectedInkWell follows this value.
            set { m_iInkWellSize = value; }
		}

        /// <summary>
        /// Increment the selected ink well index.
        /// </summary>
        /// <returns>The new selected ink well index.</returns>
        public virtual int IncrementSelectedInkWell()
        {
            // Incrementing needs a starting point, so a missing selection is an error rather than
            // a jump to well 1.
            if (!IsInkWellSelected)
            {
                throw new ApplicationException("No ink well is selected");
            }

            // possibly increment the selected well.	
            if (m_iSelectedInkWellIndex != InkWellSize)
            {
                m_iSelectedInkWellIndex++;
            }
            else
            {
                m_iSelectedInkWellIndex = 1;
            }

            return m_iSelectedInkWellIndex;
        }

		/// <summary>
        /// Gets whether an InkWell is selected.
        /// </summary>
        public bool IsInkWellSelected
        {
            get { return m_iSelectedInkWellIndex != -1; }
        }

		/// <summary>
		/// Gets or sets selected inkwell by index.
		/// </summary>
		public virtual int SelectedInkWell 
		{
            get { return m_iSelectedInkWellIndex; }
            // Any value is stored as given. Setting -1 clears the selection.
            set { m_iSelectedInkWellIndex = value; }
		}

		/// <summary>
		/// Gets the EIllumOBS setting.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", MessageId = "ATSIICore.Inks")]
		public virtual EIllumObs EIllumOBS 
		{
            get { return m_eIllumObs; }
        }

		/// <summary>
		/// Gets the EDensityStatus setting.
		/// </summary>
		public virtual EDensityStatus EDensityStatus 
		{
            get { return m_eDensityStatus; }
        }

        /// <summary>
        /// Gets the application type.
        /// </summary>
        public EApplicationType ApplicationType
        {
            get { return m_applicationType; }
        }

        /// <summary>
		/// Hold the ink wells.
		/// </summary>
		private readonly InkWellsInterface m_inkWells;

	    /// <summary>
		/// The selected ink well index, -1 means invalid.
		/// </summary>
		private int m_iSelectedInkWellIndex;

		/// <summary>
		/// The current size of the ink well array.
		/// </summary>
		private int m_iInkWellSize;

		/// <summary>
		/// The type of illumination and observer angle being used.
		/// </summary>
		private readonly EIllumObs m_eIllumObs;

		/// <summary>
		/// The type of (Status) density being used.
		/// </summary>
		private readonly EDensityStatus m_eDensityStatus;

        /// <summary>
        /// The application type
        /// </summary>
        private readonly EApplicationType m_applicationType; 
	}
}
