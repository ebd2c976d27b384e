/*
 * Drives the main form without showing it. A three-server XML list is written to a temporary file
 * and loaded, and the form's private list view and status label are read by reflection through Ui.
 * The tests check columns, groups, totals, sorting and the fallback to a local list. The client
 * tests put a recording connect.exe on PATH, check the arguments it receives, and check which
 * logins raise a message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DAoCPortal;
using DAoCPortal.Helpers;
using Xunit;

namespace Tests
{
	public class MainFormTests
	{
		/// <summary>
		/// The client counts add up to 120 + 9 + 45 = 174, which the status text reports, and the
		/// groups 3, 2 and 0 appear as the headers Official, Supporting and Non Supporting.
		/// </summary>
		public const string ServerList = @"<serverlist>
  <server><sid>1</sid><name>Camlann</name><ip>127.0.0.1</ip><port>10300</port><clients>120</clients><servertype>Normal</servertype><lang>English</lang><group>3</group><irc>irc://127.0.0.1:6667/camlann</irc></server>
  <server><sid>2</sid><name>Avalon</name><ip>127.0.0.2</ip><port>10301</port><clients>9</clients><servertype>PvP</servertype><lang>German</lang><group>2</group></server>
  <server><sid>3</sid><name>Stonehenge</name><ip>127.0.0.3</ip><port>10302</port><clients>45</clients><servertype>Coop</servertype><lang>French</lang><group>0</group></server>
</serverlist>";

		/// <summary>
		/// A main form, not shown, with the server list above loaded.
		/// </summary>
		public static MainForm LoadedForm(string serverList = ServerList)
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// The file is deleted as soon as the list has loaded, so the returned form must
			// already hold every server it read.
			string file = Path.GetTempFileName();
			File.WriteAllText(file, serverList);
			var form = new MainForm();
			Assert.True(form.LoadServerlist(file));
			File.Delete(file);
			return form;
		}

		private static string[] Column(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(x => x.SubItems[column].Text).ToArray();
		}

		[Fact]
		public void ServerListShowsItsServersGroupsAndCounts()
		{
			ConfigTests.Reset();
			MainForm form = LoadedForm();
			var list = Ui.Get<ListView>(form, "cServerList");

			Assert.Equal(new[] { "Camlann", "Avalon", "Stonehenge" }, Column(list, 0));
			Assert.Equal(new[] { "120", "9", "45" }, Column(list, 1));
			Assert.Equal(new[] { "Official", "Supporting", "Non Supporting" }, list.Items.Cast<ListViewItem>().Select(x => x.Group.Header));
			Assert.Equal("There are currently 174 players on 3 servers!", Ui.Get<ToolStripStatusLabel>(form, "statusLabel").Text);
			Assert.Equal("127.0.0.2:10301", ServerMgr.Get("SID->IP", "2"));
			Assert.Equal("Stonehenge", ServerMgr.GetNameBySID("3"));
		}

		[Fact]
		public void UnavailableListOffersTheLocalOne()
		{
			// the list server through a proxy whose port refuses
			var closed = new TcpListener(IPAddress.Loopback, 0);
			// Port 0 lets the system pick a free port; the listener is stopped right after that
			// port is written into the proxy config, so connections through the proxy are refused.
			closed.Start();
			ConfigTests.Reset("[proxy]\nenabled=True\nip=127.0.0.1\nport=" + ((IPEndPoint)closed.LocalEndpoint).Port + "\n");
			closed.Stop();
			MainForm.SetProxy();
			string local = Support.GetFile("serverlist.xml.old");
			File.WriteAllText(local, ServerList);
			try
			{
				// An empty list is loaded first, so the three rows counted below can only come
				// from the local file.
				MainForm form = LoadedForm("<serverlist/>");
				// The download opens exactly one box; answering No to it leads to the local list,
				// as the row count and status text confirm.
				var titles = Ui.WithModals(() => form.DownloadList(true), box => box.DialogResult = DialogResult.No);
				Assert.Equal(new[] { "Serverlist unavailable" }, titles);
				Assert.Equal(3, Ui.Get<ListView>(form, "cServerList").Items.Count);
				Assert.Equal("Using local serverlist", Ui.Get<ToolStripStatusLabel>(form, "statusLabel").Text);
			}
			finally
			{
				// Removes the local list, resets the config without a proxy section and reapplies
				// it, so later tests are not sent to the closed port.
				File.Delete(local);
				ConfigTests.Reset();
				MainForm.SetProxy();
			}
		}

		[Fact]
		public void AccountLabelsAreHighEnoughForTheirFont()
		{
			// Mono draws no text in a label lower than its font
			var form = new MainForm();
			foreach (Label label in new[] { Ui.Get<Label>(form, "label1"), Ui.Get<Label>(form, "label2") })
				Assert.True(label.Height >= label.Font.Height, label.Text);
		}

		[Fact]
		public void SortingByPlayersSortsNumbers()
		{
			MainForm form = LoadedForm();
			var list = Ui.Get<ListView>(form, "cServerList");

			Ui.Call(form, "cServerList_ColumnClick", list, new ColumnClickEventArgs(1));
			Assert.Equal(new[] { "120", "45", "9" }, Column(list, 1));
			Ui.Call(form, "cServerList_ColumnClick", list, new ColumnClickEventArgs(1));
			Assert.Equal(new[] { "9", "45", "120" }, Column(list, 1));
		}

		[Fact]
		public void ConnectGivesConnectExeItsArgumentLine()
		{
			ConfigTests.Reset("[client]\n1=C:\\Game dir\\\nactive=1\n");
			string log = Ui.RecordingProgram("connect.exe");

			Assert.True(Client.Connect("127.0.0.1", "10300", "bob", "secret", " Bob ", 2));
			// The character name is trimmed and joined to the realm number by a space, so " Bob "
			// and 2 become "Bob 2".
			Assert.Equal(new[] { @"C:\Game dir\", "127.0.0.1:10300", "bob", "secret", "Bob 2" }, Ui.RecordedArgs(log));

			// Deleting the log makes RecordedArgs wait for the second call's arguments instead of
			// reading the first call's.
			File.Delete(log);
			Assert.True(Client.Connect("127.0.0.1", "10300", "bob", ""));
			Assert.Equal(new[] { @"C:\Game dir\", "127.0.0.1:10300", "bob", "", "" }, Ui.RecordedArgs(log));
		}

		[Fact]
		public void InvalidLoginsAreRefused()
		{
			// An empty name, one of 20 characters, one with a space and one with a punctuation
			// mark are each refused with exactly one box.
			foreach (var login in new[] { new[] { "", "pw" }, new[] { new string('a', 20), "pw" }, new[] { "bo b", "pw" }, new[] { "bob!", "pw" } })
			{
				bool ok = true;
				var titles = Ui.WithModals(() => ok = Client.ValidateLoginInformation(login[0], login[1]));
				Assert.False(ok);
				Assert.Equal(new[] { "Invalid username!" }, titles);
			}

			bool accepted = false;
			// Nineteen characters of letters, digits, underscore and hyphen with an empty password
			// pass with no box, while a 20-character password is refused.
			var none = Ui.WithModals(() => accepted = Client.ValidateLoginInformation("Bob_-9" + new string('x', 13), ""));
			Assert.True(accepted);
			Assert.Empty(none);
			Assert.Equal(new[] { "Invalid password!" }, Ui.WithModals(() => Client.ValidateLoginInformation("bob", new string('p', 20))));
		}
	}
}
