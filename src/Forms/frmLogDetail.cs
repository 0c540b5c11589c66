/*
 * Shows the selected row of a ListViewExtended in a detail window, filling read-only date, time,
 * action and type fields and a rich text box from that row's columns. Assigning ListView
 * subscribes the form to the list's add events and loads the current selection. SetMessage picks
 * XML, HTTP-style or plain rendering for the message text. The list's selection is the shared
 * state: the navigation buttons change it and then reload, while UpdateSelection and
 * UpdateNavigationButtons keep the position label and button states in step. Window bounds come
 * from the StoreWindowState singleton when the form is built and are written back when it closes.
 */
#region Using Directives

using AIM_Controller.Classes;
using AIM_Controller.Controls;

using AIMController;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace AIM_Controller.Forms
{
	/// <summary>
	/// A form to display transmission data from a sample item.
	/// </summary>
	public class frmLogDetail : Form
	{
		#region Class Variables

		/// <summary>
		/// Process-wide bounds store; the constructor reads it and FormClosing writes it, so each
		/// new detail window opens where the last one closed.
		/// </summary>
		private StoreWindowState windowState;
		/// <summary>
		/// Null until the ListView property is assigned, which is why the handlers test it before
		/// use.
		/// </summary>
		private ListViewExtended listView;
		private string formName;

		#endregion

		#region Windows Forms Designer Generated Code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitMain;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.TextBox txtAction;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.TextBox txtTime;
		private System.Windows.Forms.SplitContainer splitBody;
		private System.Windows.Forms.RichTextBox rtbDetail;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.SplitContainer splitNavigation;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Label lblPosition;
		private System.Windows.Forms.Button btnLast;
		private System.Windows.Forms.Button btnFirst;
		
		#endregion

		#region Construtor

		/// <summary>
		/// Class constructor
		/// </summary>
		public frmLogDetail()
		{
			InitializeComponent();

			// Makes the designer's starting size the smallest size the user can shrink the form
			// to.
			MinimumSize = Size;

			formName = Name;
			ActiveControl = btnClose;
			windowState = StoreWindowState.Instance;

			// Saved bounds are applied only once the store reports them as set; otherwise the
			// designer's position and size stay.
			if (windowState.Set)
			{
				Top = windowState.PositionTop;
				Left = windowState.PositionLeft;
				Width = windowState.Width;
				Height = windowState.Height;
			}
		}
		
		#endregion

		/// <summary>
		/// Gets and sets the listview data that the form bases itself off.
		/// </summary>
		public ListViewExtended ListView
		{
			get
			{
				return listView;
			}
			set
			{
				// The value must not be null, because the subscriptions below dereference it at
				// once. Each assignment adds another pair of handlers, and FormClosing removes
				// them only from the list held at close time.
				listView = value;
				listView.ItemAdded += new ListViewExtended.ListViewItemDelegate(ListView_ItemAdded);
				listView.ItemRangeAdded +=
					new ListViewExtended.ListViewItemRangeDelegate(ListView_ItemRangeAdded);
				// Fills the form straight away, so a list that already has a selection is shown
				// without any user action.
				LoadSelectedItem();
			}
		}

		/// <summary>
		/// Loads the selected item data into the form.
		/// </summary>
		private void LoadSelectedItem()
		{
			if (listView != null)
			{
				// With no selected row nothing changes, and the fields keep whatever they showed
				// before.
				if (listView.SelectedItems.Count > 0)
				{
					try
					{
						ListViewItem item = listView.SelectedItems[0];

						// Columns are found by key through ColumnIndex, which falls back to column
						// 0. A missing column therefore shows the first column's text instead of
						// failing.
						txtDate.Text = item.SubItems[
							ColumnIndex(StringTable.Get(2190))].Text;
						txtTime.Text = item.SubItems[
							ColumnIndex(StringTable.Get(2199))].Text;
						txtAction.Text = item.SubItems[
							ColumnIndex(StringTable.Get(2208))].Text;
						txtType.Text = item.SubItems[
							ColumnIndex(StringTable.Get(2221))].Text;
						SetMessage(item.SubItems[
							ColumnIndex(StringTable.Get(2230))].Text);
						// The position is 1-based: with index 2 selected among 10 rows, the label
						// reads 3 and 10, joined by StringTable fragments.
						lblPosition.Text = StringTable.Get(18904)
							+ (listView.SelectedItems[0].Index + 1).ToString()
							+ StringTable.Get(18907)
							+ listView.Items.Count.ToString() + StringTable.Get(4204);
						// Focusing the row and scrolling it into view keeps the list in step with
						// what the form displays.
						listView.FocusedItem = listView.SelectedItems[0];
						listView.EnsureVisible(listView.SelectedIndices[0]);
						UpdateSelection();
						UpdateNavigationButtons();
					}
					catch (Exception ex)
					{
						// Any failure while filling the form, such as a row with fewer subitems
						// than the column index, is reported in a message box and goes no further.
						MessageBoxEx.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Updates the form after a new item has been selected in the ListView.
		/// </summary>
		private void UpdateSelection()
		{
			// This also runs from the add events, so it must cope with an empty selection. In that
			// case it shows a fixed text and disables all four navigation buttons.
			if (listView.SelectedItems.Count > 0)
			{
				int selectedIndex = listView.SelectedItems[0].Index + 1;

				if (selectedIndex < 1)
				{
					selectedIndex = 1;
				}

				lblPosition.Text = StringTable.Get(18904) + selectedIndex.ToString()
					+ StringTable.Get(18907) + listView.Items.Count.ToString()
					+ StringTable.Get(4204);

				UpdateNavigationButtons();
			}
			else
			{
				lblPosition.Text = StringTable.Get(18916);
				btnPrevious.Enabled = false;
				btnFirst.Enabled = false;
				btnNext.Enabled = false;
				btnLast.Enabled = false;
			}
		}

		/// <summary>
		/// Enables or disables the navigation buttons based on the current selection.
		/// </summary>
		private void UpdateNavigationButtons()
		{
			if (listView != null)
			{
				if (listView.Items.Count > 0)
				{
					// First/Previous are disabled on row 0 and Next/Last on the final row. With 5
					// rows and index 4 selected, only First/Previous stay enabled; with a single
					// row, all four are disabled.
					if (listView.SelectedItems[0].Index == 0)
					{
						btnPrevious.Enabled = false;
						btnFirst.Enabled = false;
					}
					else
					{
						btnPrevious.Enabled = true;
						btnFirst.Enabled = true;
					}

					if (listView.SelectedItems[0].Index == listView.Items.Count - 1)
					{
						btnNext.Enabled = false;
						btnLast.Enabled = false;
					}
					else
					{
						btnNext.Enabled = true;
						btnLast.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Processes a string to be better looking based on its contents.
		/// </summary>
		/// <param name="message">
		/// The text that we are going to process.
		/// </param>
		public void SetMessage(string message)
		{
			// The checks run in order, so a message containing the first marker gets XML rendering
			// even if it also starts with the second marker. The message must not be null.
			if (message.Contains(StringTable.Get(18951)))
			{
				// Assigning Text first makes the control build its own RTF, which is then
				// rewritten and assigned back.
				rtbDetail.Text = XMLTools.FormatXML(message);
				rtbDetail.Rtf = XMLTools.FormatRTF(rtbDetail.Rtf);
			}
			else if (message.StartsWith(StringTable.Get(18960)))
			{
				rtbDetail.Text = message;
				rtbDetail.Rtf = FormatHTTPRTF(rtbDetail.Rtf);
			}
			else
			{
				// Clearing the RTF first removes colouring left over from a previous message
				// before the plain text goes in.
				rtbDetail.Rtf = String.Empty;
				rtbDetail.Text = message;
			}
		}

		#region Event Handler Methods

		/// <summary>
		/// When the ListView currently being used has a new item added, update the form
		/// with a call to UpdateSelection().
		/// </summary>
		private void ListView_ItemAdded(ListViewItem item)
		{
			// An added row changes the total in the position label, so the label is rebuilt.
			UpdateSelection();
		}

		/// <summary>
		/// When the ListView currently being used has new items added, update the form
		/// with a call to UpdateSelection().
		/// </summary>
		private void ListView_ItemRangeAdded(ListViewItem[] items)
		{
			UpdateSelection();
		}

		/// <summary>
		/// When the Close button is clicked, close this form.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Formats a string with many tags to be displayable in a RichTextBox control.
		/// </summary>
		/// <param name="strRTF">The string to be formatted.</param>
		/// <returns><see langword="String"/> formatted string.</returns>
		public string FormatXMLRTF(string strRTF)
		{
			// These three flags pair up occurrences of '$', '#' and '@'. The first occurrence
			// opens a coloured span before the character, the next closes it with a reset after
			// the character, and so on in alternation.
			bool inDollar = false;
			bool inHash = false;
			bool inAt = false;

			string colorTable = StringTable.Get(18969);
			string colorReset = StringTable.Get(19211);
			string tagColor = StringTable.Get(19222);
			string declarationColor = StringTable.Get(19233);
			string bracketColor = StringTable.Get(19244);
			string atColor = StringTable.Get(19255);
			string hashColor = StringTable.Get(19266);
			int colorTableStart = strRTF.IndexOf(StringTable.Get(19277));
			int colorTableEnd, headerIndex, insertIndex;

			// When the marker is found, text from it up to but not including the next '}' is
			// replaced by this form's colour table, so the existing closing brace is kept.
			if (colorTableStart != -1)
			{
				colorTableEnd = strRTF.IndexOf('}', colorTableStart);
				strRTF = strRTF.Remove(colorTableStart, colorTableEnd - colorTableStart);
				strRTF = strRTF.Insert(colorTableStart, colorTable);
			}
			else
			{
				// Otherwise the table goes in, with a prefix, before the first '{' after the
				// header marker. If no '{' follows, it goes one character before the next '}'.
				headerIndex = strRTF.IndexOf(StringTable.Get(19296));
				insertIndex = strRTF.IndexOf('{', headerIndex);

				if (insertIndex == -1)
				{
					insertIndex = strRTF.IndexOf('}', headerIndex) - 1;
				}

				strRTF = strRTF.Insert(insertIndex, StringTable.Get(19305) + colorTable);
			}

			// The trailing reset returns any text after the last coloured span to the default
			// colour.
			strRTF += colorReset;

			// Each insertion lengthens the string, and the fixed increments step i past the
			// inserted codes so the same character is not handled twice. Those counts are tied to
			// the lengths of the inserted strings.
			for (int i = 0; i < strRTF.Length; i++)
			{
				switch (strRTF[i])
				{
					case '<':
						// A '<' followed by '!' or '?' gets the declaration colour for its name,
						// and any other '<' gets the tag colour. In both cases the bracket colour
						// goes before the '<'.
						if (strRTF[i + 1] == '!' || strRTF[i + 1] == '?')
						{
							strRTF = strRTF.Insert(i + 1, declarationColor);
						}
						else
						{
							strRTF = strRTF.Insert(i + 1, tagColor);
						}

						strRTF = strRTF.Insert(i, bracketColor);
						i += 6;
						break;
					case '>':
						strRTF = strRTF.Insert(i + 1, colorReset);

						// When '>' follows a '-', the bracket colour starts two characters
						// earlier, so in "-->" all three characters share it.
						if (strRTF[i - 1] == '-')
						{
							strRTF = strRTF.Insert(i - 2, bracketColor);
							i += 8;
						}
						else
						{
							strRTF = strRTF.Insert(i, bracketColor);
							i += 6;
						}

						break;
					case '$':
						if (!inDollar)
						{
							strRTF = strRTF.Insert(i, bracketColor);
						}
						else
						{
							strRTF = strRTF.Insert(i + 1, colorReset);
						}

						inDollar = !inDollar;
						i += 5;
						break;
					case '@':
						if (!inAt)
						{
							strRTF = strRTF.Insert(i, atColor);
						}
						else
						{
							strRTF = strRTF.Insert(i + 1, colorReset);
						}

						inAt = !inAt;
						i += 5;
						break;
					case '#':
						if (!inHash)
						{
							strRTF = strRTF.Insert(i, hashColor);
						}
						else
						{
							strRTF = strRTF.Insert(i + 1, colorReset);
						}

						inHash = !inHash;
						i += 5;
						break;
					case '~':
						strRTF = strRTF.Insert(i, declarationColor);
						i += 5;
						break;
					case '|':
						strRTF = strRTF.Insert(i + 1, colorReset);
						strRTF = strRTF.Insert(i, bracketColor);
						i += 6;
						break;
				}
			}

			return strRTF;
		}

		public string FormatHTTPRTF(string strRTF)
		{
			string colorTable = StringTable.Get(18969);
			string colorReset = StringTable.Get(19211);
			string tagColor = StringTable.Get(19222);
			string declarationColor = StringTable.Get(19233);
			string bracketColor = StringTable.Get(19244);
			// The colour table is prepared the same way as in FormatXMLRTF.
			int colorTableStart = strRTF.IndexOf(StringTable.Get(19277));
			string marker;
			int markerIndex, colorTableEnd, headerIndex, insertIndex;

			if (colorTableStart != -1)
			{
				colorTableEnd = strRTF.IndexOf('}', colorTableStart);
				strRTF = strRTF.Remove(colorTableStart, colorTableEnd - colorTableStart);
				strRTF = strRTF.Insert(colorTableStart, colorTable);
			}
			else
			{
				headerIndex = strRTF.IndexOf(StringTable.Get(19296));
				insertIndex = strRTF.IndexOf('{', headerIndex);

				if (insertIndex == -1)
				{
					insertIndex = strRTF.IndexOf('}', headerIndex) - 1;
				}

				strRTF = strRTF.Insert(insertIndex, StringTable.Get(19305) + colorTable);
			}

			marker = StringTable.Get(19310);
			int markerStart, markerEnd;

			// The text following the first marker, up to the next terminator string, is given the
			// declaration colour.
			if (strRTF.IndexOf(marker) > -1)
			{
				markerStart = strRTF.IndexOf(marker);
				strRTF = strRTF.Insert(markerStart + marker.Length, declarationColor);
				markerEnd = strRTF.IndexOf(StringTable.Get(19325), markerStart + marker.Length + declarationColor.Length);
				strRTF = strRTF.Insert(markerEnd, colorReset);
			}

			// The earlier insertions all came after the marker, so this finds the same position
			// again. The marker itself is then wrapped in the bracket colour and a reset.
			markerIndex = strRTF.IndexOf(marker);
			if (markerIndex > -1)
			{
				strRTF = strRTF.Insert(markerIndex, bracketColor);
				strRTF = strRTF.Insert(markerIndex + marker.Length + bracketColor.Length, colorReset);
			}

			// Scanning starts at the first start string, or at 0 when it is absent, because
			// Math.Max turns -1 into 0.
			for (int i = Math.Max(0, strRTF.IndexOf(StringTable.Get(19328))); i < strRTF.Length; i++)
			{
				int valueEnd;
				switch (strRTF[i])
				{
					case '&':
						// A '&' or '?' with no terminator after it is left as it is. Otherwise the
						// tag colour goes before it, and the bracket colour and a reset go around
						// the terminator. Scanning then resumes just past those inserted codes.
						valueEnd = strRTF.IndexOf(StringTable.Get(19337), i);
						if (valueEnd == -1)
							break;
						strRTF = strRTF.Insert(i, tagColor);
						strRTF = strRTF.Insert(valueEnd + 5, bracketColor);
						strRTF = strRTF.Insert(valueEnd + 11, colorReset);
						i = valueEnd + 6;
						break;
					case '?':
						valueEnd = strRTF.IndexOf(StringTable.Get(19337), i);
						if (valueEnd == -1)
							break;
						strRTF = strRTF.Insert(i, tagColor);
						strRTF = strRTF.Insert(valueEnd + 5, bracketColor);
						strRTF = strRTF.Insert(valueEnd + 11, colorReset);
						i = valueEnd + 6;
						break;
					case '/':
						// Each '/' is wrapped in the bracket colour and a reset.
						strRTF = strRTF.Insert(i + 1, colorReset);
						strRTF = strRTF.Insert(i, bracketColor);
						i += 6;
						break;
				}
			}

			return strRTF;
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			if (this.listView != null)
			{
				if (this.listView.SelectedItems.Count > 0)
				{
					int selectedIndex = this.listView.SelectedItems[0].Index;

					// At row 0 nothing moves, but the form still reloads the same row.
					if (selectedIndex > 0)
					{
						this.listView.Items[selectedIndex].Selected = false;
						this.listView.Items[selectedIndex - 1].Selected = true;
					}

					LoadSelectedItem();
				}
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (this.listView != null)
			{
				if (this.listView.SelectedItems.Count > 0)
				{
					int selectedIndex = this.listView.SelectedItems[0].Index;

					if (selectedIndex < this.listView.Items.Count - 1)
					{
						// The current row must be deselected first. Otherwise SelectedItems[0]
						// would still be the lower-indexed old row, and LoadSelectedItem would
						// show it again.
						this.listView.Items[selectedIndex].Selected = false;
						this.listView.Items[selectedIndex + 1].Selected = true;
					}

					LoadSelectedItem();
				}
			}
		}

		/// <summary>
		/// Looks the key up among the columns' keys and returns 0 when no column matches.
		/// </summary>
		public int ColumnIndex(string key)
		{
			if (listView.Columns.IndexOfKey(key) == -1)
				return 0;
			else
				return listView.Columns[key].Index;
		}

		private void btnFirst_Click(object sender, EventArgs e)
		{
			if (this.listView != null)
			{
				if (this.listView.Items.Count > 0)
				{
					// Only the first selected row is cleared before row 0 is selected and shown.
					if (this.listView.SelectedItems.Count > 0)
						this.listView.SelectedItems[0].Selected = false;
					this.listView.Items[0].Selected = true;

					LoadSelectedItem();
				}
			}
		}

		private void btnLast_Click(object sender, EventArgs e)
		{
			if (this.listView != null)
			{
				if (this.listView.Items.Count > 0)
				{
					if (this.listView.SelectedItems.Count > 0)
						this.listView.SelectedItems[0].Selected = false;
					this.listView.Items[this.listView.Items.Count - 1].Selected = true;

					LoadSelectedItem();
				}
			}
		}

		private void frmLogDetail_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.listView != null)
			{
				// A new delegate with the same target and method compares equal to the one added,
				// so this removes the subscription. The list then no longer calls into the closed
				// form.
				this.listView.ItemAdded -= new ListViewExtended.ListViewItemDelegate(ListView_ItemAdded);
				this.listView.ItemRangeAdded -= new ListViewExtended.ListViewItemRangeDelegate(ListView_ItemRangeAdded);
			}

			if (this.windowState != null)
			{
				// Storing the bounds here lets the next frmLogDetail constructor restore them.
				this.windowState.PositionLeft = Left;
				this.windowState.PositionTop = Top;
				this.windowState.Height = Height;
				this.windowState.Width = Width;
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Frees the designer's component container only on an explicit dispose, then lets the
			// base form release its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtDate = new System.Windows.Forms.TextBox();
			this.txtType = new System.Windows.Forms.TextBox();
			this.lblType = new System.Windows.Forms.Label();
			this.lblAction = new System.Windows.Forms.Label();
			this.txtAction = new System.Windows.Forms.TextBox();
			this.lblTime = new System.Windows.Forms.Label();
			this.txtTime = new System.Windows.Forms.TextBox();
			this.splitBody = new System.Windows.Forms.SplitContainer();
			this.rtbDetail = new System.Windows.Forms.RichTextBox();
			this.splitNavigation = new System.Windows.Forms.SplitContainer();
			this.lblPosition = new System.Windows.Forms.Label();
			this.btnLast = new System.Windows.Forms.Button();
			this.btnFirst = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitBody)).BeginInit();
			this.splitBody.Panel1.SuspendLayout();
			this.splitBody.Panel2.SuspendLayout();
			this.splitBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitNavigation)).BeginInit();
			this.splitNavigation.Panel1.SuspendLayout();
			this.splitNavigation.Panel2.SuspendLayout();
			this.splitNavigation.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitMain
			// 
			this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitMain.IsSplitterFixed = true;
			this.splitMain.Location = new System.Drawing.Point(0, 0);
			this.splitMain.Name = StringTable.Get(5971);
			this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitMain.Panel1
			// 
			this.splitMain.Panel1.Controls.Add(this.lblDate);
			this.splitMain.Panel1.Controls.Add(this.txtDate);
			this.splitMain.Panel1.Controls.Add(this.txtType);
			this.splitMain.Panel1.Controls.Add(this.lblType);
			this.splitMain.Panel1.Controls.Add(this.lblAction);
			this.splitMain.Panel1.Controls.Add(this.txtAction);
			this.splitMain.Panel1.Controls.Add(this.lblTime);
			this.splitMain.Panel1.Controls.Add(this.txtTime);
			// 
			// splitMain.Panel2
			// 
			this.splitMain.Panel2.Controls.Add(this.splitBody);
			this.splitMain.Size = new System.Drawing.Size(544, 277);
			this.splitMain.SplitterDistance = 36;
			this.splitMain.TabIndex = 8;
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(9, 12);
			this.lblDate.Name = StringTable.Get(6118);
			this.lblDate.Size = new System.Drawing.Size(33, 13);
			this.lblDate.TabIndex = 15;
			this.lblDate.Text = StringTable.Get(19340);
			// 
			// txtDate
			// 
			this.txtDate.BackColor = System.Drawing.SystemColors.Window;
			this.txtDate.Location = new System.Drawing.Point(48, 9);
			this.txtDate.Name = StringTable.Get(19351);
			this.txtDate.ReadOnly = true;
			this.txtDate.Size = new System.Drawing.Size(68, 20);
			this.txtDate.TabIndex = 1;
			// 
			// txtType
			// 
			this.txtType.BackColor = System.Drawing.SystemColors.Window;
			this.txtType.Location = new System.Drawing.Point(496, 9);
			this.txtType.Name = StringTable.Get(19366);
			this.txtType.ReadOnly = true;
			this.txtType.Size = new System.Drawing.Size(37, 20);
			this.txtType.TabIndex = 4;
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(456, 12);
			this.lblType.Name = StringTable.Get(19381);
			this.lblType.Size = new System.Drawing.Size(34, 13);
			this.lblType.TabIndex = 12;
			this.lblType.Text = StringTable.Get(9820);
			// 
			// lblAction
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.Location = new System.Drawing.Point(230, 12);
			this.lblAction.Name = StringTable.Get(19396);
			this.lblAction.Size = new System.Drawing.Size(40, 13);
			this.lblAction.TabIndex = 11;
			this.lblAction.Text = StringTable.Get(17173);
			// 
			// txtAction
			// 
			this.txtAction.BackColor = System.Drawing.SystemColors.Window;
			this.txtAction.Location = new System.Drawing.Point(276, 9);
			this.txtAction.Name = StringTable.Get(19415);
			this.txtAction.ReadOnly = true;
			this.txtAction.Size = new System.Drawing.Size(167, 20);
			this.txtAction.TabIndex = 3;
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(128, 12);
			this.lblTime.Name = StringTable.Get(19434);
			this.lblTime.Size = new System.Drawing.Size(33, 13);
			this.lblTime.TabIndex = 9;
			this.lblTime.Text = StringTable.Get(19449);
			// 
			// txtTime
			// 
			this.txtTime.BackColor = System.Drawing.SystemColors.Window;
			this.txtTime.Location = new System.Drawing.Point(167, 9);
			this.txtTime.Name = StringTable.Get(19460);
			this.txtTime.ReadOnly = true;
			this.txtTime.Size = new System.Drawing.Size(52, 20);
			this.txtTime.TabIndex = 2;
			// 
			// splitBody
			// 
			this.splitBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitBody.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitBody.IsSplitterFixed = true;
			this.splitBody.Location = new System.Drawing.Point(0, 0);
			this.splitBody.Name = StringTable.Get(6031);
			this.splitBody.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitBody.Panel1
			// 
			this.splitBody.Panel1.Controls.Add(this.rtbDetail);
			this.splitBody.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			// 
			// splitBody.Panel2
			// 
			this.splitBody.Panel2.Controls.Add(this.splitNavigation);
			this.splitBody.Size = new System.Drawing.Size(544, 237);
			this.splitBody.SplitterDistance = 199;
			this.splitBody.TabIndex = 2;
			// 
			// rtbDetail
			// 
			this.rtbDetail.BackColor = System.Drawing.SystemColors.Window;
			this.rtbDetail.DetectUrls = false;
			this.rtbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbDetail.Location = new System.Drawing.Point(5, 0);
			this.rtbDetail.Name = StringTable.Get(19475);
			this.rtbDetail.ReadOnly = true;
			this.rtbDetail.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtbDetail.Size = new System.Drawing.Size(534, 199);
			this.rtbDetail.TabIndex = 5;
			this.rtbDetail.Text = "";
			// 
			// splitNavigation
			// 
			this.splitNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitNavigation.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitNavigation.IsSplitterFixed = true;
			this.splitNavigation.Location = new System.Drawing.Point(0, 0);
			this.splitNavigation.Name = StringTable.Get(19494);
			// 
			// splitNavigation.Panel1
			// 
			this.splitNavigation.Panel1.Controls.Add(this.lblPosition);
			this.splitNavigation.Panel1MinSize = 0;
			// 
			// splitNavigation.Panel2
			// 
			this.splitNavigation.Panel2.Controls.Add(this.btnLast);
			this.splitNavigation.Panel2.Controls.Add(this.btnFirst);
			this.splitNavigation.Panel2.Controls.Add(this.btnPrevious);
			this.splitNavigation.Panel2.Controls.Add(this.btnNext);
			this.splitNavigation.Panel2.Controls.Add(this.btnClose);
			this.splitNavigation.Size = new System.Drawing.Size(544, 34);
			this.splitNavigation.SplitterDistance = 223;
			this.splitNavigation.TabIndex = 2;
			this.splitNavigation.TabStop = false;
			// 
			// lblPosition
			// 
			this.lblPosition.AutoSize = true;
			this.lblPosition.Location = new System.Drawing.Point(7, 7);
			this.lblPosition.Name = StringTable.Get(19525);
			this.lblPosition.Size = new System.Drawing.Size(39, 13);
			this.lblPosition.TabIndex = 0;
			this.lblPosition.Text = StringTable.Get(19548);
			// 
			// btnLast
			// 
			this.btnLast.Image = Icons.RightEnd6;
			this.btnLast.Location = new System.Drawing.Point(159, 2);
			this.btnLast.Name = StringTable.Get(11450);
			this.btnLast.Size = new System.Drawing.Size(38, 23);
			this.btnLast.TabIndex = 9;
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Image = Icons.LeftEnd3;
			this.btnFirst.Location = new System.Drawing.Point(27, 2);
			this.btnFirst.Name = StringTable.Get(11463);
			this.btnFirst.Size = new System.Drawing.Size(38, 23);
			this.btnFirst.TabIndex = 6;
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Image = Icons.Left2;
			this.btnPrevious.Location = new System.Drawing.Point(71, 2);
			this.btnPrevious.Name = StringTable.Get(11488);
			this.btnPrevious.Size = new System.Drawing.Size(38, 23);
			this.btnPrevious.TabIndex = 7;
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.Image = Icons.Right2;
			this.btnNext.Location = new System.Drawing.Point(115, 2);
			this.btnNext.Name = StringTable.Get(11503);
			this.btnNext.Size = new System.Drawing.Size(38, 23);
			this.btnNext.TabIndex = 8;
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(237, 2);
			this.btnClose.Name = StringTable.Get(5943);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = StringTable.Get(5960);
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmLogDetail
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(544, 277);
			this.ControlBox = false;
			this.Controls.Add(this.splitMain);
			this.MinimumSize = new System.Drawing.Size(557, 292);
			this.Name = StringTable.Get(19565);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = StringTable.Get(19590);
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLogDetail_FormClosing);
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel1.PerformLayout();
			this.splitMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
			this.splitMain.ResumeLayout(false);
			this.splitBody.Panel1.ResumeLayout(false);
			this.splitBody.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitBody)).EndInit();
			this.splitBody.ResumeLayout(false);
			this.splitNavigation.Panel1.ResumeLayout(false);
			this.splitNavigation.Panel1.PerformLayout();
			this.splitNavigation.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitNavigation)).EndInit();
			this.splitNavigation.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
