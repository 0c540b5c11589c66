/*
 * A property window, built on frmDisplayInfo, that shows the details of the CUSB-LAN device
 * selected in the inherited list view. Populate finds the device in the API's CUSB list by MAC
 * address. It lists the device's general fields under a "General" group and shows its XML
 * formatted as rich text. It then refreshes the navigation buttons.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using AIMAPI;
using AIMAPI.Classes.Data;

using AIM_Controller;
using AIM_Controller.Classes;
using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
	/// <summary>
	/// Summary description for CUSBLANInfo.
	/// </summary>
	public class frmCUSBLANInfo : frmDisplayInfo
	{
		#region Declarations
		private System.ComponentModel.IContainer components = null;

		#endregion

		public frmCUSBLANInfo() : base()
		{
			this.Text = "CUSB-LAN Properties";
		}

		#region Override frmDisplayInfo
		/// <summary>
		/// Does nothing unless both _listview and _api are set. If no device matches, the details
		/// keep their previous contents and only the navigation buttons are refreshed.
		/// </summary>
		public override void Populate()
		{
			if (_listview != null)
			{
				if (_api != null)
				{
					CUSB selectedCusblan = null;
					CUSBs cusblanList = _api.CUSB;

					// Sub-item 1 is read by fixed position, so this relies on the MAC address
					// sitting in the list view's second column. The first device whose MAC address
					// matches is used.
					foreach (CUSB cusblan in cusblanList)
						if (cusblan.MacAddress == _listview.SelectedItems[0].SubItems[1].Text)
						{
							selectedCusblan = cusblan;
							break;
						}

					if (selectedCusblan != null)
					{						
						// Clearing first stops rows from a previously shown device mixing with
						// this one's.
						lvDetails.Items.Clear();					
					
						ListViewGroup general = new ListViewGroup();
							general.Header = "General";
						lvDetails.Groups.Add(general);
						
						AddItem(general, Global.COL_DEVICE_NAME, selectedCusblan.Name);
						AddItem(general, Global.COL_IP_ADDRESS, selectedCusblan.IPAddress);
						AddItem(general, Global.COL_MAC_ADDRESS, selectedCusblan.MacAddress);					
						AddItem(general, Global.COL_CUSB_LAN_TYPE, selectedCusblan.Type.ToString());					
						AddItem(general, Global.COL_CUSB_LAN_ONLINE, selectedCusblan.Online.ToString());					
						AddItem(general, Global.COL_CUSB_LAN_CONNECTED_TO, selectedCusblan.ConnectedTo);					

						// The device XML is wrapped between Global.PSEUDO_ROOT_OPEN and
						// PSEUDO_ROOT_CLOSE before FormatXML. The box's own RTF is then run
						// through FormatRTF and written back.
						rtbXML.Text = AIM_Controller.Classes.XMLTools.FormatXML(AIM_Controller.Global.PSEUDO_ROOT_OPEN + selectedCusblan.Xml + AIM_Controller.Global.PSEUDO_ROOT_CLOSE);
						rtbXML.Rtf = AIM_Controller.Classes.XMLTools.FormatRTF(rtbXML.Rtf);
					}

					SetNavigationButtonState();	
				}
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
