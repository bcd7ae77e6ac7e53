/*
 * Defines a 60 by 44 scalable button that loads its active, inactive and selected images from this
 * class's resources into the picture boxes it inherits.
 */
using System.Windows.Forms;
using AlraLio.UI.Scalable;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore.Reporting.UI
{
  public class BtnDifference : ScalableButton
  {
    #region Public methods
    public BtnDifference()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      //Call Init() in Constructor so this startup code can make change to the UI object members.
      //Color change and have object attached to Hatch style panel.
      Init();
    }
    #endregion  // Public methods

    #region Protected methods
    /// <summary>
    /// Releases the inherited components container only when disposing is true, then defers to the
    /// base class for everything else.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
          {
              components.Dispose();
          }
      base.Dispose(disposing);
    }
    #endregion  // Protected methods

    #region InitializeComponent
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BtnDifference));
      ((System.ComponentModel.ISupportInitialize)(this.m_pictureboxActive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_pictureboxInactive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_pictureboxSelected)).BeginInit();
      this.SuspendLayout();
      // 
      // m_pictureboxActive
      // 
      this.m_pictureboxActive.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.m_pictureboxActive.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxActive.Image")));
      this.m_pictureboxActive.Size = new System.Drawing.Size(60, 44);
      // 
      // m_pictureboxInactive
      // 
      this.m_pictureboxInactive.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.m_pictureboxInactive.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxInactive.Image")));
      this.m_pictureboxInactive.Size = new System.Drawing.Size(60, 44);
      // 
      // m_pictureboxSelected
      // 
      this.m_pictureboxSelected.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.m_pictureboxSelected.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxSelected.Image")));
      this.m_pictureboxSelected.Size = new System.Drawing.Size(60, 44);
      // 
      // BtnDifference
      // 
      this.Size = new System.Drawing.Size(60, 44);
      ((System.ComponentModel.ISupportInitialize)(this.m_pictureboxActive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_pictureboxInactive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_pictureboxSelected)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion // InitializeComponent
  }
}
