/*
 * Shows a panel of colored tiles, each holding a list of test tasks, and runs a chosen tile's
 * tasks through one shared RunTest. Toolbar buttons, the context menu and the tiles' own events
 * all lead to the same handlers. Those handlers find the current tile by scanning tilePanel for a
 * selected ButtonPanelTile, since no selection is stored. The tiles' order in the flow panel is
 * their display order and the order they are saved in. A configuration is written as Base64 of
 * UTF-16 XML; its path goes into settings and is offered for loading when the form is shown. The
 * isModified flag decides whether closing the form asks to save.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using AIM_Controller.Classes;
using AIM_Controller.Classes.Data;
using AIM_Controller.Classes.Test;
using AIM_Controller.Controls;
using AIMAPI;
using AIMController;
using RALLAREN.Classes;
using Settings = AIM_Controller.Classes.RegistrySettings;

namespace AIM_Controller.Forms
{
    /// <summary>
    /// Enabled state follows the API's connect and disconnect events once the API property has been
    /// set.
    /// </summary>
    public class frmButtonPanel : System.Windows.Forms.Form
    {
        #region Global Variables
        /// <summary>Number of buttons added, used to name new buttons.</summary>
        private int buttonCount = 0;
        /// <summary>
        /// Stays null until the API property is set; loadConfig checks it before asking whether the
        /// API is connected.
        /// </summary>
        private AIMAPI.API api;
        /// <summary>
        /// Set by adding, editing, moving, deleting and clearing tiles, and reset only by a
        /// successful load; formClosing offers to save while it is true.
        /// </summary>
        private bool isModified = false;
        private IContainer components;
        /// <summary>
        /// A single runner shared by every tile: each run replaces its TestItems with the tasks of
        /// the selected tile.
        /// </summary>
        private RunTest runTest = new RunTest();
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because setButtonsEnabled and the menu setup use the
        /// designer-created controls. The menu item fields already exist here because field
        /// initializers run before the constructor body.
        /// </summary>
        public frmButtonPanel()
        {
            InitializeComponent();
            setButtonsEnabled(false);
            runTest.OnComplete += new EventHandler(runTestComplete);
            // Create the context menu.
            toggleToolbarMenuItem.Size = new Size(169, 22);
            // The text is taken from the toolbar's visibility at construction time; panelMouseUp
            // refreshes it later, because toggleToolbar does not.
            toggleToolbarMenuItem.Text = (toolStrip.Visible ? "Hide" : "Show") + " Toolbar";
            toggleToolbarMenuItem.Name = toggleToolbarMenuItem.Text;
            toggleToolbarMenuItem.Image = Icons.hide;
            toggleToolbarMenuItem.Font = new Font(toggleToolbarMenuItem.Font, FontStyle.Bold);
            toggleToolbarMenuItem.Click += new EventHandler(toggleToolbar);
            importMenuItem.Size = new Size(169, 22);
            importMenuItem.Text = "Load Configuration";
            importMenuItem.Name = importMenuItem.Text;
            importMenuItem.Image = Icons.OpenFolder;
            importMenuItem.Font = new Font(importMenuItem.Font, FontStyle.Regular);
            importMenuItem.Click += new EventHandler(importConfigClick);
            saveMenuItem.Size = new Size(169, 22);
            saveMenuItem.Text = "Save Configuration";
            saveMenuItem.Name = saveMenuItem.Text;
            saveMenuItem.Image = Icons.save;
            saveMenuItem.Font = new Font(saveMenuItem.Font, FontStyle.Regular);
            saveMenuItem.Click += new EventHandler(saveConfigClick);
            menuSeparator.Size = new Size(166, 6);
            contextMenu.Items.Add(toggleToolbarMenuItem);
            contextMenu.Items.Add(menuSeparator);
            contextMenu.Items.Add(importMenuItem);
            contextMenu.Items.Add(saveMenuItem);
            // The menu is attached only to tilePanel, so right-clicking the toolbar or the status
            // strip does not open it.
            tilePanel.ContextMenuStrip = contextMenu;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Write-only. Each assignment adds another pair of connect and disconnect handlers and
        /// also hands the API to the shared runner.
        /// </summary>
        public API API
        {
            set
            {
                this.api = value;
                api.OnConnected += new EventHandler(apiConnected);
                api.OnDisconnected += new EventHandler(apiDisconnected);
                runTest.API = value;
            }
        }
        #endregion
        #region Private Methods
        #region Context Menu Methods
        private void toggleToolbar(object sender, EventArgs e)
        {
            toolStrip.Visible = !toolStrip.Visible;
        }
        #endregion
        /// <summary>
        /// Covers only the buttons that act on a selected tile. The clear button ignores the
        /// argument and is enabled whenever the panel has any controls, so clearing stays possible
        /// with nothing selected.
        /// </summary>
        private void setButtonsEnabled(bool enabled)
        {
            deleteButton.Enabled = enabled;
            editButton.Enabled = enabled;
            moveBackButton.Enabled = enabled;
            moveForwardButton.Enabled = enabled;
            runButton.Enabled = enabled;
            clearButton.Enabled = tilePanel.Controls.Count > 0;
        }
        private void apiConnected(object sender, EventArgs e)
        {
            setPanelEnabled(true);
        }
        private void apiDisconnected(object sender, EventArgs e)
        {
            setPanelEnabled(false);
        }
        /// <summary>
        /// Disabling tilePanel blocks clicks on every tile at once; the loop also sets each tile's
        /// own Enable flag. The per-tile buttons are changed only when a tile is selected, and the
        /// run button stays off for a tile with no tasks, since there would be nothing to run.
        /// </summary>
        private void setPanelEnabled(bool enabled)
        {
            foreach (Control widget in tilePanel.Controls)
            {
                if (widget.GetType() == typeof(ButtonPanelTile))
                {
                    ((ButtonPanelTile)widget).Enable = enabled;
                }
            }
            tilePanel.Enabled = enabled;
            addButton.Enabled = enabled;
            if (getSelectedControl() != null)
            {
                setButtonsEnabled(enabled);
                if (getSelectedControl().Tasks.Count == 0)
                {
                    runButton.Enabled = false;
                }
            }
        }
        private void runTestComplete(object sender, EventArgs e)
        {
            statusLabel.Text = "";
        }
        #region Toolbar Button Methods
        /// <summary>
        /// The tile joins the panel before its edit dialog opens and is taken out again if the
        /// dialog returns Cancel. Only an accepted add advances buttonCount, so the default name
        /// counts accepted tiles. For example, after two accepted adds and one cancelled add, the
        /// next tile starts as "Button 2".
        /// </summary>
        private void addButtonClick(object sender, EventArgs e)
        {
            ButtonPanelTile newButtonTile = new ButtonPanelTile();
            newButtonTile.Name = "Button " + this.buttonCount.ToString();
            newButtonTile.TextColor = Color.Black;
            newButtonTile.BackgroundColor = getRandomColor();
            newButtonTile.OnSelected += new EventHandler(tileSelected);
            newButtonTile.OnUnSelected += new EventHandler(tileUnSelected);
            newButtonTile.OnRun += new EventHandler(runSelectedTile);
            newButtonTile.OnEdit += new EventHandler(editSelectedTile);
            newButtonTile.OnDelete += new EventHandler(deleteSelectedTile);
            tilePanel.Controls.Add(newButtonTile);
            if (editButtonTile(newButtonTile, true) ==
                DialogResult.Cancel)
            {
                tilePanel.Controls.Remove(newButtonTile);
            }
            else
            {
                this.buttonCount++;
                isModified = true;
            }
            // The tile may have been removed again, so the clear button is recomputed from the
            // current count.
            clearButton.Enabled =
                tilePanel.Controls.Count > 0;
        }
        /// <summary>
        /// Copies the tile's name, colors and tasks into the dialog and copies them back only when
        /// the result is OK. The dialog is disposed before returning, so callers get only the
        /// DialogResult. Calling Add() switches the dialog into its new-tile mode when add is true.
        /// </summary>
        private DialogResult editButtonTile(ButtonPanelTile widget,
            bool add)
        {
            frmEditButtonPanelTile frmNewButtonPanel = new frmEditButtonPanelTile();
            frmNewButtonPanel.Name = widget.Name;
            if (add)
            {
                frmNewButtonPanel.Add();
            }
            frmNewButtonPanel.API = api;
            frmNewButtonPanel.Tasks = widget.Tasks;
            frmNewButtonPanel.TextColor = widget.TextColor;
            frmNewButtonPanel.BackgroundColor = widget.BackgroundColor;
            DialogResult result = frmNewButtonPanel.ShowDialog();
            if (frmNewButtonPanel.DialogResult == DialogResult.OK)
            {
                widget.Name = frmNewButtonPanel.Name;
                widget.TextColor = frmNewButtonPanel.TextColor;
                widget.BackgroundColor = frmNewButtonPanel.BackgroundColor;
                widget.Tasks = frmNewButtonPanel.Tasks;
                isModified = true;
            }
            frmNewButtonPanel.Dispose();
            return result;
        }
        /// <summary>
        /// Next(0, 9) returns 0 to 8, and each of those values has its own case, so the result is
        /// always one of the nine fixed colors below.
        /// </summary>
        private Color getRandomColor()
        {
            Color color = Color.Beige;
            Random randomNumber = new Random();
            switch (randomNumber.Next(0, 9))
            {
                case 0:
                    color = Color.FromArgb(176, 212, 241);
                    break;
                case 1:
                    color = Color.FromArgb(133, 188, 233);
                    break;
                case 2:
                    color = Color.FromArgb(089, 165, 226);
                    break;
                case 3:
                    color = Color.FromArgb(176, 180, 241);
                    break;
                case 4:
                    color = Color.FromArgb(133, 139, 233);
                    break;
                case 5:
                    color = Color.FromArgb(089, 098, 226);
                    break;
                case 6:
                    color = Color.FromArgb(206, 176, 241);
                    break;
                case 7:
                    color = Color.FromArgb(179, 133, 233);
                    break;
                case 8:
                    color = Color.FromArgb(152, 089, 226);
                    break;
            }
            return color;
        }
        /// <summary>
        /// The GetType() comparison matches only exact ButtonPanelTile senders, not subclasses.
        /// After the other tiles are unselected, getSelectedControl can return only this tile.
        /// </summary>
        private void tileSelected(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(
                ButtonPanelTile))
            {
                ButtonPanelTile buttonTile = (
                    ButtonPanelTile)sender;
                // Mono raises no Leave when another tile is clicked: unselect the others here
                foreach (Control control in tilePanel.Controls)
                    if (control != buttonTile && control.GetType() == typeof(ButtonPanelTile))
                        ((ButtonPanelTile)control).UnSelect();
                setButtonsEnabled(true);
                if (buttonTile.Tasks.Count == 0)
                {
                    runButton.Enabled = false;
                }
            }
        }
        private void tileUnSelected(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(
                ButtonPanelTile))
            {
                ButtonPanelTile buttonTile = (
                    ButtonPanelTile)sender;
                // Any tile losing selection disables the per-tile buttons, even if another tile
                // then becomes selected. tileSelected turns them back on in that case.
                setButtonsEnabled(false);
            }
        }
        /// <summary>
        /// Reached from the toolbar button and from a tile's OnRun event. Either way it runs the
        /// selected tile, not necessarily the sender.
        /// </summary>
        private void runSelectedTile(object sender, EventArgs e)
        {
            ButtonPanelTile selectedControl = getSelectedControl();
            if (selectedControl != null)
            {
                // The per-tile buttons are turned off for the run; runTestComplete only clears the
                // status text.
                setButtonsEnabled(false);
                if (selectedControl.Tasks.Count > 0)
                {
                    statusLabel.Text =
                        "Running " + selectedControl.Name;
                    // Refresh repaints now, so the "Running" text is visible before Start is
                    // called.
                    this.Refresh();
                    // The count is reset and Repeat is turned off, so each click runs the tile's
                    // tasks once from a fresh count.
                    runTest.ResetCount();
                    runTest.Repeat = false;
                    runTest.TestItems =
                        selectedControl.Tasks;
                    runTest.Start();
                }
            }
        }
        /// <summary>
        /// A click on the empty area of the panel clears the selection from every tile.
        /// </summary>
        private void panelClick(object sender, EventArgs e)
        {
            foreach (Control control in tilePanel.Controls)
            {
                if (control.GetType() == typeof(
                    ButtonPanelTile))
                {
                    ((ButtonPanelTile)
                        control).UnSelect();
                }
            }
            setButtonsEnabled(false);
        }
        /// <summary>
        /// Keeps scanning after a match, so if several tiles report IsSelected, the last one in
        /// panel order is returned. It returns null when none is selected or the panel is empty.
        /// </summary>
        private ButtonPanelTile getSelectedControl()
        {
            ButtonPanelTile selectedButtonTile = null;
            foreach (Control widget in tilePanel.Controls)
            {
                if (widget.GetType() == typeof(ButtonPanelTile))
                {
                    ButtonPanelTile ctlButtonTile = (ButtonPanelTile)widget;
                    if (ctlButtonTile.IsSelected)
                    {
                        selectedButtonTile = ctlButtonTile;
                    }
                }
            }
            return selectedButtonTile;
        }
        /// <summary>
        /// Returns the child index in tilePanel.Controls, which is the tile's position in the flow
        /// layout, or -1 when nothing is selected.
        /// </summary>
        private int getSelectedControlPosition()
        {
            int selectedControl = -1;
            foreach (Control control in tilePanel.Controls)
            {
                if (control.GetType() == typeof(
                    ButtonPanelTile))
                {
                    ButtonPanelTile widget =
                        (ButtonPanelTile)control;
                    if (widget.IsSelected)
                    {
                        selectedControl = tilePanel.Controls.GetChildIndex(widget);
                    }
                }
            }
            return selectedControl;
        }
        /// <summary>
        /// Moves the tile one place later in the flow order. With four tiles and the selected one
        /// at index 2, it goes to index 3; at index 3 nothing changes and isModified stays as it
        /// was. Layout is suspended so the panel reflows once.
        /// </summary>
        private void moveForward(object sender, EventArgs e)
        {
            int index = getSelectedControlPosition();
            if (index != -1)
            {
                tilePanel.SuspendLayout();
                if (index < (tilePanel.Controls.Count - 1))
                {
                    tilePanel.Controls.SetChildIndex(
                        getSelectedControl(), index + 1);
                    isModified = true;
                }
                tilePanel.ResumeLayout();
            }
        }
        /// <summary>
        /// Mirror of moveForward: index 1 goes to 0, and a tile already at index 0 stays put.
        /// </summary>
        private void moveBack(object sender, EventArgs e)
        {
            int index = getSelectedControlPosition();
            if (index != -1)
            {
                tilePanel.SuspendLayout();
                if (index > 0)
                {
                    tilePanel.Controls.SetChildIndex(
                        getSelectedControl(), index - 1);
                    isModified = true;
                }
                tilePanel.ResumeLayout();
            }
        }
        /// <summary>
        /// Reached from the toolbar and from a tile's OnDelete event. A tile with no tasks is
        /// removed without asking. A tile with tasks asks first, with No as the default button, so
        /// pressing Enter keeps it.
        /// </summary>
        private void deleteSelectedTile(object sender, EventArgs e)
        {
            ButtonPanelTile selectedControl = getSelectedControl();
            if (selectedControl != null)
            {
                bool remove = true;
                if (selectedControl.Tasks.Count > 0)
                {
                    if (MessageBoxEx.Show(this,
                        "Are you sure you want to remove this button?",
                        "Delete Button", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        remove = false;
                    }
                }
                if (remove)
                {
                    tilePanel.Controls.Remove(selectedControl);
                    isModified = true;
                }
            }
            if (tilePanel.Controls.Count > 0)
            {
                clearButton.Enabled = true;
            }
            else
            {
                clearButton.Enabled = false;
            }
        }
        private void editSelectedTile(object sender, EventArgs e)
        {
            ButtonPanelTile selectedControl = getSelectedControl();
            if (selectedControl != null)
            {
                editButtonTile(
                    selectedControl, false);
            }
        }

        private void saveConfigClick(object sender, EventArgs e)
        {
            saveConfig();
        }
        /// <summary>
        /// The dialog's return value is not checked: a new SaveFileDialog has an empty FileName,
        /// and that stays empty if the user cancels, so the FileName test below stands in for the
        /// OK check.
        /// </summary>
        private void saveConfig()
        {
            SaveFileDialog exportConfigDialog = new SaveFileDialog();
            exportConfigDialog.Title = "Save Configuration";
            exportConfigDialog.Filter = "All Files (*.*)|*.*";
            exportConfigDialog.OverwritePrompt = true;
            // With AddExtension set, a name typed without an extension gets ".cbl" appended.
            exportConfigDialog.DefaultExt = "cbl";
            exportConfigDialog.AddExtension = true;
            // The dialog opens in the folder of the last saved or loaded configuration, but only
            // while that file still exists.
            if (File.Exists(Settings.ButtonPanelFile))
            {
                exportConfigDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(Settings.ButtonPanelFile));
            }
            exportConfigDialog.ShowDialog();
            if (exportConfigDialog.FileName != string.Empty)
            {
                // Only the data of each tile is kept; the event handlers are wired again on load.
                // List order follows the panel's child order, so the saved order is the display
                // order.
                List<ButtonTile> data = new List<ButtonTile>();
                foreach (Control control in tilePanel.Controls)
                {
                    if (control.GetType() == typeof(ButtonPanelTile))
                    {
                        ButtonPanelTile widget = (ButtonPanelTile)control;
                        ButtonTile tile = new ButtonTile();
                        tile.Name = widget.Name;
                        tile.TextColor = widget.TextColor;
                        tile.BackColor = widget.BackgroundColor;
                        tile.TestItems = widget.Tasks;
                        data.Add(tile);
                    }
                }
                try
                {
                    // The root element is named CONFIG, and the empty namespace entry stops the
                    // xsi and xsd declarations being written. loadConfig must use the same type
                    // and root name to read the file back.
                    XmlSerializer xmlSerializer = new XmlSerializer(
                        typeof(List<ButtonTile>), new XmlRootAttribute("CONFIG"));
                    XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces(new[] 
                    {
                        XmlQualifiedName.Empty 
                    });
                    StringWriter writer = new StringWriter();
                    xmlSerializer.Serialize(writer, data, xmlNamespaces);
                    // UnicodeEncoding gives UTF-16 bytes, which match the utf-16 declaration that
                    // StringWriter puts in the XML. Base64 then turns them into plain text; for
                    // example, the text "A" becomes the bytes 41 00 and then "QQA=".
                    UnicodeEncoding encoding = new UnicodeEncoding();
                    string dataEncoded = Convert.ToBase64String(encoding.GetBytes(writer.ToString()));
                    File.WriteAllText(exportConfigDialog.FileName, dataEncoded);
                    // The remembered path changes only after the write succeeds, so a failed save
                    // keeps the previous file for formShown.
                    Settings.ButtonPanelFile = exportConfigDialog.FileName;
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(this, "Export Configuration failed!\n\n" + ex.Message,
                        "AIM Controller", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Confirmation is needed only when the panel already has controls; with an empty panel the
        /// replace flag stays Yes and the file dialog opens at once.
        /// </summary>
        private void importConfigClick(object sender, EventArgs e)
        {
            DialogResult replace = DialogResult.Yes;
            if (tilePanel.Controls.Count > 0)
            {
                replace = MessageBoxEx.Show(this,
                    "Replace your current Button Panel?",
                    "Import Configuration", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
            }
            if (replace == DialogResult.Yes)
            {
                OpenFileDialog openConfig = new OpenFileDialog();
                openConfig.Title = "Load Configuration";
                openConfig.Filter = "All Files (*.*)|*.*";
                openConfig.Multiselect = false;
                if (File.Exists(Settings.ButtonPanelFile))
                {
                    openConfig.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(Settings.ButtonPanelFile));
                }
                // As in saveConfig, a cancelled dialog leaves FileName empty and nothing is
                // loaded.
                openConfig.ShowDialog();
                if (openConfig.FileName != string.Empty)
                {
                    loadConfig(openConfig.FileName);
                }
            }
        }
        /// <summary>
        /// Reverses saveConfig: it reads the text, decodes the Base64, and deserializes the XML.
        /// Every step that can fail runs before the panel is cleared, so an unreadable file reports
        /// the error and leaves the current tiles in place. The path is not stored in settings
        /// here.
        /// </summary>
        private void loadConfig(string sourcePath)
        {
            try
            {
                List<ButtonTile> data = new List<ButtonTile>();
                XmlSerializer xmlSerializer = new XmlSerializer(
                    typeof(List<ButtonTile>), new XmlRootAttribute("CONFIG"));
                StreamReader reader = new StreamReader(sourcePath);
                string content = reader.ReadToEnd();
                reader.Close();
                // Throws FormatException for text that is not valid Base64; the catch below
                // reports it.
                byte[] buffer = Convert.FromBase64String(content);
                MemoryStream memoryStream = new MemoryStream(buffer);
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the reader does not fetch outside
                // entities while parsing the file.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                data = (List<ButtonTile>)xmlSerializer.Deserialize(XmlReader.Create(memoryStream, readerSettings));
                // Disposing a control removes it from its parent, so index 0 is always the next
                // remaining control and the loop ends when the panel is empty.
                while (tilePanel.Controls.Count > 0)
                    tilePanel.Controls[0].Dispose();
                if (data != null)
                {
                    foreach (ButtonTile tile in data)
                    {
                        ButtonPanelTile widget = new ButtonPanelTile();
                        widget.Name = tile.Name;
                        widget.TextColor = tile.TextColor;
                        widget.BackgroundColor = tile.BackColor;
                        widget.Tasks = tile.TestItems;
                        // Loaded tiles get the same five handlers that addButtonClick attaches to
                        // a new tile.
                        widget.OnSelected += new EventHandler(tileSelected);
                        widget.OnUnSelected += new EventHandler(tileUnSelected);
                        widget.OnRun += new EventHandler(runSelectedTile);
                        widget.OnEdit += new EventHandler(editSelectedTile);
                        widget.OnDelete += new EventHandler(deleteSelectedTile);
                        tilePanel.Controls.Add(widget);
                    }
                }
                // The clear button is only switched on here; an empty load leaves it as the clear
                // loop left it.
                if (tilePanel.Controls.Count > 0)
                {
                    clearButton.Enabled = true;
                }
                // A freshly loaded panel matches its file, so closing right after a load does not
                // ask to save.
                isModified = false;
                // Tiles load enabled. They are disabled only when an API is known and
                // disconnected; with no API set they stay enabled.
                if (api != null)
                {
                    if (!api.IsConnected)
                    {
                        setPanelEnabled(false);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "Import Configuration failed!\n\n" + ex.Message,
                    "AIM Controller", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// No is the default button. isModified is set even though the panel is now empty, so
        /// closing after a clear still offers to save.
        /// </summary>
        private void clearPanel(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show(this, "Clear your current Button Panel?",
                "Clear Configuration", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                while (tilePanel.Controls.Count > 0)
                    tilePanel.Controls[0].Dispose();
                clearButton.Enabled = false;
                isModified = true;
            }
        }
        /// <summary>
        /// Runs once the window is visible, so the prompt has the form as its owner. Yes is the
        /// default here.
        /// </summary>
        private void formShown(object sender, EventArgs e)
        {
            if (Settings.ButtonPanelFile != String.Empty)
            {
                if (File.Exists(Settings.ButtonPanelFile))
                {
                    if (MessageBoxEx.Show(this, "Do you want to load your saved Button Panel from " +
                        Path.GetFileName(Settings.ButtonPanelFile) + "?",
                        "Load Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        loadConfig(Settings.ButtonPanelFile);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// The close is never cancelled. Choosing Yes opens the save dialog, and cancelling that
        /// dialog still lets the form close.
        /// </summary>
        private void formClosing(object sender, FormClosingEventArgs e)
        {
            if (isModified)
            {
                if (MessageBoxEx.Show(this, "Save your Button Panel configuration?",
                "Save Configuration", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    saveConfig();
                }
            }
        }
        /// <summary>
        /// Keeps the context menu item's Hide/Show text in step with the toolbar each time the
        /// mouse is released on the panel.
        /// </summary>
        private void panelMouseUp(object sender, MouseEventArgs e)
        {
            toggleToolbarMenuItem.Text =
                (toolStrip.Visible ? "Hide" : "Show") + " Toolbar";
        }
        private void formLoad(object sender, EventArgs e)
        {
            WindowStates.Instance(this);
        }
        #endregion
        #region Dispose
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form's code, so the null check keeps this from
            // throwing.
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Designer setup. Several toolbar buttons share handlers with the tile events and the
        /// context menu: delete, edit, run, toggle, import and export all lead to the same methods
        /// used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmButtonPanel));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.runButton = new System.Windows.Forms.ToolStripButton();
            this.separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.moveForwardButton = new System.Windows.Forms.ToolStripButton();
            this.moveBackButton = new System.Windows.Forms.ToolStripButton();
            this.separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.importButton = new System.Windows.Forms.ToolStripButton();
            this.exportButton = new System.Windows.Forms.ToolStripButton();
            this.separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.tilePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addButton,
            this.deleteButton,
            this.separator1,
            this.editButton,
            this.separator2,
            this.clearButton,
            this.separator3,
            this.runButton,
            this.separator4,
            this.moveForwardButton,
            this.moveBackButton,
            this.separator5,
            this.importButton,
            this.exportButton,
            this.separator6,
            this.toggleToolbarButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(661, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // addButton
            // 
            this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addButton.Image = global::AIMController.Icons.greenplus;
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(23, 22);
            this.addButton.ToolTipText = "Add Button";
            this.addButton.Click += new System.EventHandler(this.addButtonClick);
            // 
            // deleteButton
            // 
            this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteButton.Image = global::AIMController.Icons.redcross;
            this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(23, 22);
            this.deleteButton.ToolTipText = "Delete Button";
            this.deleteButton.Click += new System.EventHandler(this.deleteSelectedTile);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(6, 25);
            // 
            // editButton
            // 
            this.editButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editButton.Image = global::AIMController.Icons.edit;
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(23, 22);
            this.editButton.Text = "Edit Button";
            this.editButton.ToolTipText = "Edit Button";
            this.editButton.Click += new System.EventHandler(this.editSelectedTile);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            this.separator2.Size = new System.Drawing.Size(6, 25);
            // 
            // clearButton
            // 
            this.clearButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clearButton.Image = global::AIMController.Icons.clear;
            this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(23, 22);
            this.clearButton.Text = "New Button Panel";
            this.clearButton.Click += new System.EventHandler(this.clearPanel);
            // 
            // separator3
            // 
            this.separator3.Name = "separator3";
            this.separator3.Size = new System.Drawing.Size(6, 25);
            // 
            // runButton
            // 
            this.runButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.runButton.Image = global::AIMController.Icons.run;
            this.runButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(23, 22);
            this.runButton.ToolTipText = "Run Button";
            this.runButton.Click += new System.EventHandler(this.runSelectedTile);
            // 
            // separator4
            // 
            this.separator4.Name = "separator4";
            this.separator4.Size = new System.Drawing.Size(6, 25);
            // 
            // moveForwardButton
            // 
            this.moveForwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveForwardButton.Image = global::AIMController.Icons.Down;
            this.moveForwardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveForwardButton.Name = "moveForwardButton";
            this.moveForwardButton.Size = new System.Drawing.Size(23, 22);
            this.moveForwardButton.ToolTipText = "Move Forward";
            this.moveForwardButton.Click += new System.EventHandler(this.moveForward);
            // 
            // moveBackButton
            // 
            this.moveBackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveBackButton.Image = global::AIMController.Icons.Up;
            this.moveBackButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveBackButton.Name = "moveBackButton";
            this.moveBackButton.Size = new System.Drawing.Size(23, 22);
            this.moveBackButton.ToolTipText = "Move Back";
            this.moveBackButton.Click += new System.EventHandler(this.moveBack);
            // 
            // separator5
            // 
            this.separator5.Name = "separator5";
            this.separator5.Size = new System.Drawing.Size(6, 25);
            // 
            // importButton
            // 
            this.importButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importButton.Image = ((System.Drawing.Image)(resources.GetObject("importButton.Image")));
            this.importButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(23, 22);
            this.importButton.Text = "Import Button Panel";
            this.importButton.ToolTipText = "Import Button Panel";
            this.importButton.Click += new System.EventHandler(this.importConfigClick);
            // 
            // exportButton
            // 
            this.exportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportButton.Image = global::AIMController.Icons.save;
            this.exportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(23, 22);
            this.exportButton.Text = "Export Button Panel";
            this.exportButton.ToolTipText = "Export Button Panel";
            this.exportButton.Click += new System.EventHandler(this.saveConfigClick);
            // 
            // separator6
            // 
            this.separator6.Name = "separator6";
            this.separator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toggleToolbarButton
            // 
            this.toggleToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toggleToolbarButton.Image = global::AIMController.Icons.hide;
            this.toggleToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toggleToolbarButton.Name = "toggleToolbarButton";
            this.toggleToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.toggleToolbarButton.ToolTipText = "Show/Hide Toolbar";
            this.toggleToolbarButton.Click += new System.EventHandler(this.toggleToolbar);
            // 
            // tilePanel
            // 
            this.tilePanel.AutoScroll = true;
            this.tilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tilePanel.Location = new System.Drawing.Point(0, 25);
            this.tilePanel.Name = "tilePanel";
            this.tilePanel.Padding = new System.Windows.Forms.Padding(5);
            this.tilePanel.Size = new System.Drawing.Size(661, 113);
            this.tilePanel.TabIndex = 1;
            this.tilePanel.Click += new System.EventHandler(this.panelClick);
            this.tilePanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMouseUp);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 138);
            this.statusStrip.Name = "statusStrip1";
            this.statusStrip.Size = new System.Drawing.Size(661, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // frmButtonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 160);
            this.Controls.Add(this.tilePanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmButtonPanel";
            this.Text = "Button Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formClosing);
            this.Load += new System.EventHandler(this.formLoad);
            this.Shown += new System.EventHandler(this.formShown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        // Global Variables
        private ContextMenuStrip contextMenu = new ContextMenuStrip();
        /// <summary>
        /// These menu items are created at field initialization and are given their text, icons and
        /// handlers in the constructor, not in InitializeComponent.
        /// </summary>
        private ToolStripMenuItem toggleToolbarMenuItem = new ToolStripMenuItem();
        private ToolStripMenuItem importMenuItem = new ToolStripMenuItem();
        private ToolStripMenuItem saveMenuItem = new ToolStripMenuItem();
        private ToolStripSeparator menuSeparator =
            new ToolStripSeparator();

        // Local Controls
        private ToolStrip toolStrip;
        /// <summary>
        /// A FlowLayoutPanel, so each tile's child index sets where it appears, and the move
        /// buttons work by changing that index.
        /// </summary>
        private FlowLayoutPanel tilePanel;
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;

        private ToolStripSeparator separator1;
        private ToolStripButton exportButton;
        private StatusStrip statusStrip;
        private ToolStripButton editButton;
        private ToolStripSeparator separator3;
        private ToolStripButton importButton;
        private ToolStripButton moveBackButton;
        private ToolStripButton moveForwardButton;
        private ToolStripSeparator separator5;
        /// <summary>
        /// Stays disabled for a selected tile with no tasks; see tileSelected and setPanelEnabled.
        /// </summary>
        private ToolStripButton runButton;
        private ToolStripSeparator separator4;
        /// <summary>
        /// Its enabled state depends only on whether the panel has controls, never on the
        /// selection.
        /// </summary>
        private ToolStripButton clearButton;
        private ToolStripSeparator separator2;
        private ToolStripStatusLabel statusLabel;
        private ToolStripSeparator separator6;
        private ToolStripButton toggleToolbarButton;
    }
}
