/*
 * Shows one device as a bordered tile with labels for ID, name, IP addresses, connection mode and
 * location, an optional right-to-left row of status images, and a context menu. The menu's flag
 * item toggles the tile between its primary and alternative back colours, and the same strip is
 * handed to DiagnosticsMenuAddon. Callers fill the properties, but Device and SupportMode must be
 * set before the Load event, because that handler is the only place the diagnostics menu is
 * updated with the device.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AIMAPI.Classes.Data;
using AIM_Controller.Classes;

#endregion

namespace AIM_Controller.Controls.ActiveConnections {
    /// <summary>
    /// The flat control on the Active Connection List used to display the blue titlebar.
    /// </summary>
    public class DeviceControl : UserControl {
        public enum DeviceType {
            RX,
            Channel,
            TX
        }

        /// <summary>
        /// Right edge, in panel coordinates, left free for the next image; starts at the panel
        /// width and moves left as AddImage places each image.
        /// </summary>
        private int imageLeft;
        private bool supportMode = false;
        private bool flagged = false;
        private Device device;
        /// <summary>
        /// The designer sets BackColor to WhiteSmoke, so this White only shows once
        /// PrimaryBackColor is set or Flag is turned off.
        /// </summary>
        private Color primaryBackColor = Color.White;
        private Color alternativeBackColor = Color.FromArgb(194, 156, 236);
        private int imageSpacing = 4;
        private DiagnosticsMenuAddon diagnosticsMenu;
        public DeviceType Type;

        private IContainer components;
        private Label lblDeviceName;
        private Label lblIPAddress;
        private Label lblID;
        private Label lblConnectionMode;
        private Label lblLocation;
        private ImageList imageList1;
        private BindingSource bindingSource1;
        private ImageList imageList2;
        private Panel pnlImages;
        private ContextMenuStrip cmsDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControl"/> class.
        /// </summary>
        public DeviceControl() {
            InitializeComponent();
            // Must follow InitializeComponent, which makes pnlImages 63 pixels wide, so imageLeft
            // starts at 63.
            imageLeft = pnlImages.Width;

            // clear out pre-filled values for design-time
            lblIPAddress.Text = "";

            var flagMenuItem = new ToolStripMenuItem();
            flagMenuItem.Text = "Flag Device Control Window";
            flagMenuItem.Click += tsmFlag_Click;

            // Index 0 puts the flag item ahead of anything already in cmsDevice, and it is added
            // before DiagnosticsMenuAddon receives the strip.
            cmsDevice.Items.Insert(0, flagMenuItem);
            diagnosticsMenu = new DiagnosticsMenuAddon(cmsDevice, ShowSeperators.Above);
        }

        /// <summary>
        /// Gets or sets the ID of the control which usually shows the MAC address.
        /// </summary>
        /// <value>The ID.</value>
        public string ID {
            get { return lblID.Text; }

            set { lblID.Text = value; }
        }

        /// <summary>
        /// Write-only; the stored device is read only by DeviceControl_Load.
        /// </summary>
        public Device Device {
            set { device = value; }
        }

        /// <summary>
        /// Gets or sets the device name.
        /// </summary>
        /// <value>The name of the device.</value>
        public string DeviceName {
            get { return lblDeviceName.Text; }
            set { lblDeviceName.Text = value; }
        }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IPAddress {
            get { return lblIPAddress.Text; }
            set { lblIPAddress.Text = value; }
        }

        /// <summary>
        /// Gets or sets the connection mode.
        /// </summary>
        /// <value>The connection mode.</value>
        public string ConnectionMode {
            get { return lblConnectionMode.Text; }
            set { lblConnectionMode.Text = value; }
        }

        /// <summary>
        /// Gets or sets the device location.
        /// </summary>
        /// <value>The device location.</value>
        public string DeviceLocation {
            get { return lblLocation.Text; }
            set { lblLocation.Text = value; }
        }

        /// <summary>
        /// Gets or sets the color of the primary back.
        /// </summary>
        /// <value>The color of the primary back.</value>
        public Color PrimaryBackColor {
            get { return primaryBackColor; }
            set {
                // Applies the colour at once, whether or not the control is currently flagged.
                BackColor = value;
                primaryBackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the alternative back.
        /// </summary>
        /// <value>The color of the alternative back.</value>
        public Color AlternativeBackColor {
            get { return alternativeBackColor; }
            // Only stored; the visible colour changes the next time Flag is set to true.
            set { alternativeBackColor = value; }
        }

        /// <summary>
        /// Flags the control visibly.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if flagged; otherwise, <c>false</c>.
        /// </value>
        public bool Flag {
            get { return flagged; }
            set {
                flagged = value;
                // Chooses between the two stored colours on every assignment, even if the value is
                // unchanged.
                if (flagged) {
                    BackColor = alternativeBackColor;
                } else {
                    BackColor = primaryBackColor;
                }
            }
        }

        /// <summary>
        /// Determines whether the device supports this type of control.
        /// </summary>
        public bool SupportMode {
            get { return supportMode; }
            set { supportMode = value; }
        }

        /// <summary>
        /// Adds the image.
        /// </summary>
        /// <param name="image">The image.</param>
        public void AddImage(Image image) {
            var img = new PictureBox();

            img.Image = image;

            // Images are laid right to left: with the 63-pixel panel and 16-pixel-wide images, the
            // first goes at Left 47 and imageLeft becomes 43, the second goes at 27, the third at
            // 7.
            img.Left = imageLeft - image.Width;
            pnlImages.Controls.Add(img);

            imageLeft = img.Left - imageSpacing;

            // The image panel sits over the top-right area used by lblConnectionMode, so the mode
            // text is hidden once any image is added.
            lblConnectionMode.Visible = false;
            pnlImages.Visible = true;
        }

        /// <summary>
        /// Adds an extra IP address to the control.
        /// </summary>
        /// <param name="ipaddress">The IPAddress to be displayed.</param>
        public void AddIPAddress(String ipaddress) {
            // Comma-joins successive addresses: adding "a" then "b" to an empty label gives "a,
            // b". The IPAddress setter replaces the whole list instead.
            if (lblIPAddress.Text != String.Empty) {
                lblIPAddress.Text += ", ";
            }

            lblIPAddress.Text += ipaddress;
        }

        public void tsmFlag_Click(object sender, EventArgs e) {
            // Assumes the handler is attached only to a ToolStripMenuItem; any other sender throws
            // InvalidCastException.
            var menuItem = (ToolStripMenuItem) sender;
            // Goes through the Flag property rather than the field so BackColor is updated; the
            // menu text then reflects the new state.
            Flag = !Flag;
            if (flagged) {
                menuItem.Text = "Unflag Device Control";
            } else {
                menuItem.Text = "Flag Device Control Window";
            }
        }

        private void DeviceControl_Load(object sender, EventArgs e) {
            // Load fires once, so if SupportMode or Device is set later, the diagnostics menu is
            // never updated with the device.
            if (!supportMode) return;
            if (device == null) return;
            diagnosticsMenu.Update(device);
        }

        protected override void Dispose(bool disposing) {
            // components owns the image lists, binding source and context menu; the labels and
            // panel are disposed as child controls by the base class.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.lblDeviceName = new Label();
            this.lblIPAddress = new Label();
            this.lblID = new Label();
            this.lblConnectionMode = new Label();
            this.lblLocation = new Label();
            this.imageList1 = new ImageList(this.components);
            this.bindingSource1 = new BindingSource(this.components);
            this.imageList2 = new ImageList(this.components);
            this.pnlImages = new Panel();
            this.cmsDevice = new ContextMenuStrip(this.components);
            ((ISupportInitialize) (this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoEllipsis = true;
            this.lblDeviceName.Font = new Font(this.Font.FontFamily, 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            this.lblDeviceName.Location = new Point(7, 23);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new Size(284, 17);
            this.lblDeviceName.TabIndex = 0;
            this.lblDeviceName.Text = "";
            this.lblDeviceName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoEllipsis = true;
            this.lblIPAddress.Font = new Font(this.Font.FontFamily, 8F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblIPAddress.Location = new Point(7, 41);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new Size(284, 17);
            this.lblIPAddress.TabIndex = 1;
            this.lblIPAddress.Text = "";
            this.lblIPAddress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblID
            // 
            this.lblID.AutoEllipsis = true;
            this.lblID.Font = new Font(this.Font.FontFamily, 8F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblID.Location = new Point(7, 5);
            this.lblID.Name = "lblID";
            this.lblID.Size = new Size(138, 17);
            this.lblID.TabIndex = 2;
            this.lblID.Text = "";
            this.lblID.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblConnectionMode
            // 
            this.lblConnectionMode.AutoEllipsis = true;
            this.lblConnectionMode.Font = new Font(this.Font.FontFamily, 8F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblConnectionMode.Location = new Point(151, 5);
            this.lblConnectionMode.Name = "lblConnectionMode";
            this.lblConnectionMode.Size = new Size(140, 17);
            this.lblConnectionMode.TabIndex = 3;
            this.lblConnectionMode.Text = "";
            this.lblConnectionMode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoEllipsis = true;
            this.lblLocation.Font = new Font(this.Font.FontFamily, 8F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblLocation.Location = new Point(7, 58);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new Size(284, 17);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "";
            this.lblLocation.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new Size(16, 16);
            this.imageList2.TransparentColor = Color.Transparent;
            // 
            // pnlImages
            // 
            this.pnlImages.Location = new Point(224, 5);
            this.pnlImages.Name = "pnlImages";
            this.pnlImages.Size = new Size(63, 21);
            this.pnlImages.TabIndex = 5;
            this.pnlImages.Visible = false;
            // 
            // cmsDevice
            // 
            this.cmsDevice.Name = "cmsDevice";
            this.cmsDevice.ShowImageMargin = false;
            this.cmsDevice.Size = new Size(36, 4);
            // 
            // DeviceControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ContextMenuStrip = this.cmsDevice;
            this.Controls.Add(this.pnlImages);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.lblConnectionMode);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.lblDeviceName);
            this.Name = "DeviceControl";
            this.Size = new Size(294, 82);
            this.Load += new EventHandler(this.DeviceControl_Load);
            ((ISupportInitialize) (this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
