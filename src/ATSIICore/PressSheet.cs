using System;

namespace ATSIICore
{
    /// <summary>
    /// Class holds details of press sheet <br></br>
    /// -Alignment of the sheet within the sheetlay <br></br>   
    /// -Width of the sheet <br></br>
    /// If sheet is centered there is no need for offset, but if the sheet is left or right an offset is stored. <br></br>
    /// If offset is not available the user can manually enter an offset if needed.  
    /// </summary>
    [Serializable]
    public class PressSheet : IPressSheetAlignment
    {
        #region Public Constants

        /// <summary>
        /// Indicates sheet width is not set
        /// </summary>
		public const double SHEET_LENGTH_NOT_SET = -1;

        #endregion

        #region Protected Fields
        /// <summary>
        /// Sheet alignment 
        /// </summary>
        protected ESheetAlignment m_eSheetLay;

        /// <summary>
        /// Sheet width 
        /// </summary>
        protected double m_dSheetWidth = SHEET_LENGTH_NOT_SET; 

        /// <summary>
        /// Sheet offset amount in mm.  Represents the offset of the
        /// calculated alignment from the native alignment. 
        /// </summary>
        protected double m_dAlignmentOffsetMM;

        #endregion
        #region Constructors

        /// <summary>
        /// Default PressSheet constructor 
        /// </summary>
        public PressSheet()
        {
            m_eSheetLay = ESheetAlignment.ESheetLay_LEFT;
            // Replaces the SHEET_LENGTH_NOT_SET initializer, so a default-constructed sheet
            // reports 380 mm, not -1.
            m_dSheetWidth = 380.0;
            m_dAlignmentOffsetMM = 0.0;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="eSheetLay">Alignment within the page</param>
        /// <param name="dSheetWidth">Width of the sheet</param>
        /// <param name="dAlignmentOffsetMM">Alignment Offset (mm)</param>
        public PressSheet( ESheetAlignment eSheetLay, double dSheetWidth, double dAlignmentOffsetMM)
        {
            m_eSheetLay = eSheetLay;
            // Values are stored as given, without the centering rule. A CENTER sheet built here
            // keeps whatever offset was passed.
            m_dSheetWidth = dSheetWidth;
            m_dAlignmentOffsetMM = dAlignmentOffsetMM;
        }

        #endregion  // Constructors

        #region Public Methods

        #region Mutators

        /// <summary>
        /// Sets the alignment/offset of the press sheet
        /// </summary>
        /// <param name="eSheetLay">Alignment of sheet lay</param>
		/// <param name="dOffsetMM">Calculated sheet offset</param>
		public virtual void SetPressSheetAlignment( ESheetAlignment eSheetLay, double dOffsetMM)
        {
            // The lay must be stored before IsCentered runs, because IsCentered reads m_eSheetLay.
            // If the order were swapped, the offset rule would test the previous alignment. For
            // example, CENTER with 12.5 stores 0.0, and LEFT with 12.5 stores 12.5.
            SetSheetLay( eSheetLay);

            // If centered, no offset needed, otherwise set it
            if( !IsCentered())
                SetAlignmentOffsetMM( dOffsetMM);
            else
                SetAlignmentOffsetMM( 0.0d);
        }
        #endregion  // Mutators

        #region Accessors
    
        /// <summary>
		/// Gets the native sheet offset from the sheetlay window
        /// </summary>
        /// <returns>Native offset in mm</returns>
        public virtual double GetAlignmentOffsetMM()
        {
            return m_dAlignmentOffsetMM;
        }
    
  
        /// <summary>
        /// Gets the press sheet alignment
        /// </summary>
        /// <returns>Sheet alignment</returns>
		public virtual ESheetAlignment GetPressSheetAlignment()
        {
            return m_eSheetLay;
        }

        /// <summary>
        /// Gets the press sheet width in mm
        /// </summary>
        /// <returns>Sheet width in mm</returns>
        public virtual double GetSheetWidth()
        {
            return m_dSheetWidth;
        }

        /// <summary>
        /// Sets the press sheet width in mm
        /// </summary>
        /// <param name="dSheetWidth">Sheet width in mm</param>
        public void SetSheetWidth(double dSheetWidth)
        {
            // No range check is made here, so SHEET_LENGTH_NOT_SET (-1) can be stored to mark the
            // width as unknown.
            m_dSheetWidth = dSheetWidth;
        }

        #endregion // Public Accessors 

        #endregion // Public Methods

        #region Protected Methods

        #region Mutators

        /// <summary>
		/// Sets the native sheet offset from the sheetlay window
        /// </summary>
        /// <param name="dAlignmentOffsetMM">Native offset in mm</param>
		protected void SetAlignmentOffsetMM( double dAlignmentOffsetMM)
        {
             // This setter skips the centering rule, so a subclass calling it directly can give a
             // centered sheet a non-zero offset.
             m_dAlignmentOffsetMM =  dAlignmentOffsetMM;
        }
    
        /// <summary>
        ///  Sets the press sheet alignment 
        /// </summary>
        /// <param name="eSheetLay">Sheet alignment</param>
		protected void SetSheetLay( ESheetAlignment eSheetLay)
        {
             m_eSheetLay =  eSheetLay;
        }
    
        #endregion

        #region Accessors

        /// <summary>
        /// Call to determine if sheet is centered
        /// </summary>
        /// <returns>True if sheet is centered</returns>
        protected bool IsCentered()
        {
			// Only CENTER counts as centered. LEFT and every other alignment keep their offset.
			return ( m_eSheetLay == ESheetAlignment.ESheetLay_CENTER);
        }
    
        #endregion // Accessors

        #endregion // Protected Methods
    }
}
