using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAoCPortal;
using DAoCPortal.Helpers;
using Xunit;

namespace Tests
{
	public class DialogTests
	{
		[Fact]
		public void SavedSettingsReachConfigAndTheIniFile()
		{
			ConfigTests.Reset();
			Ui.WithModals(() => new SettingsDialog().ShowDialog(), form =>
			{
				// Index 2 is the third client path and radio button, so the active client ID
				// becomes 3 and the ini gets "3=/games/three".
				Ui.Get<TextBox[]>(form, "cPath")[2].Text = "/games/three";
				Ui.Get<RadioButton[]>(form, "cActive")[2].Checked = true;
				Ui.Get<ComboBox>(form, "cAfterConnect").Text = "Hide (+show)";
				Ui.Get<ComboBox>(form, "cListClick").Text = "Open Launch Dialog";
				Ui.Get<CheckBox>(form, "cAutoUpdate").Checked = false;
				Ui.Get<CheckBox>(form, "cProxy").Checked = true;
				Ui.Get<TextBox>(form, "cProxyIP").Text = "127.0.0.1";
				Ui.Get<TextBox>(form, "cProxyPort").Text = "8080";
				// cColors[3] is the button that the test then reads back as ColorISD.
				Ui.Get<Button[]>(form, "cColors")[3].BackColor = Color.Navy;
				Ui.Click(form, "cSave_Click");
			});

			Assert.Equal(3, Config.ActiveClientID);
			Assert.Equal("/games/three", Config.ActiveClient);
			Assert.Equal("Hide (+show)", Config.AfterConnectMode);
			Assert.Equal("Open Launch Dialog", Config.OnListClickMode);
			Assert.False(Config.AutoUpdate);
			Assert.True(Config.ProxyEnabled);
			Assert.Equal(Color.Navy.ToArgb(), Config.ColorISD.ToArgb());
			Assert.Equal(new Uri("http://127.0.0.1:8080"), MainForm.GetProxy().Address);

			string ini = File.ReadAllText(Support.GetFile("daocportal.ini"));
			Assert.Contains("3=/games/three", ini);
			Assert.Contains("port=8080", ini);

			// Cancel changes nothing
			Ui.WithModals(() => new SettingsDialog().ShowDialog(), form => Ui.Get<TextBox>(form, "cProxyIP").Text = "10.0.0.1");
			Assert.Equal("127.0.0.1", Config.ProxyIP);
		}

		private static string[] Descriptions(MainForm form)
		{
			return Ui.Get<ListView>(form, "cCustomList").Items.Cast<ListViewItem>().Select(x => x.Text + "|" + x.SubItems[1].Text + "|" + x.SubItems[2].Text).ToArray();
		}

		private static void Fill(Form dialog, string name, string description)
		{
			Ui.Get<TextBox>(dialog, "cName").Text = name;
			Ui.Get<TextBox>(dialog, "cDescription").Text = description;
			Ui.Get<TextBox>(dialog, "cIP").Text = "127.0.0.1";
			Ui.Get<TextBox>(dialog, "cPort").Text = "10400";
			Ui.Click(dialog, "cSave_Click");
		}

		[Fact]
		public void CustomServersAreAddedEditedAndRemoved()
		{
			// Deleting the saved list makes the form start with no custom servers, so the asserted
			// lists hold only what this test adds.
			File.Delete(Support.GetFile("customlist.xml"));
			var form = new MainForm();
			Ui.WithModals(() => Ui.Click(form, "addServerToolStripMenuItem_Click"), dialog => Fill(dialog, "Home", "my shard"));
			Ui.WithModals(() => Ui.Click(form, "addServerToolStripMenuItem_Click"), dialog => Fill(dialog, "Away", "other"));
			// a cancelled dialog adds nothing
			Ui.WithModals(() => Ui.Click(form, "addServerToolStripMenuItem_Click"));
			Assert.Equal(new[] { "Home|my shard|127.0.0.1", "Away|other|127.0.0.1" }, Descriptions(form));

			var list = Ui.Get<ListView>(form, "cCustomList");
			// Reading Handle creates the list's native control before any items are selected
			// below.
			Assert.NotEqual(IntPtr.Zero, list.Handle);
			list.Items[1].Selected = true;
			Ui.WithModals(() => Ui.Click(form, "editServerToolStripMenuItem_Click"), dialog =>
			{
				Assert.Equal("Away", Ui.Get<TextBox>(dialog, "cName").Text);
				Fill(dialog, "Away", "edited");
			});
			Assert.Equal(new[] { "Home|my shard|127.0.0.1", "Away|edited|127.0.0.1" }, Descriptions(form));

			list.Items[0].Selected = true;
			// The handed action answers the confirmation box with Yes; after that the removed
			// server is gone from both the list and customlist.xml.
			Ui.WithModals(() => Ui.Click(form, "removeServerToolStripMenuItem_Click"), box => box.DialogResult = DialogResult.Yes);
			Assert.Equal(new[] { "Away|edited|127.0.0.1" }, Descriptions(form));
			Assert.DoesNotContain("Home", File.ReadAllText(Support.GetFile("customlist.xml")));
		}

		private static string[] SavedQuicklogins(string sid)
		{
			// Reloads from disk so the result shows what Save wrote, not the table that is still
			// in memory.
			QuickloginMgr.Load();
			return QuickloginMgr.GetBindingSource(sid).List.Cast<DataRowView>().Select(x => x["Name"] + "|" + x["Index"]).ToArray();
		}

		// Shows a server's quicklogin dialog and hands its grid to the action, then unbinds the grid,
		// which would go on following the shared table after the dialog is closed
		private static void EditQuicklogins(string sid, Action<DataGridView> action)
		{
			var dialog = new QuickloginDialog(sid);
			var grid = Ui.Get<DataGridView>(dialog, "cGrid");
			Ui.WithModals(() => dialog.ShowDialog(), form => action(grid));
			grid.DataSource = null;
		}

		private static void Select(DataGridView grid, int row, string handler)
		{
			// Clears the selection first so that only the given row is selected when the handler
			// runs.
			grid.ClearSelection();
			grid.Rows[row].Selected = true;
			Ui.Click(grid.FindForm(), handler);
		}

		// Clicks the row's Description cell, through the grid's mouse handling
		private static void Click(DataGridView grid, int row)
		{
			// The "Name" column is the one headed "Description"; clicking 5 pixels inside its
			// top-left corner sends the press to that cell.
			Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["Name"].Index, row, false);
			Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
		}

		// Types into the current cell as a key does, through the grid's editing control
		private static void Type(DataGridView grid, string text)
		{
			// BeginEdit(true) opens the editor with its text selected; NotifyCurrentCellDirty
			// marks the cell as changed so the value is committed when the current cell moves.
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.NotifyCurrentCellDirty(true);
		}

		// Types each description, then tabs through the row's cells onto the new line
		private static void TypeRows(DataGridView grid, params string[] names)
		{
			foreach (string name in names)
			{
				Type(grid, name);
				// The grid has five visible columns, so from the Description cell four Tabs reach
				// Realm and the fifth moves onto the next row's first cell.
				for (int i = 0; i < 5; i++)
					Ui.Call(grid, "ProcessTabKey", Keys.Tab);
			}
		}

		[Fact]
		public void QuickloginDialogMovesDeletesAndSaves()
		{
			// Server 4 has rows First, Second and Third at indexes 0 to 2; server 5's row must not
			// appear in server 4's grid or its save.
			QuickloginMgrTests.Reset(new[] { "4", "0", "First", "a", "", "", "" }, new[] { "4", "1", "Second", "b", "", "", "" },
				new[] { "4", "2", "Third", "c", "", "", "" }, new[] { "5", "0", "Other", "d", "", "", "" });
			EditQuicklogins("4", grid =>
			{
				// another server picked in the list and then this one again keeps the columns' look
				var list = Ui.Get<ComboBox>(grid.FindForm(), "cList");
				// Picks entries by their "(SID)" prefix: first another server, then server 4
				// again, before the column headers are checked.
				foreach (string sid in new[] { "(5)", "(4)" })
					list.SelectedItem = list.Items.Cast<string>().First(x => x.StartsWith(sid));
				Assert.Equal(new[] { "Description", "Account", "Password", "Char Name (opt.)", "Realm (opt.)" },
					grid.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).Select(x => x.HeaderText));
				// Trace: Up on row 2 gives First, Third, Second; Up on row 1 gives Third, First,
				// Second; Down on row 0 gives First, Third, Second; deleting row 2 leaves First,
				// Third, saved as indexes 0 and 1.
				Select(grid, 2, "cUp_Click");
				Select(grid, 1, "cUp_Click");
				Select(grid, 0, "cDown_Click");
				Select(grid, 2, "cDelete_Click");
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "First|0", "Third|1" }, SavedQuicklogins("4"));
		}

		[Fact]
		public void QuickloginDialogAddsAndMovesARowWithNoBlankOne()
		{
			QuickloginMgrTests.Reset(new[] { "4", "0", "First", "a", "", "", "" }, new[] { "4", "1", "Second", "b", "", "", "" });
			EditQuicklogins("4", grid =>
			{
				// a click into the new line, with the first row current
				Click(grid, grid.NewRowIndex);
				Type(grid, "New");
				grid.CurrentCell = grid.CurrentRow.Cells["Account"];
				Type(grid, "n");
				grid.CurrentCell = grid.CurrentRow.Cells["Password"];
				Assert.Equal(new[] { "First", "Second", "New" }, QuickloginMgrTests.Names((BindingSource)grid.DataSource));
				// Up on the added row 2 moves it above Second, and the saved indexes follow the
				// new order 0, 1, 2.
				Select(grid, 2, "cUp_Click");
				Assert.Equal(new[] { "First", "New", "Second" }, QuickloginMgrTests.Names((BindingSource)grid.DataSource));
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "First|0", "New|1", "Second|2" }, SavedQuicklogins("4"));
		}

		[Fact]
		public void QuickloginDialogAddsRowsOneAfterAnother()
		{
			QuickloginMgrTests.Reset(new[] { "4", "0", "First", "a", "", "", "" });
			EditQuicklogins("4", grid =>
			{
				// no message box, such as the grid's error for a row that the list does not hold
				Assert.Empty(Ui.WithModals(() =>
				{
					foreach (string name in new[] { "Second", "Third" })
					{
						Click(grid, grid.NewRowIndex);
						Type(grid, name);
						grid.CurrentCell = grid.CurrentRow.Cells["Account"];
						Type(grid, "x");
					}
				}));
				Assert.Equal(new[] { "First", "Second", "Third" }, QuickloginMgrTests.Names((BindingSource)grid.DataSource));
				// a click on another row leaves no empty line that Up would meet
				Click(grid, 0);
				Select(grid, 2, "cUp_Click");
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "First|0", "Third|1", "Second|2" }, SavedQuicklogins("4"));
		}

		[Fact]
		public void QuickloginDialogLeavesNoBlankLineAfterATabIntoTheNewLine()
		{
			QuickloginMgrTests.Reset(new[] { "4", "0", "First", "a", "", "", "" }, new[] { "4", "1", "Second", "b", "", "", "" });
			EditQuicklogins("4", grid =>
			{
				// a Tab out of the last row's last cell puts the cursor on the new line, then a row is clicked
				grid.CurrentCell = grid.Rows[1].Cells["Realm"];
				Ui.Call(grid, "ProcessTabKey", Keys.Tab);
				Click(grid, 0);
				Assert.Equal(2, grid.NewRowIndex);
				// the same for a row that a click into the new line added
				Click(grid, grid.NewRowIndex);
				Type(grid, "New");
				grid.CurrentCell = grid.CurrentRow.Cells["Realm"];
				Ui.Call(grid, "ProcessTabKey", Keys.Tab);
				// The same check after an added row: NewRowIndex must be 3, with First, Second and
				// New as the only rows before Up gives First, New, Second.
				Click(grid, 2);
				Assert.Equal(3, grid.NewRowIndex);
				Select(grid, 2, "cUp_Click");
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "First|0", "New|1", "Second|2" }, SavedQuicklogins("4"));
		}

		[Fact]
		public void QuickloginDialogKeepsTheRowsTypedAfterATabIntoTheNewLine()
		{
			QuickloginMgrTests.Reset(new[] { "4", "0", "First", "a", "", "", "" });
			EditQuicklogins("4", grid =>
			{
				// no message box, such as the grid's error for a value typed on a line bound to no row
				Assert.Empty(Ui.WithModals(() =>
				{
					// rows typed by keyboard alone, from the last row's last cell, then after a row that a click added
					grid.CurrentCell = grid.Rows[0].Cells["Realm"];
					Ui.Call(grid, "ProcessTabKey", Keys.Tab);
					TypeRows(grid, "Second", "Third", "Fourth");
					Click(grid, 0);
					Click(grid, grid.NewRowIndex);
					TypeRows(grid, "Fifth", "Sixth");
				}));
				Click(grid, 0);
				Assert.Equal(new[] { "First", "Second", "Third", "Fourth", "Fifth", "Sixth" }, QuickloginMgrTests.Names((BindingSource)grid.DataSource));
				Assert.Equal(6, grid.NewRowIndex);
				// Up on row 5 gives …, Fourth, Sixth, Fifth; deleting row 1 (Second) leaves saved
				// indexes 0, 2, 3, 4, 5, because the gap from the deleted row is kept.
				Select(grid, 5, "cUp_Click");
				Select(grid, 1, "cDelete_Click");
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "First|0", "Third|2", "Fourth|3", "Sixth|4", "Fifth|5" }, SavedQuicklogins("4"));
		}

		[Fact]
		public void QuickloginDialogAddsTheFirstRowOfAServer()
		{
			// Starts with no quicklogins, so the server's first row is added to an empty list and
			// saved with index 0.
			QuickloginMgrTests.Reset();
			EditQuicklogins("9", grid =>
			{
				Click(grid, grid.NewRowIndex);
				Type(grid, "Solo");
				// Moving off the Name cell commits "Solo" before Save; Account is left empty.
				grid.CurrentCell = grid.CurrentRow.Cells["Account"];
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "Solo|0" }, SavedQuicklogins("9"));
		}

		[Fact]
		public void QuickloginDialogSavesNoBlankRowForAnEnteredNewLine()
		{
			QuickloginMgrTests.Reset(new[] { "4", "1", "First", "a", "", "", "" }, new[] { "4", "2", "Second", "b", "", "", "" });
			EditQuicklogins("4", grid =>
			{
				// Only making the new line current, without typing, must save nothing extra, and
				// the existing indexes 1 and 2 stay as they are.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Name"];
				Ui.Click(grid.FindForm(), "cSave_Click");
			});

			Assert.Equal(new[] { "First|1", "Second|2" }, SavedQuicklogins("4"));
		}

		[Fact]
		public void LaunchDialogConnectsAndWritesItsShortcut()
		{
			ConfigTests.Reset("[client]\n1=/games/one\nactive=1\n");
			ServerMgr.Set("SID->IP", "7", "127.0.0.7:10307");
			ServerMgr.Set("SID->Name", "7", "Seven Test");
			QuickloginMgrTests.Reset(new[] { "7", "0", "Main", "bob", "pw", "Bob", "mid" });
			// Points the client at a program that records its arguments to the returned log path,
			// so Connect can be checked without a game.
			string log = Ui.RecordingProgram("connect.exe");

			var dialog = new UrlHandlerDialog(new[] { "daoc://sid::7/" });
			Assert.Equal("Seven Test", Ui.Get<Label>(dialog, "cServer").Text);
			// Index 1 is the first quicklogin ("Main"), because index 0 is the blank
			// account-and-password entry.
			Ui.Get<ComboBox>(dialog, "cQuicklogin").SelectedIndex = 1;
			Ui.Click(dialog, "cConnect_Click");
			Assert.Equal(new[] { "/games/one", "127.0.0.7:10307", "bob", "pw", "Bob 2" }, Ui.RecordedArgs(log));

			string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Seven Test.url");
			Ui.Click(dialog, "cShortcut_Click");
			try
			{
				Assert.Equal("[InternetShortcut]\r\nURL=daoc://sid::7/\r\n", File.ReadAllText(shortcut));
			}
			finally
			{
				// The shortcut is written to the real desktop, so it is removed even when the
				// assert fails.
				File.Delete(shortcut);
			}
		}
	}
}
