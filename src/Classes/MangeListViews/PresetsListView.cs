/*
 * Adds preset-specific columns, row filling and a right-click menu to the shared list-view
 * management of the `ManageListView` base, turning menu and double-click actions into calls on the
 * API. The base class supplies the list view, the context menu and the API handle that the code
 * here works with. The constructor builds and wires the menu items, `Create` adds the columns, and
 * `onAdd`/`onUpdate` keep rows in step with `Preset` objects. Each action that works on a preset
 * reads the preset id from the first selected row's id column.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AIM_Controller.Controls;
using AIM_Controller.Forms;
using AIM_Controller.Classes;
using AIMAPI;
using AIMAPI.Classes.Data;

#endregion

namespace AIM_Controller.Classes.MangeListViews
{
	public class PresetsListView : ManageListView
	{

		/// <summary>
		/// Each item is kept as a field so `MouseUp` can toggle its visibility directly without
		/// looking it up by name.
		/// </summary>
		private ToolStripMenuItem openMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem createMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem deleteMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem connectMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem disconnectMenuItem = new ToolStripMenuItem();

		private ToolStripSeparator firstSeparator = new ToolStripSeparator();
		private ToolStripSeparator secondSeparator = new ToolStripSeparator();

		public PresetsListView(TabPage tabpage, ListViewExtended listview, API api)
			: base(tabpage, listview, api) {

			openMenuItem.Size = new Size(169, 22);
			openMenuItem.Text = AIMController.StringTable.Get(28507);
			// The item's `Name` is set to its localized text because `EnableMenuItems` finds items
			// in `_csMenu.Items` by that same string; changing either the text or the lookup
			// string breaks that lookup.
			openMenuItem.Name = openMenuItem.Text;
			openMenuItem.Font = new Font(openMenuItem.Font, FontStyle.Bold);
			openMenuItem.Click += OpenPreset;

			connectMenuItem.Size = new Size(169, 22);
			connectMenuItem.Text = AIMController.StringTable.Get(428);
			connectMenuItem.Name = connectMenuItem.Text;
			connectMenuItem.Click += ConnectPreset;

			disconnectMenuItem.Size = new Size(169, 22);
			disconnectMenuItem.Text = AIMController.StringTable.Get(443);
			disconnectMenuItem.Name = disconnectMenuItem.Text;
			disconnectMenuItem.Click += DisconnectPreset;

			createMenuItem.Size = new Size(169, 22);
			createMenuItem.Text = AIMController.StringTable.Get(9064);
			createMenuItem.Name = createMenuItem.Text;
			createMenuItem.Click += CreatePreset;

			deleteMenuItem.Size = new Size(169, 22);
			deleteMenuItem.Text = AIMController.StringTable.Get(28362);
			deleteMenuItem.Name = deleteMenuItem.Text;
			deleteMenuItem.Click += DeletePreset;

			firstSeparator.Size = new Size(166, 6);

			secondSeparator.Size = new Size(166, 6);

			// The order of these `Add` calls is the order shown in the menu: open, then create and
			// delete, then connect and disconnect, with the two separators between the groups.
			_csMenu.Items.Add(openMenuItem);
			_csMenu.Items.Add(firstSeparator);
			_csMenu.Items.Add(createMenuItem);
			_csMenu.Items.Add(deleteMenuItem);
			_csMenu.Items.Add(secondSeparator);
			_csMenu.Items.Add(connectMenuItem);
			_csMenu.Items.Add(disconnectMenuItem);

			_csMenu.Opening += MenuOpening;
			_lvlistview.ContextMenuStrip = _csMenu;
			_lvlistview.MouseUp += this.MouseUp;
			// Double-clicking a row runs the same handler as the bold open item.
			_lvlistview.DoubleClick += this.OpenPreset;
		}

		/// <summary>
		/// The open item is not touched here, so it stays usable whatever `enable` is; only
		/// connect, disconnect, create and delete follow the flag.
		/// </summary>
		public override void EnableMenuItems(bool enable) {
			_csMenu.Items[AIMController.StringTable.Get(428)].Enabled = enable;
			_csMenu.Items[AIMController.StringTable.Get(443)].Enabled = enable;
			_csMenu.Items[AIMController.StringTable.Get(9064)].Enabled = enable;
			_csMenu.Items[AIMController.StringTable.Get(28362)].Enabled = enable;
		}

		public override void Create() {
			base.Create();

			// Each column's key and header are the same localized string, and `FindItem` and
			// `ColumnIndex` later locate columns by that key.
			_lvlistview.Columns.Add(AIMController.StringTable.Get(2608), AIMController.StringTable.Get(2608), 200);
			_lvlistview.Columns.Add(AIMController.StringTable.Get(2323), AIMController.StringTable.Get(2323), 50);
			_lvlistview.Columns.Add(AIMController.StringTable.Get(2749), AIMController.StringTable.Get(2749), 200);
			FillLastColumn();

		}

		public override void onAdd(object sender, EventArgs e) {
			Preset preset = (Preset)sender;
			if(preset != null) {
				this.AddItem(FillItem(preset, null));
			}
		}

		public override void onUpdate(object sender, EventArgs e) {
			Preset preset = (Preset)sender;
			if(preset != null) {

				// The existing row is found by matching the preset's `Id` in the id column; if no
				// row matches, the update is ignored rather than adding a new row.
				ListViewItem item = this.FindItem(AIMController.StringTable.Get(2323), preset.Id);

				if(item != null) {
					item = FillItem(preset, item);
					_lvlistview.Refresh();
				}
			}
		}

		/// <summary>
		/// When `item` is null a fresh row with empty sub-items is made; otherwise the given row is
		/// overwritten in place, so `onUpdate` changes the row already in the list.
		/// </summary>
		private ListViewItem FillItem(Preset preset, ListViewItem item) {
			ListViewItem lvitem;
			if(item != null) {
				lvitem = item;
			} else {
				lvitem = EmptyColumns();
			}

			lvitem.Name = AIMController.StringTable.Get(2608);
			lvitem.Text = preset.Name;
			lvitem.SubItems[ColumnIndex(AIMController.StringTable.Get(2323))].Text = preset.Id;
			lvitem.SubItems[ColumnIndex(AIMController.StringTable.Get(2749))].Text = preset.Description;
			// The row is returned after `ColourItem`, so both new and updated rows get the same
			// colouring.
			return ColourItem(lvitem);
		}

		/// <summary>
		/// With no row selected, only the create item can be visible, so right-clicking empty space
		/// offers creation alone.
		/// </summary>
		public override void MouseUp(object sender, EventArgs e) {
			bool state = false;
			if(_lvlistview.SelectedItems.Count > 0) {
				state = true;
			}

			firstSeparator.Visible = state;
			secondSeparator.Visible = state;
			openMenuItem.Visible = state;
			deleteMenuItem.Visible = state;
			connectMenuItem.Visible = state;
			disconnectMenuItem.Visible = state;

			// Create visibility depends only on whether `APIVersion` is non-empty and not on the
			// selection.
			if(_api.APIVersion != "") {
				createMenuItem.Visible = true;
			} else {
				createMenuItem.Visible = false;
			}
		}

		private void ConnectPreset(object sender, EventArgs e) {
			if(_lvlistview.SelectedItems.Count > 0) {
				if(_api != null) {
					// The first selected row's id is sent with `ConnectionMode.CreateSimulator`;
					// on failure, the error code and message from `_api.Error` are shown in a
					// modal error box.
					if(!_api.ConnectPreset(_lvlistview.SelectedItems[0].SubItems[ColumnIndex(AIMController.StringTable.Get(2323))].Text, ConnectionMode.CreateSimulator)) {
						MessageBoxEx.Show(_lvlistview.Parent, AIMController.StringTable.Get(7740) + _api.Error.Code + AIMController.StringTable.Get(7753) + _api.Error.Message, AIMController.StringTable.Get(7760), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void DisconnectPreset(object sender, EventArgs e) {
			if(_lvlistview.SelectedItems.Count > 0 && _api != null) {
				if(!_api.DisconnectPreset(_lvlistview.SelectedItems[0].SubItems[ColumnIndex(AIMController.StringTable.Get(2323))].Text)) {
					MessageBoxEx.Show(_lvlistview.Parent, AIMController.StringTable.Get(7740) + _api.Error.Code + AIMController.StringTable.Get(7753) + _api.Error.Message, AIMController.StringTable.Get(7760), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// The API delete runs only after the user answers Yes to the confirmation box; any other
		/// answer leaves the preset in place.
		/// </summary>
		private void DeletePreset(object sender, EventArgs e) {
			if(_lvlistview.SelectedItems.Count > 0) {
				if(_api != null) {
					if(MessageBoxEx.Show(_lvlistview.Parent, AIMController.StringTable.Get(28389), AIMController.StringTable.Get(28478), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						if(!_api.DeletePreset(_lvlistview.SelectedItems[0].SubItems[ColumnIndex(AIMController.StringTable.Get(2323))].Text)) {
							MessageBoxEx.Show(_lvlistview.Parent, AIMController.StringTable.Get(7740) + _api.Error.Code + AIMController.StringTable.Get(7753) + _api.Error.Message, AIMController.StringTable.Get(7760), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		private void OpenPreset(object sender, EventArgs e) {
			if(_api != null) {
				if(_lvlistview.SelectedItems.Count > 0) {
					// The dialog is given both the API and the list view and is disposed by
					// `using` once `ShowDialog` returns.
					using (frmPresetInfo info = new frmPresetInfo {
						StartPosition = FormStartPosition.CenterParent,
						Api = this._api,
						ListView = _lvlistview
					})
						info.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Unlike the other actions, creation does not need a selected row.
		/// </summary>
		private void CreatePreset(object sender, EventArgs e) {
			if(_api != null) {
				using (frmCreatePreset create = new frmCreatePreset {
					StartPosition = FormStartPosition.CenterParent,
					Api = _api
				})
					create.ShowDialog();
			}
		}
	}
}
