/*
 * Tests the quicklogin store. Reset deletes the saved file, reloads the store and adds rows
 * through the unfiltered binding source. The tests then check which rows survive a save and
 * reload, how a server's source filters and orders its rows, and what a row added through a
 * filtered source is given.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAoCPortal.Helpers;
using Xunit;

namespace Tests
{
	public class QuickloginMgrTests
	{
		internal static void Reset(params string[][] rows)
		{
			File.Delete(Support.GetFile("quicklogins.xml"));
			QuickloginMgr.Load();
			var source = QuickloginMgr.GetBindingSource(null);
			foreach (string[] row in rows)
			{
				var view = (DataRowView)source.AddNew();
				// Columns are filled in the order SID, Index, Name, Account, Password, Quicklogin,
				// Realm, which is the order the reload test compares ItemArray against.
				view["SID"] = row[0];
				view["Index"] = int.Parse(row[1]);
				view["Name"] = row[2];
				view["Account"] = row[3];
				view["Password"] = row[4];
				view["Quicklogin"] = row[5];
				view["Realm"] = row[6];
				view.EndEdit();
			}
		}

		internal static string[] Names(BindingSource source)
		{
			return source.List.Cast<DataRowView>().Select(x => x["Name"].ToString()).ToArray();
		}

		[Fact]
		public void QuickloginsSurviveSaveAndLoad()
		{
			Reset(new[] { "1", "0", "Main", "bob", "pw", "Bob", "alb" });
			// a blank row, as Mono's grid leaves one, is not saved
			var blank = (DataRowView)QuickloginMgr.GetBindingSource("1").AddNew();
			blank.EndEdit();
			QuickloginMgr.Save();
			// A row added after the save is not in the file, so the reload drops it and a single
			// row remains.
			var unsaved = (DataRowView)QuickloginMgr.GetBindingSource("1").AddNew();
			unsaved.EndEdit();

			QuickloginMgr.Load();
			Assert.Single(Names(QuickloginMgr.GetBindingSource(null)));
			var row = (DataRowView)QuickloginMgr.GetBindingSource("1").List[0];
			Assert.Equal(new object[] { "1", 0, "Main", "bob", "pw", "Bob", "alb" }, row.Row.ItemArray);
		}

		[Fact]
		public void ServersRowsAreFilteredIgnoringCaseAndSortedByIndex()
		{
			// Rows are added out of order and with two spellings of the server id, so the source
			// must match ids ignoring case and sort the rows by Index 0, 1, 2.
			Reset(new[] { "my shard", "2", "Third", "c", "", "", "" },
				new[] { "1", "0", "Other", "x", "", "", "" },
				new[] { "My Shard", "0", "First", "a", "", "", "" },
				new[] { "my shard", "1", "Second", "b", "", "", "" });

			Assert.Equal(new[] { "First", "Second", "Third" }, Names(QuickloginMgr.GetBindingSource("my shard")));
			Assert.Equal(new[] { "First", "Second", "Third" }, Names(QuickloginMgr.GetBindingSource("MY SHARD")));
			Assert.Equal(new[] { "Other" }, Names(QuickloginMgr.GetBindingSource("1")));
			Assert.Equal(4, Names(QuickloginMgr.GetBindingSource(null)).Length);
		}

		[Fact]
		public void RowAddedThroughTheSourceJoinsItsServerLast()
		{
			Reset(new[] { "5", "3", "Old", "a", "", "", "" }, new[] { "6", "9", "Elsewhere", "b", "", "", "" });

			var source = QuickloginMgr.GetBindingSource("5");
			var view = (DataRowView)source.AddNew();
			view["Name"] = "New";
			view.EndEdit();

			Assert.Equal("5", view["SID"]);
			// The new row takes server 5 and the next index after that server's highest, 3 + 1 =
			// 4; server 6's index 9 does not count.
			Assert.Equal(4, view["Index"]);
			Assert.Equal(new[] { "Old", "New" }, Names(QuickloginMgr.GetBindingSource("5")));
		}
	}
}
