/*
 * A clickable tile that shows a caption over a coloured background, marks itself selected with a
 * single border, and turns clicks, double-clicks, focus loss and a right-click menu into public
 * events for its owner. Clicks on the tile or its caption raise OnSelected. Double-clicks and the
 * Run menu item raise OnRun, and the Edit and Delete items raise their own events. The Selected
 * flag and the border style together show selection, and UnSelect and the Leave handler clear
 * both. The task list is only stored here, and its count decides whether Run is enabled on a
 * right-click.
 */
namespace AIM_Controller.Controls
{
    #region Using
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using AIM_Controller.Classes.Configuration;
    using System.Collections.Generic;
    using AIM_Controller.Classes.Test;
    #endregion

    public class ButtonPanelTile : UserControl
    {
        #region Private Variables
        /// <summary>
        /// True after any select, click, right-click or double-click path; only UnSelect, called
        /// directly or through Leave, sets it false.
        /// </summary>
        private bool Selected;
        private Color TileText = Color.White;
        /// <summary>
        /// Colour restored when Enable is set to true. Until BackgroundColor is set, this stays Red
        /// while the designer paints the tile Aquamarine, so Enable = true before any set turns the
        /// tile red.
        /// </summary>
        private Color BackColorOriginal = Color.Red;
        #endregion
        #region Events
        public event EventHandler OnSelected;
        public event EventHandler OnUnSelected;
        public event EventHandler OnRun;
        public event EventHandler OnEdit;
        public event EventHandler OnDelete;
        #endregion
        #region Public Properties

        public Color TextColor
        {
            get
            {
                return TileText;
            }
            set
            {
                l_Caption.ForeColor = value;
                TileText = value;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return BackColorOriginal;
            }
            set
            {
                this.BackColor = value;
                this.BackColorOriginal = value;
            }
        }

        /// <summary>
        /// Write-only and purely visual: false paints system greys over the tile and caption, and
        /// true restores the stored colours. The Enabled property, clicks and events are untouched.
        /// Setting TextColor or BackgroundColor afterwards replaces the grey at once.
        /// </summary>
        public bool Enable
        {
            set
            {
                if (!value)
                {
                    this.BackColor = SystemColors.ControlLight;
                    this.l_Caption.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    this.BackColor = BackColorOriginal;
                    this.l_Caption.ForeColor = TileText;
                }
            }
        }

        /// <summary>
        /// Hides the inherited Control.Name and maps to the caption text, so using Name through a
        /// ButtonPanelTile reference changes what the tile shows; the designer code sets the real
        /// control name through base.Name.
        /// </summary>
        public string Name
        {
            get
            {
                return l_Caption.Text;
            }
            set
            {
                l_Caption.Text = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return Selected;
            }
        }

        /// <summary>
        /// The setter keeps the list reference it is given, so later changes to that list are seen
        /// here; an empty list disables Run on the next right-click.
        /// </summary>
        public List<TestItem> Tasks
        {
            get
            {
                return Tasklist;
            }
            set
            {
                Tasklist = value;
            }
        }
        #endregion
        #region ContextMenu         
        ///****************************************************************    
        ///                ********* Context Menu *********
        ///**************************************************************** 
        #region Private Variables
        private ContextMenuStrip m_ContextMenu = new ContextMenuStrip();
        private ToolStripMenuItem m_Run = new ToolStripMenuItem();
        private ToolStripMenuItem m_Edit = new ToolStripMenuItem();
        private ToolStripMenuItem m_Delete = new ToolStripMenuItem();
        private ToolStripSeparator m_Separator = new ToolStripSeparator();
        private List<TestItem> Tasklist = new List<TestItem>();
        #endregion
        /// <summary>
        /// Right-click path for the tile and its caption: selects and focuses the tile and raises
        /// OnSelected before checking Tasks, so an OnSelected handler that changes Tasks affects
        /// whether Run is enabled.
        /// </summary>
        private void ButtonPanelTile_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Resolves to this class's Select, which draws the border and sets the flag, not
                // the inherited focus-selection method.
                this.Select();
                this.Focus();

                if (OnSelected != null)
                    OnSelected(this, new EventArgs());
                m_Run.Enabled = (Tasks.Count > 0);
            }
        }

        private void m_Delete_Click(object sender, EventArgs e)
        {
            if (OnDelete != null)
                OnDelete(this, new EventArgs());
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            if (OnEdit != null)
                OnEdit(this, new EventArgs());
        }

        private void m_Run_Click(object sender, EventArgs e)
        {
            if (OnRun != null)
                OnRun(this, new EventArgs());
        }
        #endregion

        #region Contructor
        /// <summary>
        /// Builds the designer layout first so l_Caption exists, then hooks each child (here only
        /// the caption) so that clicks on it act on the tile; the caption's bounds cover the tile's
        /// whole area.
        /// </summary>
        public ButtonPanelTile()
        {
            InitializeComponent();

            foreach (Control ctrl in Controls)
            {
                //Attach click events to handle selections
                ctrl.Click += new EventHandler(this.UserControl_SelectConfig);
                ctrl.MouseUp += new MouseEventHandler(this.ButtonPanelTile_MouseUp);
                // A double-click on a child goes through UserControl_UnselectConfig, which raises
                // OnRun.
                ctrl.DoubleClick += new EventHandler(this.UserControl_UnselectConfig);
            }

            // Popup menu specifics

            #region MenuConfig
            ///****************************************************************
            ///                ********* Config Context Menu *********
            ///**************************************************************** 
            m_Run.Size = new Size(169, 22);
            m_Run.Text = Translations.Run;
            // Menu item names copy the translated text, so they differ per language.
            m_Run.Name = m_Run.Text;
            m_Run.Image = Resource1.run;
            // Each item gets a new Font built from its default, and Dispose releases all three;
            // Run alone is bold.
            m_Run.Font = new Font(m_Run.Font, FontStyle.Bold);
            m_Run.Click += new EventHandler(m_Run_Click);

            m_Edit.Size = new Size(169, 22);
            m_Edit.Text = Translations.Edit;
            m_Edit.Name = m_Edit.Text;
            m_Edit.Image = Resource1.edit;
            m_Edit.Font = new Font(m_Edit.Font, FontStyle.Regular);
            m_Edit.Click += new EventHandler(m_Edit_Click);

            m_Delete.Size = new Size(169, 22);
            m_Delete.Text = Translations.Delete;
            m_Delete.Name = m_Delete.Text;
            m_Delete.Image = Resource1.redcross;
            m_Delete.Font = new Font(m_Delete.Font, FontStyle.Regular);
            m_Delete.Click += new EventHandler(m_Delete_Click);

            m_Separator.Size = new Size(166, 6);

            this.m_ContextMenu.Items.Add(m_Run);
            this.m_ContextMenu.Items.Add(m_Separator);
            this.m_ContextMenu.Items.Add(m_Edit);
            this.m_ContextMenu.Items.Add(m_Delete);

            // The menu is attached to both the tile and the caption, so a right-click over the
            // caption opens the same menu.
            this.ContextMenuStrip = this.m_ContextMenu;
            this.l_Caption.ContextMenuStrip = this.m_ContextMenu;
             
            #endregion  

            // The tile's own MouseUp goes to the same right-click handler as the caption's.
            this.MouseUp += new MouseEventHandler(this.ButtonPanelTile_MouseUp);
        }
        #endregion

        #region PublicMethods

        #region Select
        /// <summary>
        /// Hides Control.Select: it only draws the border and sets the flag, without raising
        /// OnSelected or moving focus.
        /// </summary>
        public void Select()
        {
            // Shows the border to mark the tile as selected.
            this.BorderStyle = BorderStyle.FixedSingle;
            Selected = true;    // Just clicked on it
        }

        public void UnSelect()
        {
            // Hides the border to mark the tile as not selected.
            this.BorderStyle = BorderStyle.None;
            Selected = false;    // Because another tile was clicked on
        }
        #endregion
        #region EventHandlers
        /// <summary>
        /// Click on the tile body: border and flag through Select, then OnSelected; unlike the
        /// caption's handler it does not take focus.
        /// </summary>
        private void ButtonPanelTile_Click(object sender, EventArgs e)
        {
            Select();

            if (OnSelected != null)
                OnSelected(this, new EventArgs());
        }

        /// <summary>
        /// Wired to Leave on both the tile and the caption: clears the border and flag, then raises
        /// OnUnSelected.
        /// </summary>
        private void ButtonPanelTile_Leave(object sender, EventArgs e)
        {
            UnSelect();

            if (OnUnSelected != null)
                OnUnSelected(this, new EventArgs());
        }

        /// <summary>
        /// Double-click on the tile body hides the border yet keeps Selected true, then raises
        /// OnRun.
        /// </summary>
        private void ButtonPanelTile_DoubleClick(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.None;
            Selected = true;

            if (OnRun != null)
                OnRun(this, new EventArgs());
        }

        /// <summary>
        /// Caption click: same result as ButtonPanelTile_Click plus Focus, which gives the tile
        /// focus so that its Leave handler can run later.
        /// </summary>
        void UserControl_SelectConfig(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            Selected = true;    // Just clicked on it
            this.Focus();

            if (OnSelected != null)
                OnSelected(this, new EventArgs());            
        }

        /// <summary>
        /// Child double-click: hides the border, keeps Selected true, focuses the tile and raises
        /// OnRun.
        /// </summary>
        void UserControl_UnselectConfig(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.None;
            Selected = true;    // Just maybe clicked on it
            this.Focus();

            if (OnRun != null)
                OnRun(this, new EventArgs());            
        }

        private void l_Caption_MouseUp(object sender, MouseEventArgs e)
        {
        }
        #endregion
        #endregion

        #region UserControl
        #region Destructor
        /// <summary>
        /// Besides the designer container, disposes the context menu and the three fonts the
        /// constructor created with new Font.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                m_ContextMenu.Dispose();
                m_Run.Font.Dispose();
                m_Edit.Font.Dispose();
                m_Delete.Font.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        private IContainer components = null;
        private Label l_Caption;

        private void InitializeComponent()
        {
            this.l_Caption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // l_Caption
            // 
            this.l_Caption.BackColor = System.Drawing.Color.Transparent;
            this.l_Caption.Location = new System.Drawing.Point(-3, 0);
            this.l_Caption.Name = "l_Caption";
            this.l_Caption.Size = new System.Drawing.Size(153, 91);
            this.l_Caption.TabIndex = 0;
            this.l_Caption.Text = "Tile";
            this.l_Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_Caption.Leave += new System.EventHandler(this.ButtonPanelTile_Leave);
            this.l_Caption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.l_Caption_MouseUp);
            // 
            // ButtonPanelTile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Aquamarine;
            this.Controls.Add(this.l_Caption);
            base.Name = "ButtonPanelTile";
            this.Size = new System.Drawing.Size(150, 91);
            this.Click += new System.EventHandler(this.ButtonPanelTile_Click);
            this.DoubleClick += new System.EventHandler(this.ButtonPanelTile_DoubleClick);
            this.Leave += new System.EventHandler(this.ButtonPanelTile_Leave);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
