using System;
using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// A patch as it was measured on a sheet: the expected patch of the colour bar definition, the colour data
	/// read on it, where it was found on the sheet and how wide it was, whether the reading is a dud, and the
	/// zone it was measured in.
	/// </summary>
	public class PatchMeasured
	{
		/// <summary>
		/// Type, number, ink wells and signature are read from the expected patch. Only the
		/// position, width, dud flag, zone and colour data come from the measurement.
		/// </summary>
		private Patch m_patchExpected;
		private ColorData m_cdMeasured;
		private double m_dMeasuredLeftmostStartPos;
		private double m_dMeasuredWidth;
		private bool m_bIsDud;
		private int m_iZoneNumber;
		private bool m_bEnabled;

		/// <summary>
		/// Constructor for PatchMeasured
		/// </summary>
		/// <param name="patchExpected">The expected patch.</param>
		/// <param name="cdMeasured">The measured color data for the patch.</param>
		/// <param name="dXMeasuredLeftmostStartPos">The measured starting position for the patch.</param>
		/// <param name="dMeasuredWidth">The measured width of the patch.</param>
		/// <param name="bIsDud">Indicates if the patch is a dud.</param>
		/// <param name="iZoneNumber">The zone number of the patch.</param>
		public PatchMeasured(Patch patchExpected, ColorData cdMeasured, double dXMeasuredLeftmostStartPos, double dMeasuredWidth,
			bool bIsDud, int iZoneNumber)
		{
			// Every member that describes the expected patch reads through it, so it must not be
			// null. The measured colour data may be null.
			if (patchExpected == null)
			{
				throw new ArgumentNullException("patchExpected");
			}
			m_patchExpected = patchExpected;
			m_cdMeasured = cdMeasured;
			m_dMeasuredLeftmostStartPos = dXMeasuredLeftmostStartPos;
			m_dMeasuredWidth = dMeasuredWidth;
			m_bIsDud = bIsDud;
			m_iZoneNumber = iZoneNumber;
			// Enabled is copied once here. Later changes to the expected patch's Enabled don't
			// reach this patch, and this patch can be switched off on its own.
			m_bEnabled = patchExpected.Enabled;
		}

		/// <summary>
		/// Constructor for PatchMeasured in the zone of the expected patch
		/// </summary>
		public PatchMeasured(Patch patchExpected, ColorData cdMeasured, double dXMeasuredLeftmostStartPos, double dMeasuredWidth, bool bIsDud)
			: this(patchExpected, cdMeasured, dXMeasuredLeftmostStartPos, dMeasuredWidth, bIsDud, patchExpected == null ? -1 : patchExpected.ZoneNumber)
		{
		}

		/// <summary>
		/// Default constructor for those classes that derive from this class
		/// </summary>
		protected PatchMeasured()
		{
		}

		/// <summary>
		/// The colour data measured on the patch
		/// </summary>
		public virtual ColorData MeasuredColorData
		{
			get { return m_cdMeasured; }
		}

		/// <summary>
		/// Does the measured colour data hold reflectances
		/// </summary>
		public virtual bool IsReflsAvailable()
		{
			// Returns false rather than throwing when nothing was measured, because the colour
			// data is allowed to be null.
			return m_cdMeasured != null && m_cdMeasured.IsReflsAvailable();
		}

		/// <summary>
		/// The position on the sheet (mm) where the patch starts on its left
		/// </summary>
		public virtual double MeasuredLeftmostStartPos
		{
			get { return m_dMeasuredLeftmostStartPos; }
		}

		/// <summary>
		/// The width (mm) the patch was measured with
		/// </summary>
		public virtual double MeasuredWidth
		{
			get { return m_dMeasuredWidth; }
		}

		/// <summary>
		/// Is the reading of this patch unusable
		/// </summary>
		public virtual bool IsDud
		{
			get { return m_bIsDud; }
		}

		/// <summary>
		/// The zone (ink key) the patch was measured in
		/// </summary>
		public virtual int ZoneNumber
		{
			get { return m_iZoneNumber; }
		}

		/// <summary>
		/// Is the patch used; turned off when the keys of its inks are off
		/// </summary>
		public virtual bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		/// <summary>
		/// Type of the expected patch
		/// </summary>
		public virtual EPatchType Type
		{
			get { return m_patchExpected.Type; }
		}

		/// <summary>
		/// Number of the expected patch in its colour bar
		/// </summary>
		public virtual int PatchNumber
		{
			get { return m_patchExpected.PatchNumber; }
		}

		/// <summary>
		/// Number of ink wells of the expected patch
		/// </summary>
		public virtual int NumberOfInkWells
		{
			get { return m_patchExpected.NumberOfInkWells; }
		}

		/// <summary>
		/// Gets the ink wells of the expected patch
		/// </summary>
		/// <returns>the ink wells in their order in the patch; null for patches without ink</returns>
		public virtual int[] GetInkwellsForPatch()
		{
			return m_patchExpected.GetInkwellsForPatch();
		}

		/// <summary>
		/// Gets the signature of the expected patch
		/// </summary>
		public virtual TPatchSignature GetTPatchSignature()
		{
			return m_patchExpected.GetTPatchSignature();
		}

		/// <summary>
		/// Copies the measured patch with its own expected patch and colour data
		/// </summary>
		/// <param name="bEnabled">whether the copy is enabled</param>
		public virtual PatchMeasured Clone(bool bEnabled)
		{
			// MemberwiseClone copies the positions, width, dud flag and zone. The two references
			// are replaced below, so the copy shares neither the expected patch nor the colour
			// data with this one.
			PatchMeasured patch = (PatchMeasured)MemberwiseClone();
			patch.m_patchExpected = (Patch)m_patchExpected.Clone();
			// A patch measured without colour data stays without it in the copy.
			patch.m_cdMeasured = m_cdMeasured == null ? null : (ColorData)m_cdMeasured.Clone();
			patch.m_bEnabled = bEnabled;
			return patch;
		}
	}
}
