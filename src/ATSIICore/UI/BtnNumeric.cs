/*
 * Builds a numeric button by loading its active, inactive and selected images from resources, then
 * calling Init.
 */
using System.ComponentModel;

namespace ATSIICore.UI
{
    /// <summary>
    /// A button class for editable numerics
    /// </summary>
    public class BtnNumeric : AlraLio.UI.Scalable.Control.BtnNumericEditable
    {
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BtnNumeric));
            ((ISupportInitialize)(m_pictureboxActive)).BeginInit();
            ((ISupportInitialize)(m_pictureboxInactive)).BeginInit();
            ((ISupportInitialize)(m_pictureboxSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pictureboxActive
            // 
            m_pictureboxActive.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxActive.Image")));
            // 
            // m_pictureboxInactive
            // 
            m_pictureboxInactive.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxInactive.Image")));
            // 
            // m_pictureboxSelected
            // 
            m_pictureboxSelected.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxSelected.Image")));
            ((ISupportInitialize)(m_pictureboxActive)).EndInit();
            ((ISupportInitialize)(m_pictureboxInactive)).EndInit();
            ((ISupportInitialize)(m_pictureboxSelected)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The constructor
        /// </summary>
        public BtnNumeric()
        {
            InitializeComponent();
            Init();
        }
    }
}
