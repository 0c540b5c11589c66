/*
 * Shows the current routing as one row per active channel, with receivers on the left, the channel
 * in the middle and transmitters on the right, each drawn as a DeviceControl inside its own panel
 * in a top-down scrolling list. GetConnections asks an ActiveConnections object for the channels,
 * using the API set through the API property and the optional filter from the combo box and text
 * box, then lays out each row. Panel_Paint joins the boxes of a row with lines. Refresh, or Return
 * in the filter box, disposes all rows and rebuilds them, and Save Image stacks the row panels
 * into one bitmap.
 */
namespace AIM_Controller.Forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Imaging;

	using AIM_Controller.Classes;
	using AIM_Controller.Controls;
	using AIM_Controller.Controls.ActiveConnections;

	using AIMAPI;
	using AIMAPI.Classes.Data;

	public partial class frmActiveConnections : Form
	{
		/// <summary>
		/// STD_SPACING, DEVICEBOX_SPACING and COLUMN_SPACING set the row margins, the vertical gap
		/// between stacked boxes and the horizontal gap between columns. NAME_WIDTH is the bottom
		/// margin of a row, and the DEVICE_ constants are used only when the rows are drawn into a
		/// saved image.
		/// </summary>
		private const int STD_SPACING = 10;
		private const int DEVICEBOX_SPACING = 8;
		private const int DEVICE_X_START = 10;
		private const int DEVICE_Y_START = 10;
		private const int COLUMN_SPACING = 31;
		private const int NAME_WIDTH = 20;

		/// <summary>
		/// Connection-mode icons for receiver boxes, recoloured once in the constructor and shared
		/// by every receiver box.
		/// </summary>
		private Image viewOnlyImage;
		private Image sharedImage;
		private Image exclusiveImage;
		private Image privateImage;

		private API mApi;
		private bool mSupportMode;

		/// <summary>
		/// As used below, clrTX fills receiver boxes, clrChannel fills transmitter boxes and clrRX
		/// fills the channel box.
		/// </summary>
		private Color clrTX = Color.FromArgb(209, 255, 186);
		private Color clrChannel = Color.FromArgb(255, 221, 186);
		private Color clrRX = Color.FromArgb(188, 227, 251);

		public frmActiveConnections()
		{
			this.InitializeComponent();
			// Fixing the width at its designed value while leaving height unlimited lets the form
			// grow only vertically.
			this.MinimumSize = this.Size;
			this.MaximumSize = new Size(this.Width, int.MaxValue);

			this.viewOnlyImage = ReplaceDeviceColors(AIMController.Properties.Resources.viewonlymode);
			this.sharedImage = ReplaceDeviceColors(AIMController.Properties.Resources.sharedmode);
			this.exclusiveImage = ReplaceDeviceColors(AIMController.Properties.Resources.exclusivemode);
			this.privateImage = ReplaceDeviceColors(AIMController.Properties.Resources.privatemode);
			// Binding the enum values makes the combo's Text an enum member name, which
			// GetConnections and CboFilterSelectedIndexChanged turn back into a FilterType with
			// Enum.Parse.
			cboFilter.DataSource = Enum.GetValues(typeof(ActiveConnections.FilterType));
		}

		/// <summary>
		/// Set the api to application this form is attached to
		/// </summary>
		/// <value>The api.</value>
		public API API { set { this.mApi = value; } }
		/// <summary>
		/// Controls whether device boxes get their full Device object; it is read each time boxes
		/// are built.
		/// </summary>
		public bool SupportMode { set { this.mSupportMode = value; } }
		/// <summary>
		/// Returns an image from the resource file with its light grey shades replaced by the matching dark shades
		/// </summary>
		/// <param name="sourceImage">Device Image from Resources</param>
		private Image ReplaceDeviceColors(Image sourceImage)
		{
			// Each pass turns one grey level into its mirror, so i = 0 maps white to black and i =
			// 29 maps (226,226,226) to (29,29,29). New pixels fall in 0–29 and targets in 226–255,
			// so no pixel is changed twice.
			for (int i = 0; i < 30; i++)
			{
				Image replaced = ReplaceImageColors(sourceImage, Color.FromArgb(255 - i, 255 - i, 255 - i), Color.FromArgb(i, i, i));
				// The caller's resource image (pass 0) is left alone, and only the intermediate
				// bitmaps this loop made are disposed.
				if (i > 0)
					sourceImage.Dispose();
				sourceImage = replaced;
			}

			return sourceImage;
		}

		/// <summary>
		/// Handles the Click event of the btnClose control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void BtnCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Handles the Load event of the form.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void FrmActiveConnectionsLoad(object sender, EventArgs e)
		{
			// The first query runs on load, so API and SupportMode must already be set by then.
			this.GetConnections();
		}

		/// <summary>
		/// Gathers the routing information (active connections)
		/// </summary>
		private void GetConnections()
		{
			ActiveConnections connections = new ActiveConnections();
			// An empty combo text means no filter is passed, and ActiveConnections keeps its own
			// default.
			if (this.cboFilter.Text != string.Empty)
			{
				connections.Filtertype = (ActiveConnections.FilterType)Enum.Parse(typeof(ActiveConnections.FilterType), this.cboFilter.Text);
				connections.Filtervalue = this.txtFilterValue.Text;
			}
			connections.Api = this.mApi;
			connections.Get();
			// A throwaway box supplies the standard box size used for column positions and
			// vertical centring.
			DeviceControl sample = new DeviceControl();
			int deviceHeight = sample.Height;
			int deviceWidth = sample.Width;
			int newRowStart = 0;
			if (connections.ActiveChannels.Count > 0)
			{
				foreach (ActiveConnections.ActiveChannel channel in connections.ActiveChannels)
				{
					int receiverOffset = 0;
					int transmitterOffset = 0;
					int channelOffset = 0;
					// Offsets vertically centre the shorter columns against the tallest. For
					// example, with box height 50, three receivers and one transmitter, the
					// receiver column is 3*50+2*8 = 166 high, so the channel and the transmitter
					// both start at (166-50)/2 = 58. With at most one of each, all offsets stay 0.
					if (channel.Receivers.Count > 1 || channel.Transmitters.Count > 1)
					{
						if (channel.Receivers.Count > channel.Transmitters.Count)
						{
							int receiverHeight = deviceHeight * channel.Receivers.Count + (channel.Receivers.Count * DEVICEBOX_SPACING - DEVICEBOX_SPACING);
							channelOffset = (receiverHeight - deviceHeight) / 2;
							int txHeight = deviceHeight * channel.Transmitters.Count + (channel.Transmitters.Count * DEVICEBOX_SPACING - DEVICEBOX_SPACING);
							transmitterOffset = (receiverHeight - txHeight) / 2;
						}
						if (channel.Transmitters.Count > channel.Receivers.Count)
						{
							int transmitterHeight = deviceHeight * channel.Transmitters.Count + (channel.Transmitters.Count * DEVICEBOX_SPACING - DEVICEBOX_SPACING);
							channelOffset = (transmitterHeight - deviceHeight) / 2;
							int rxHeight = deviceHeight * channel.Receivers.Count + (channel.Receivers.Count * DEVICEBOX_SPACING - DEVICEBOX_SPACING);
							receiverOffset = (transmitterHeight - rxHeight) / 2;
						}
						// With equal counts the outer columns are the same height and start at 0,
						// so only the single channel box needs centring.
						if (channel.Transmitters.Count == channel.Receivers.Count)
						{
							channelOffset = (deviceHeight * channel.Transmitters.Count + (channel.Transmitters.Count * DEVICEBOX_SPACING - DEVICEBOX_SPACING) - deviceHeight) / 2;
						}
					}

					Panel channelPanel = new Panel();
					// Each row panel paints its own connecting lines, and those lines depend on
					// the boxes added below.
					channelPanel.Paint += new PaintEventHandler(this.Panel_Paint);
					channelPanel.AutoSize = true;

					// Bottom margin keeps vertical space between consecutive rows in the top-down
					// list.
					channelPanel.Margin = new Padding(STD_SPACING, STD_SPACING, STD_SPACING, NAME_WIDTH);

					// Columns sit one box width plus COLUMN_SPACING apart. Panel_Paint draws
					// 15-pixel stubs from each facing edge, so the two stubs meet inside the
					// 31-pixel gap.
					this.AppendReceivers(channelPanel, channel.Receivers, 0, receiverOffset);
					this.AppendChannel(channelPanel, channel.Channel, COLUMN_SPACING + deviceWidth, channelOffset);
					this.AppendTransmitters(channelPanel, channel.Transmitters, (COLUMN_SPACING + deviceWidth) * 2, transmitterOffset);

					try
					{
						this.pnlActiveChannels.Controls.Add(channelPanel);
					}
					catch
					{
					}
					newRowStart++;
				}
			}
		}

		/// <summary>
		/// Appends the receivers.
		/// </summary>
		private Panel AppendReceivers(Panel panel, List<Device> devices, int xPos, int yPos)
		{
			// Boxes stack downward from yPos, each 8 pixels below the previous one. With height 50
			// the third box (lstPos 2) sits at 58*2+yPos; the lstPos 0 branch gives the same yPos
			// the formula would.
			int lstPos = 0;
			foreach (Device device in devices)
			{
				DeviceControl lblDevice = new DeviceControl();
				lblDevice.SupportMode = this.mSupportMode;
				if (this.mSupportMode)
				{
					// The full Device object is handed over only in support mode; otherwise the
					// box gets just the display fields below.
					lblDevice.Device = device;
				}
				lblDevice.PrimaryBackColor = this.clrTX;
				lblDevice.DeviceName = device.Name;
				if (lstPos > 0)
				{
					lblDevice.Location = new System.Drawing.Point(xPos, ((lblDevice.Height + DEVICEBOX_SPACING) * lstPos) + yPos);
				}
				else
				{
					lblDevice.Location = new System.Drawing.Point(xPos, yPos);
				}
				// The "RX", "CH" and "TX" prefixes keep IDs distinct across the three columns,
				// even when the same numeric Id appears in more than one.
				lblDevice.ID = "RX" + device.Id;
				// Only addresses of links reported online are listed, so a box can show zero, one
				// or two addresses.
				if (device.Online1)
				{
					lblDevice.AddIPAddress(device.IPAddress1);
				}
				if (device.Online2)
				{
					lblDevice.AddIPAddress(device.IPAddress2);
				}
				lblDevice.DeviceLocation = device.Location;
				lblDevice.Type = DeviceControl.DeviceType.RX;

				// Exclusive connections always show the private icon. Otherwise the
				// ConnectionControl text picks the icon, and any text other than the three matched
				// here adds none.
				if (device.ConnectionExclusive == false)
				{
					if (device.ConnectionControl == "Full Control")
					{
						lblDevice.AddImage(this.viewOnlyImage);
					}
					if (device.ConnectionControl == "Control Mode Only")
					{
						lblDevice.AddImage(this.exclusiveImage);
					}
					if (device.ConnectionControl == "None")
					{
						lblDevice.AddImage(this.sharedImage);
					}
				}
				else
				{
					lblDevice.AddImage(this.privateImage);
				}
				panel.Controls.Add(lblDevice);
				lstPos++;
			}
			return panel;
		}

		/// <summary>
		/// Appends the channel.
		/// </summary>
		private Panel AppendChannel(Panel panel, Channel channel, int xPos, int yPos)
		{
			DeviceControl lblChannel = new DeviceControl();
			lblChannel.PrimaryBackColor = this.clrRX;
			lblChannel.DeviceName = channel.Name;
			lblChannel.Location = new System.Drawing.Point(xPos, yPos);
			lblChannel.ID = "CH" + channel.Id;
			// The channel box has no addresses or connection mode, so both are cleared to empty
			// text.
			lblChannel.IPAddress = "";
			lblChannel.ConnectionMode = "";
			lblChannel.DeviceLocation = channel.Location;
			lblChannel.Type = DeviceControl.DeviceType.Channel;

			panel.Controls.Add(lblChannel);
			return panel;
		}

		/// <summary>
		/// Appends the transmitters.
		/// </summary>
		private Panel AppendTransmitters(Panel panel, List<ActiveConnections.Transmitter> transmitters, int xPos, int yPos)
		{
			int lstPos = 0;
			foreach (ActiveConnections.Transmitter transmitter in transmitters)
			{
				DeviceControl lblDevice = new DeviceControl();
				lblDevice.SupportMode = this.mSupportMode;
				if (this.mSupportMode)
				{
					lblDevice.Device = transmitter.Device;
				}
				lblDevice.PrimaryBackColor = this.clrChannel;
				lblDevice.DeviceName = transmitter.Device.Name;
				if (lstPos > 0)
				{
					lblDevice.Location = new System.Drawing.Point(xPos, ((lblDevice.Height + DEVICEBOX_SPACING) * lstPos) + yPos);
				}
				else
				{
					lblDevice.Location = new System.Drawing.Point(xPos, yPos);
				}
				lblDevice.ID = "TX" + transmitter.Device.Id;
				if (transmitter.Device.Online1)
				{
					lblDevice.AddIPAddress(transmitter.Device.IPAddress1);
				}
				if (transmitter.Device.Online2)
				{
					lblDevice.AddIPAddress(transmitter.Device.IPAddress2);
				}
				// The transmitter's connection flags become a text such as "Video-1-USB".
				lblDevice.ConnectionMode = this.GetConnectionSettings(transmitter.Type);
				lblDevice.DeviceLocation = transmitter.Device.Location;
				lblDevice.Type = DeviceControl.DeviceType.TX;

				panel.Controls.Add(lblDevice);
				lstPos++;
			}
			return panel;
		}

		/// <summary>
		/// Draws the lines that join the devices of a channel.
		/// </summary>
		private void Panel_Paint(object sender, PaintEventArgs e)
		{
			// Every DeviceControl draws a stub: receivers to the right, transmitters to the left,
			// and the channel on both sides.
			base.OnPaint(e);
			Panel panel = (Panel)sender;
			// (0,0) marks "not yet set". A real stub end can never be (0,0), because its x is at
			// least an edge plus or minus 15 beyond a box.
			Point rxLocation = new Point(0, 0);
			Point rxEnd = new Point(0, 0);
			Point txLocation = new Point(0, 0);
			Point txEnd = new Point(0, 0);
			foreach (Control ctrl in panel.Controls)
			{
				if (ctrl.GetType() == typeof(DeviceControl))
				{
					DeviceControl temp = (DeviceControl)ctrl;
					int length = 15;
					if (temp.Type == DeviceControl.DeviceType.RX || temp.Type == DeviceControl.DeviceType.Channel)
					{
						int x1 = temp.Left + temp.Width;
						int y1 = (temp.Height / 2) + temp.Top;
						e.Graphics.DrawLine(Pens.Black, new Point(x1, y1), new Point(x1 + length, y1));
						if (temp.Type == DeviceControl.DeviceType.RX)
						{
							// The first receiver seen sets the top end and each later one
							// overwrites the bottom end. Boxes were added top to bottom, so this
							// spans the first to the last receiver.
							if (rxLocation == new Point(0, 0))
							{
								rxLocation = new Point(x1 + length, y1);
							}
							else
							{
								rxEnd = new Point(x1 + length, y1);
							}
						}
					}
					if (temp.Type == DeviceControl.DeviceType.Channel || temp.Type == DeviceControl.DeviceType.TX)
					{
						int x2 = temp.Left;
						int y2 = (temp.Height / 2) + temp.Top;
						e.Graphics.DrawLine(Pens.Black, new Point(x2, y2), new Point(x2 - length, y2));
						if (temp.Type == DeviceControl.DeviceType.TX)
						{
							if (txLocation == new Point(0, 0))
							{
								txLocation = new Point(x2 - length, y2);
							}
							else
							{
								txEnd = new Point(x2 - length, y2);
							}
						}
					}
				}
			}
			// A vertical bar joining the stub ends is drawn only when at least two boxes exist in
			// that column, that is, when the bottom end was ever set.
			if (!object.Equals(rxLocation, rxEnd))
			{
				if (!object.Equals(rxEnd, new Point(0, 0)))
				{
					e.Graphics.DrawLine(Pens.Black, rxLocation, rxEnd);
				}
			}
			if (!object.Equals(txLocation, txEnd))
			{
				if (!object.Equals(txEnd, new Point(0, 0)))
				{
					e.Graphics.DrawLine(Pens.Black, txLocation, txEnd);
				}
			}
		}

		/// <summary>
		/// Gets the online IP addresses of the device joined into one string.
		/// </summary>
		private string GetConnectionModes(Device device)
		{
			// Joins the addresses of the online links with "-", giving "A-B" when both are online,
			// a single address when only one is, and an empty string when neither is.
			string strConnectionMode = string.Empty;
			if (device.Online1)
			{
				strConnectionMode += device.IPAddress1;
			}
			if (device.Online2)
			{
				if (strConnectionMode != string.Empty)
				{
					strConnectionMode += "-";
				}
				strConnectionMode += device.IPAddress2;
			}
			return strConnectionMode;
		}

		/// <summary>
		/// Gets the connection settings.
		/// </summary>
		private string GetConnectionSettings(Classes.ActiveConnections.ConnectionType connection)
		{
			// Names are appended in a fixed order (Video-1, Video-2, USB, Audio, RS-232) with "-"
			// between them. For example, Video1 and Serial set gives "Video-1-RS-232".
			string strConnections = string.Empty;
			if (connection.HasFlag(Classes.ActiveConnections.ConnectionType.Video1))
			{
				if (strConnections != string.Empty)
				{
					strConnections += "-";
				}
				strConnections += "Video-1";
			}
			if (connection.HasFlag(Classes.ActiveConnections.ConnectionType.Video2))
			{
				if (strConnections != string.Empty)
				{
					strConnections += "-";
				}
				strConnections += "Video-2";
			}
			if (connection.HasFlag(Classes.ActiveConnections.ConnectionType.USB))
			{
				if (strConnections != string.Empty)
				{
					strConnections += "-";
				}
				strConnections += "USB";
			}
			if (connection.HasFlag(Classes.ActiveConnections.ConnectionType.Audio))
			{
				if (strConnections != string.Empty)
				{
					strConnections += "-";
				}
				strConnections += "Audio";
			}
			if (connection.HasFlag(Classes.ActiveConnections.ConnectionType.Serial))
			{
				if (strConnections != string.Empty)
				{
					strConnections += "-";
				}
				strConnections += "RS-232";
			}
			return strConnections;
		}

		private Image ReplaceImageColors(Image image, Color targetColor, Color newColor)
		{
			// Works on a new Bitmap copy and returns it, leaving the input image untouched, so the
			// caller must dispose both.
			Bitmap imageBitmap = new Bitmap(image);
			for (int x = 0; x < imageBitmap.Width; x++)
			{
				for (int y = 0; y < imageBitmap.Height; y++)
				{
					System.Drawing.Color currentPixel = imageBitmap.GetPixel(x, y);
					// Only red, green and blue are compared, so a pixel matches at any
					// transparency, and the alpha kept from tempColor preserves its transparency.
					if (getRGB(currentPixel) == getRGB(targetColor))
					{
						Color tempColor = imageBitmap.GetPixel(x, y);
						imageBitmap.SetPixel(x, y, Color.FromArgb(tempColor.A, newColor.R, newColor.G, newColor.B));
					}
				}
			}
			return imageBitmap;
		}

		private Color getRGB(Color sourceColor)
		{
			// Rebuilding the colour as opaque drops alpha, so two colours that differ only in
			// transparency compare equal.
			return Color.FromArgb(sourceColor.R, sourceColor.G, sourceColor.B);
		}

		/// <summary>
		/// Mono's DrawToBitmap draws none of a control's children, nor their borders: draws each child
		/// in its place, within its parent, with its own children and border.
		/// </summary>
		private static void DrawChildren(Control parent, Bitmap bitmap)
		{
			// Index 0 is the front of the z-order, so walking backwards paints back to front and
			// leaves the front-most child on top.
			for (int i = parent.Controls.Count - 1; i >= 0; i--)
			{
				Control child = parent.Controls[i];
				if (!child.Visible || child.Width == 0 || child.Height == 0)
					continue;
				using (Bitmap image = new Bitmap(child.Width, child.Height))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					child.DrawToBitmap(image, new Rectangle(Point.Empty, child.Size));
					// The child's own children are drawn into its image first, so the whole
					// subtree lands in place when the image is copied onto the parent.
					DrawChildren(child, image);
					g.DrawImage(image, child.Left, child.Top);
					if (child is UserControl && ((UserControl)child).BorderStyle == BorderStyle.FixedSingle)
						g.DrawRectangle(Pens.Black, child.Left, child.Top, child.Width - 1, child.Height - 1);
				}
			}
		}

		private void BtnSaveClick(object sender, EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.Title = "Save Image";
			dlgSave.Filter = "Png Images (*.png)|*.png|Bmp Images (*.bmp)|*.bmp|Jpeg Images (*.jpg)|*.jpg|Gif Images (*.gif)|*.gif";
			dlgSave.OverwritePrompt = true;
			dlgSave.DefaultExt = "png";
			dlgSave.AddExtension = true;
			dlgSave.ShowDialog();
			// A fresh dialog has an empty FileName, so cancelling leaves it empty and nothing is
			// saved.
			if (dlgSave.FileName != "")
			{
				try
				{
					// DisplayRectangle covers the whole scrollable content, not just the visible
					// part, so rows scrolled out of view are included.
					Bitmap rectBmp = new Bitmap(this.pnlActiveChannels.DisplayRectangle.Width,
						this.pnlActiveChannels.DisplayRectangle.Height);

					Graphics g = Graphics.FromImage(rectBmp);
					SolidBrush solidBrush = new SolidBrush(Color.White);
					g.FillRectangle(solidBrush, 0, 0, rectBmp.Width, rectBmp.Height);

					int topPos = 10;

					foreach (Control control in this.pnlActiveChannels.Controls)
					{
						// Only plain Panel rows built by GetConnections are copied; any other
						// control type in the list is skipped.
						if (control.GetType() == typeof(Panel))
						{
							Panel panel = (Panel)control;
							Bitmap panelBitmap = new Bitmap(panel.Width, panel.Height);
							panel.DrawToBitmap(panelBitmap, new Rectangle(new Point(0,0), panel.Size));
							if (Global.Mono)
								DrawChildren(panel, panelBitmap);
							g.DrawImage(panelBitmap, new Rectangle(DEVICE_X_START, topPos , panelBitmap.Width, panelBitmap.Height));
							// Rows stack downward with 30 pixels between them. With row heights
							// 100 and 60, they land at y = 10 and y = 140, and the next row would
							// start at 210.
							topPos += DEVICE_Y_START + panelBitmap.Height + NAME_WIDTH;
							panelBitmap.Dispose();
						}
					}

					// in the format of the filter chosen: Png, Bmp, Jpeg or Gif
					rectBmp.Save(dlgSave.FileName, new ImageFormat[] { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif }[dlgSave.FilterIndex - 1]);
					solidBrush.Dispose();
					g.Dispose();
					rectBmp.Dispose();
				}
				catch (Exception ex)
				{
					MessageBoxEx.Show("Failed to create the image.\nError Description: " + ex.Message,
						"Save Image", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void BtnClearClick(object sender, EventArgs e)
		{
			// Disposing a control also removes it from its parent's collection, so the list
			// shrinks each pass and the loop ends once it is empty.
			while (this.pnlActiveChannels.Controls.Count > 0)
				this.pnlActiveChannels.Controls[0].Dispose();
			this.GetConnections();
		}

		private void CboFilterSelectedIndexChanged(object sender, EventArgs e)
		{
			// The value box stays disabled for an empty selection and for the None filter, and is
			// enabled for every other filter type.
			bool enabled = false;
			if (this.cboFilter.Text != string.Empty)
			{
				ActiveConnections.FilterType tempType = (ActiveConnections.FilterType)Enum.Parse(typeof(ActiveConnections.FilterType), this.cboFilter.Text);
				if (tempType != ActiveConnections.FilterType.None)
				{
					enabled = true;
				}
			}
			txtFilterValue.Enabled = enabled;
		}

		private void TxtFilterValueKeyDown(object sender, KeyEventArgs e)
		{
			// Pressing Return rebuilds the rows, just as the Refresh button does, using the
			// current filter and value.
			if (e.KeyCode == Keys.Return)
			{
				while (this.pnlActiveChannels.Controls.Count > 0)
					this.pnlActiveChannels.Controls[0].Dispose();
				this.GetConnections();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed here. The recoloured icon fields
			// are not released in this method.
			if (disposing) if ((components != null)) components.Dispose();
			base.Dispose(disposing);
		}

	}
}
