using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;

namespace ATSIICore
{
	/// <summary>
	/// Adds only a black foreground to the base button.
	/// </summary>
	public class BtnNumericStartingZone : BtnNumericEditableStartingZone
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public BtnNumericStartingZone()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose. The base always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ForeColor = Color.Black;
		}
		#endregion
	}
}
