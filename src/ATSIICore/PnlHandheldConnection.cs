/*
 * Panel letting the user choose between a USB and a Bluetooth handheld connection and pick a
 * Bluetooth device from a list. Designer code builds and wires the controls. The constructor then
 * localizes the list title and overrides sizes and positions with fixed values. Clicks on either
 * radio button and selections in the list are forwarded as parameterless events. The owner reacts
 * and pushes state back through the setters, most of which apply their changes via
 * ExecuteOnCreateThread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlraLio.Utility;

namespace ATSIICore
{
	public class PnlHandheldConnectionUsbBlueTooth : AlraLio.UI.Scalable.Control.ScalablePanel
	{
		#region Members
		
		private System.ComponentModel.IContainer components;

		private AlraLio.UI.Scalable.Control.ScalableLabel m_lblConnectThroughUSB; 
		private AlraLio.UI.Scalable.Control.ScalableLabel m_lblConnectThroughBluetooth; 

		private AlraLio.UI.Scalable.Control.BtnRadio m_btnConnectionUSB; 
		private AlraLio.UI.Scalable.Control.BtnRadio m_btnConnectionBluetooth; 

		private AlraLio.UI.Scalable.Control.CtrlScalableListBox m_lstbxBluetoothDevices;


		#endregion Members


		#region Events

		public event GenericEventHandler ConnectThroughBluetooth;
		public event GenericEventHandler ConnectThroughUSB;
		public event GenericEventHandler BluetoothDeviceSelected;

		#endregion Events

		#region Construction/m_Destruction

		/// <summary>
		/// Order matters: InitializeComponent creates the controls the next two steps touch, and
		/// the localized title replaces the literal set in designer code.
		/// </summary>
		public PnlHandheldConnectionUsbBlueTooth()
		{
			InitializeComponent();

			m_lstbxBluetoothDevices.ListBoxTitle = ResourceBundleATSIICore.GetResourceBundle().GetString(@"Available Bluetooth Devices:");

			this.ForceHardcodedLayout();
		}


		
		/// <summary>
		/// Fixed pixel layout applied after resources, so it wins over any size or location those
		/// set; the list box becomes 450 by 3 * 112 = 336 pixels and shows 4 items at a time.
		/// </summary>
		public void ForceHardcodedLayout()
		{
			this.Size = new System.Drawing.Size(726, 613);

			m_btnConnectionUSB.Size = new System.Drawing.Size(64, 64);
			m_btnConnectionUSB.Location = new System.Drawing.Point(16, 36);

			
			m_btnConnectionBluetooth.Size = new System.Drawing.Size(64, 64);
			m_btnConnectionBluetooth.Location = new System.Drawing.Point(16, 156);


			
			m_lblConnectThroughUSB.Size = new System.Drawing.Size(488, 50);
			m_lblConnectThroughUSB.Location = new System.Drawing.Point(88, 36);


			
			m_lblConnectThroughBluetooth.Size = new System.Drawing.Size(488, 50);
			m_lblConnectThroughBluetooth.Location = new System.Drawing.Point(88, 156);
			

   

			m_lstbxBluetoothDevices.VisibleItems = 4;
			m_lstbxBluetoothDevices.Size = new System.Drawing.Size(450, 3 * 112);
			m_lstbxBluetoothDevices.Location = new System.Drawing.Point(156, 248);
			m_lstbxBluetoothDevices.ForeceListBoxLayout(new System.Drawing.Size(352, 312),
														new System.Drawing.Point(18,24),
														new System.Drawing.Point(375, 25));
			m_lstbxBluetoothDevices.PageComponentsLocation = new System.Drawing.Point(375, 25);
		}

		#endregion Construction/m_Destruction



		#region Public Methods

		/// <summary>
		/// Write-only; hides or shows the device list, its label and the radio button together, so
		/// the Bluetooth option appears or disappears as a unit.
		/// </summary>
		public bool ConnectThroughBluetoothVisible
		{
			set
			{
				this.ExecuteOnCreateThread( new MethodInvoker(delegate 
					{
						this.m_lstbxBluetoothDevices.Visible = value;
						this.m_lblConnectThroughBluetooth.Visible = value;
						this.m_btnConnectionBluetooth.Visible = value;
					} 
					));
			}
		}


		/// <summary>
		/// The setter writes only when the value differs, so setting the current state leaves the
		/// button untouched.
		/// </summary>
		public bool ConnectedThroughBluetoothSelected
		{
			get
			{
				return this.m_btnConnectionBluetooth.Selected;
			}
			set
			{
				if (value != this.m_btnConnectionBluetooth.Selected)
				{
					this.m_btnConnectionBluetooth.Selected = value;
				}
			}
		}

		public bool ConnectedThroughBluetoothEnabled
		{
			set
			{
				this.m_btnConnectionBluetooth.Enabled = value;
			}
		}

		/// <summary>
		/// Set to true enables the bluetooth list box widget.
		/// If there is only one bluetooth device in the box, enabling the box selects it
		/// Set to false deselects all devices and disables the bluetooth list box widget
		/// </summary>
		public bool BluetoothOptionsEnabled
		{
			set
			{
				this.ExecuteOnCreateThread( new MethodInvoker(delegate 
					{
						if (value)
						{
							this.SelectOnlyDevice();
						}
						else
						{
							this.DeselectAllDevices();
						}
						m_lstbxBluetoothDevices.Enabled = value;
					} 
					));
			}
		}


		/// <summary>
		/// Replaces the whole list; with exactly one device it is selected at once, while an empty
		/// or longer list gets no selection here.
		/// </summary>
		public void SetAvailableBluetoothDevices(string[] bluetoothDevices)
		{
			this.ExecuteOnCreateThread( new MethodInvoker(delegate 
				{
					m_lstbxBluetoothDevices.RemoveAllItems();
					m_lstbxBluetoothDevices.AddItems(bluetoothDevices);
					this.SelectOnlyDevice();
				} 
				));
		}

		/// <summary>
		/// If there is only one item in the list box, it is selected
		/// </summary>
		private void SelectOnlyDevice()
		{
			if (m_lstbxBluetoothDevices.Count == 1)
			{
				m_lstbxBluetoothDevices.SelectListBoxIndex(0);
			}
		}

		private void DeselectAllDevices()
		{
			m_lstbxBluetoothDevices.SetAllListBoxItemsAsUnSelected();
		}

		/// <summary>
		/// Hands the identifier to the list's object-based selection; the list's items are the
		/// strings given to SetAvailableBluetoothDevices.
		/// </summary>
		public void SetSelectedBluetoothDevice(string deviceIdentifier)
		{
			this.ExecuteOnCreateThread( new MethodInvoker(delegate 
				{
					m_lstbxBluetoothDevices.SelectListBoxObject(deviceIdentifier);
				} 
				));
		}

		/// <summary>
		/// Will return an empty string if there is no BluetoothDevice selected
		/// </summary>
		/// <returns></returns>
		public string GetSelectedBluetoothDevice()
		{
			// Items are the strings added by SetAvailableBluetoothDevices, so ToString returns the
			// device identifier as given.
			string result = "";
			if (m_lstbxBluetoothDevices.IsItemSelected())
			{
				result = m_lstbxBluetoothDevices.GetSelectedItem().ToString();
			}
			return result;
		}

		/// <summary>
		/// Same change-only setter as the Bluetooth one.
		/// </summary>
		public bool ConnectedThroughUSBSelected
		{
			get
			{
				return m_btnConnectionUSB.Selected;
			}
			set
			{
				if (value != this.m_btnConnectionUSB.Selected)
				{
					this.m_btnConnectionUSB.Selected = value;
				} 
			}
		}

		public bool ConnectedThroughUSBEnabled
		{
			set
			{
				this.m_btnConnectionUSB.Enabled = value;
			}
		}

		#endregion Public Methods


		#region Button Handlers

		/// <summary>
		/// Each handler fires its event with no arguments, so listeners must query the panel, for
		/// example through GetSelectedBluetoothDevice, for details.
		/// </summary>
		private void OnConnectBluetooth(object sender, System.EventArgs e)
		{
			GenericEventHandlerHelper.FireEvent(this.ConnectThroughBluetooth);
		}

		private void OnConnectUSB(object sender, System.EventArgs e)
		{
			GenericEventHandlerHelper.FireEvent(this.ConnectThroughUSB);
		}

		private void FireBluetoothDeviceChanged(object sender, EventArgs e)
		{
			GenericEventHandlerHelper.FireEvent(this.BluetoothDeviceSelected);
		}

		#endregion Button Handlers


		#region Disposal
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Disposal

		#region Component Designer generated code

		/// <summary>
		/// Resources are applied to each control first, then colors and fonts; clicks on the two
		/// radio buttons go to OnConnectUSB and OnConnectBluetooth, and list selection goes to
		/// FireBluetoothDeviceChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof (ATSIICore.PnlHandheldConnectionUsbBlueTooth));
			this.m_lblConnectThroughUSB = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_lblConnectThroughBluetooth = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_btnConnectionUSB = new AlraLio.UI.Scalable.Control.BtnRadio();
			this.m_btnConnectionBluetooth = new AlraLio.UI.Scalable.Control.BtnRadio();
			this.m_lstbxBluetoothDevices = new AlraLio.UI.Scalable.Control.CtrlScalableListBox();
			this.SuspendLayout();
			// 
			// m_lblConnectThroughUSB
			// 
			resources.ApplyResources(this.m_lblConnectThroughUSB, "m_lblConnectThroughUSB");
			this.m_lblConnectThroughUSB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lblConnectThroughUSB.BorderColor = System.Drawing.Color.Red;
			this.m_lblConnectThroughUSB.CausesValidation = false;
			this.m_lblConnectThroughUSB.ForeColor = System.Drawing.Color.Black;
			this.m_lblConnectThroughUSB.Name = "m_lblConnectThroughUSB";
			this.m_lblConnectThroughUSB.PaintBorder = false;
			this.m_lblConnectThroughUSB.AlraLioFontSize = AlraLio.UI.EFontSize.ALRALIO_FONT_SIZE_SMALL;
			this.m_lblConnectThroughUSB.AlraLioFontStyle = AlraLio.UI.EFontStyle.ALRALIO_FONT_STYLE_BOLD;
			this.m_lblConnectThroughUSB.AlraLioFontType = AlraLio.UI.EFontType.ALRALIO_FONT_NORMAL;
			// 
			// m_lblConnectThroughBluetooth
			// 
			resources.ApplyResources(this.m_lblConnectThroughBluetooth, "m_lblConnectThroughBluetooth");
			this.m_lblConnectThroughBluetooth.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_lblConnectThroughBluetooth.BorderColor = System.Drawing.Color.Red;
			this.m_lblConnectThroughBluetooth.CausesValidation = false;
			this.m_lblConnectThroughBluetooth.ForeColor = System.Drawing.Color.Black;
			this.m_lblConnectThroughBluetooth.Name = "m_lblConnectThroughBluetooth";
			this.m_lblConnectThroughBluetooth.PaintBorder = false;
			this.m_lblConnectThroughBluetooth.AlraLioFontSize = AlraLio.UI.EFontSize.ALRALIO_FONT_SIZE_SMALL;
			this.m_lblConnectThroughBluetooth.AlraLioFontStyle = AlraLio.UI.EFontStyle.ALRALIO_FONT_STYLE_BOLD;
			this.m_lblConnectThroughBluetooth.AlraLioFontType = AlraLio.UI.EFontType.ALRALIO_FONT_NORMAL;
			// 
			// m_btnConnectionUSB
			// 
			resources.ApplyResources(this.m_btnConnectionUSB, "m_btnConnectionUSB");
			this.m_btnConnectionUSB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_btnConnectionUSB.Icon = null;
			this.m_btnConnectionUSB.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnConnectionUSB.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnConnectionUSB.InActive = false;
			this.m_btnConnectionUSB.Name = "m_btnConnectionUSB";
			this.m_btnConnectionUSB.Selected = false;
			this.m_btnConnectionUSB.TextVerticalCentered = true;
			this.m_btnConnectionUSB.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnConnectionUSB.AlraLioFontSize = AlraLio.UI.EFontSize.ALRALIO_FONT_SIZE_REGULAR;
			this.m_btnConnectionUSB.AlraLioFontStyle = AlraLio.UI.EFontStyle.ALRALIO_FONT_STYLE_NORMAL;
			this.m_btnConnectionUSB.AlraLioFontType = AlraLio.UI.EFontType.ALRALIO_FONT_NORMAL;
			this.m_btnConnectionUSB.Click += new System.EventHandler(this.OnConnectUSB);
			// 
			// m_btnConnectionBluetooth
			// 
			resources.ApplyResources(this.m_btnConnectionBluetooth, "m_btnConnectionBluetooth");
			this.m_btnConnectionBluetooth.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.m_btnConnectionBluetooth.Icon = null;
			this.m_btnConnectionBluetooth.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnConnectionBluetooth.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnConnectionBluetooth.InActive = false;
			this.m_btnConnectionBluetooth.Name = "m_btnConnectionBluetooth";
			this.m_btnConnectionBluetooth.Selected = false;
			this.m_btnConnectionBluetooth.TextVerticalCentered = true;
			this.m_btnConnectionBluetooth.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnConnectionBluetooth.AlraLioFontSize = AlraLio.UI.EFontSize.ALRALIO_FONT_SIZE_REGULAR;
			this.m_btnConnectionBluetooth.AlraLioFontStyle = AlraLio.UI.EFontStyle.ALRALIO_FONT_STYLE_NORMAL;
			this.m_btnConnectionBluetooth.AlraLioFontType = AlraLio.UI.EFontType.ALRALIO_FONT_NORMAL;
			this.m_btnConnectionBluetooth.Click += new System.EventHandler(this.OnConnectBluetooth);
			// 
			// m_lstbxBluetoothDevices
			// 
			resources.ApplyResources(this.m_lstbxBluetoothDevices, "m_lstbxBluetoothDevices");
			this.m_lstbxBluetoothDevices.BackColor = System.Drawing.Color.Transparent;
			this.m_lstbxBluetoothDevices.BackGroundImageSelected = null;
			this.m_lstbxBluetoothDevices.BackGroundImageUnSelected = null;
			this.m_lstbxBluetoothDevices.FindComponentsLocation = new System.Drawing.Point(370, 34);
			this.m_lstbxBluetoothDevices.ListBoxTitle = "Available Bluetooth Devices:";
			this.m_lstbxBluetoothDevices.Name = "m_lstbxBluetoothDevices";
			this.m_lstbxBluetoothDevices.PageComponentsLocation = new System.Drawing.Point(375, 25);
			this.m_lstbxBluetoothDevices.Selected = false;
			this.m_lstbxBluetoothDevices.UseFindButton = false;
			this.m_lstbxBluetoothDevices.ListBoxItemSelected += new AlraLio.UI.Scalable.Control.CtrlScalableListBox.ListBoxItemSelectedDelegate(this.FireBluetoothDeviceChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(205)), ((System.Byte)(205)));
			this.Controls.Add(this.m_lstbxBluetoothDevices);
			this.Controls.Add(this.m_lblConnectThroughUSB);
			this.Controls.Add(this.m_lblConnectThroughBluetooth);
			this.Controls.Add(this.m_btnConnectionUSB);
			this.Controls.Add(this.m_btnConnectionBluetooth);
			this.Name = "PnlHandheldConnectionUsbBlueTooth";
			this.ResumeLayout(false);
			}
		#endregion Component Designer generated code
	}
}
