/*
 * Runs the main form's IRC tab against a loopback TcpListener that acts as the IRC server. Each
 * test gets a new form whose server list points the IRC entry at the listener's port. Tests accept
 * the client's connection and then exchange raw lines with it: Expect reads what the client sent,
 * and Send writes server lines whose effect shows up in the chat text, the user list or the
 * client's state. Waits go through Ui.WaitFor so the form can handle the client's calls in the
 * meantime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DAoCPortal;
using DAoCPortal.Modules.IRCClient;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The IRC tab of a main form, connected to a loopback listener that plays the server.
	/// </summary>
	public class IrcTests : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system choose a free port; the constructor reads the chosen port back
		/// from LocalEndpoint.
		/// </summary>
		private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly MainForm m_Form;
		/// <summary>
		/// The accepted connection that acts as the server; it is null until Connect runs, which is
		/// why Dispose checks for it.
		/// </summary>
		private TcpClient m_Server;
		private StreamReader m_In;
		private StreamWriter m_Out;

		public IrcTests()
		{
			ConfigTests.Reset();
			m_Listener.Start();
			string port = ((IPEndPoint)m_Listener.LocalEndpoint).Port.ToString();
			// Replaces the IRC address in the shared server list with this listener's port, so
			// menu-driven connects also come here.
			m_Form = MainFormTests.LoadedForm(MainFormTests.ServerList.Replace("127.0.0.1:6667", "127.0.0.1:" + port));
			// a handle, so that the client's calls reach the controls on this thread
			Assert.NotEqual(IntPtr.Zero, m_Form.Handle);
			m_Form.ircServer.Text = "127.0.0.1";
			m_Form.ircPort.Text = port;
			m_Form.ircNick.Text = "tester";
			m_Form.ircChan.Text = "#test";
		}

		public void Dispose()
		{
			if (m_Server != null)
				m_Server.Close();
			m_Listener.Stop();
			m_Form.Dispose();
		}

		private IRCClient Client
		{
			get { return Ui.Get<IRCClient>(m_Form, "ircClient"); }
		}

		private void Connect(string handler = "ircConnect_Click")
		{
			Ui.Click(m_Form, handler);
			// Blocks until the form's client connects, so the handler must open the connection
			// itself.
			m_Server = m_Listener.AcceptTcpClient();
			m_In = new StreamReader(m_Server.GetStream());
			// IRC lines end in CR LF, and AutoFlush sends each line at once, without waiting for a
			// later write.
			m_Out = new StreamWriter(m_Server.GetStream()) { NewLine = "\r\n", AutoFlush = true };
		}

		private void Send(string line)
		{
			m_Out.WriteLine(line);
		}

		private void Expect(string line)
		{
			// Reads asynchronously and polls with Ui.WaitFor instead of blocking, so the form's
			// thread keeps running while the line is awaited.
			var read = m_In.ReadLineAsync();
			Ui.WaitFor(() => read.IsCompleted, line);
			Assert.Equal(line, read.Result);
		}

		private void WaitText(string text)
		{
			Ui.WaitFor(() => m_Form.ircText.Text.Contains(text), text);
		}

		private string[] Users
		{
			get { return m_Form.ircUsers.Items.Cast<object>().Select(x => x.ToString()).ToArray(); }
		}

		// Connects, registers and joins the channel of the channel box.
		private void Join()
		{
			Connect();
			Expect("NICK tester");
			Expect("USER chatclient.example daocportal 127.0.0.1 :tester");
			// The 001 welcome reply marks registration as complete; the client answers it by
			// joining the channel from the channel box.
			Send(":irc.local 001 tester :Welcome");
			WaitText("*** Connected successfully!");
			Expect("JOIN #test");
		}

		[Fact]
		public void ConnectRegistersAnswersPingAndJoins()
		{
			Join();
			Assert.True(Client.Connected);
			Assert.Equal("Disconnect", m_Form.ircConnect.Text);

			Send("PING :irc.local");
			Expect("PONG :irc.local");
		}

		[Fact]
		public void ServerLinesReachTheChatControls()
		{
			Join();
			Send(":tester!t@h JOIN #test");
			Expect("MODE #test");
			Send(":irc.local 332 tester #test :The \u000304topic");
			WaitText("* Topic is: The topic");
			// The names reply lists three nicks, so the user list must reach three entries.
			Send(":irc.local 353 tester = #test :@op tester friend");
			Ui.WaitFor(() => Users.Length == 3, "the names");

			Send(":friend!f@h PRIVMSG #test :hello all");
			WaitText(" <friend> hello all");
			Send(":friend!f@h PRIVMSG tester :psst");
			WaitText("[<-] <friend> psst");
			// A private message fills the input box with a reply prefix addressed to the sender.
			Assert.Equal("/msg friend ", m_Form.ircInput.Text);

			Send(":other!o@h JOIN #test");
			Ui.WaitFor(() => Users.Contains("other"), "the join");
			Expect("MODE #test");
			Send(":other!o@h PART #test");
			WaitText("* other left #test");
			// the list follows the line in a second call to the form's thread
			Ui.WaitFor(() => !Users.Contains("other"), "the part");

			Send(":friend!f@h NICK buddy");
			WaitText("* friend is now known as buddy");
			Ui.WaitFor(() => Users.Contains("buddy") && !Users.Contains("friend"), "the nick");
			Send(":buddy!f@h QUIT :bye");
			WaitText("* buddy quit IRC (bye)");
			Ui.WaitFor(() => !Users.Contains("buddy"), "the quit");

			Send(":irc.local 433 tester x :Nickname is already in use");
			WaitText("*** ERROR: Nickname is already in use!");

			// our own nick change is followed
			Send(":tester!t@h NICK tester2");
			Ui.WaitFor(() => Client.Nick == "tester2", "the new nick");

			// a user listed with a prefix who leaves, and a kicked user, leave the list
			Send(":irc.local 353 tester2 = #test :+voiced kicked");
			Ui.WaitFor(() => Users.Contains("kicked"), "the names");
			Send(":voiced!v@h PART #test");
			Send(":op!o@h KICK #test kicked :out");
			Ui.WaitFor(() => !Users.Contains("+voiced") && !Users.Contains("kicked"), "the part and the kick");

			// being kicked rejoins the channel, which is left already
			Send(":op!o@h KICK #test tester2 :out");
			WaitText("* [#test] tester2 was kicked by op (Reason: out)");
			Expect("JOIN #test");
		}

		[Fact]
		public void TypedLinesAndCommandsAreSent()
		{
			Join();
			m_Form.ircInput.Text = "hi there";
			Ui.Click(m_Form, "ircSend_Click");
			Expect("PRIVMSG #test :hi there");
			WaitText(" <tester> hi there");

			// Runs of spaces in the message are collapsed, so the sent text is "how are you".
			Client.DoInput("/msg bob  how   are you");
			Expect("PRIVMSG bob :how are you");
			WaitText("[->] <bob> how are you");

			// Switching channels parts the old one before joining the new one and updates the
			// channel box.
			Client.DoInput("/join other");
			Expect("PART #test");
			Expect("JOIN #other");
			Assert.Equal("#other", m_Form.ircChan.Text);

			// A /msg with no message and /help send no line to the server; the next line checked
			// is the unknown-command notice.
			Client.DoInput("/msg bob");
			Client.DoInput("/help");
			Client.DoInput("/what");
			WaitText("*** Unknown Command: /what - Try /help");
			Assert.Contains("*** /channel <CHANNEL> - Switches to the specified channel", m_Form.ircText.Text);
			Assert.Contains("*** /msg <NICK or CHAN> <MESSAGE> - Sends a message to the specified user or channel", m_Form.ircText.Text);
		}

		// Steps that type the text into the focused box, then Enter once the box shows it (Mono queues
		// the characters behind the keys), and read the line that it sends.
		private Func<bool>[] TypeLine(TextBox box, string text, string line)
		{
			return new Func<bool>[]
			{
				() => { SendKeys.Send(text); return true; },
				() => box.Text == text,
				() => { SendKeys.Send("{ENTER}"); return true; },
				() => { Expect(line); Assert.True(box.Focused, "the focus stays in the box"); return true; }
			};
		}

		[Fact]
		public void EnterSendsTheLineOrTheNickAndKeepsTheFocus()
		{
			Join();
			// shown without its Load, which fetches the lists
			m_Form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), m_Form, "MainFormLoad");
			var steps = new List<Func<bool>>
			{
				() => { Ui.Activate(m_Form); Ui.Get<TabControl>(m_Form, "tabControl1").SelectedIndex = 3; return true; },
				() => m_Form.Text.EndsWith(" - IRC") && m_Form.ircInput.Focus()
			};
			steps.AddRange(TypeLine(m_Form.ircInput, "one", "PRIVMSG #test :one"));
			steps.AddRange(TypeLine(m_Form.ircInput, "two", "PRIVMSG #test :two"));
			steps.Add(() => { m_Form.ircNick.Clear(); return m_Form.ircNick.Focus(); });
			steps.AddRange(TypeLine(m_Form.ircNick, "newnick", "NICK newnick"));
			Ui.RunSteps(m_Form, steps);
		}

		[Fact]
		public void DisconnectFromEitherSideResetsTheButton()
		{
			Join();
			Ui.Click(m_Form, "ircConnect_Click");
			// Clicking the button while connected sends QUIT with the version text and resets the
			// button at once.
			Expect("QUIT :DAoCPortal v2.8b");
			Assert.False(Client.Connected);
			Assert.Equal("Connect", m_Form.ircConnect.Text);

			Join();
			// Closing the server side must also reset the button, which is checked by waiting,
			// because the client sees the close on its own.
			m_Server.Close();
			WaitText("*** Disconnected.");
			Ui.WaitFor(() => m_Form.ircConnect.Text == "Connect", "the button");
			Assert.False(Client.Connected);
		}

		[Fact]
		public void ConnectToIrcOfAServerFillsTheFieldsAndJoins()
		{
			// The fields are cleared so that the menu handler has to fill them from the selected
			// server's entry.
			m_Form.ircServer.Text = m_Form.ircPort.Text = m_Form.ircChan.Text = "";
			var list = Ui.Get<ListView>(m_Form, "cServerList");
			Assert.NotEqual(IntPtr.Zero, list.Handle);
			list.Items[0].Selected = true;

			Connect("connectToIRCToolStripMenuItem_Click");
			Assert.Equal("127.0.0.1", m_Form.ircServer.Text);
			Assert.Equal("camlann", m_Form.ircChan.Text);
			Expect("NICK tester");
			Expect("USER chatclient.example daocportal 127.0.0.1 :tester");
			Send(":irc.local 001 tester :Welcome");
			// The channel box shows "camlann" without '#', while the JOIN line adds it.
			Expect("JOIN #camlann");
		}

		[Fact]
		public void RefusedConnectionFails()
		{
			m_Form.ircPort.Text = ((IPEndPoint)m_Listener.LocalEndpoint).Port.ToString();
			// Stopping the listener makes the connection to its port fail, which must be reported
			// and leave the button as Connect.
			m_Listener.Stop();
			Ui.Click(m_Form, "ircConnect_Click");
			WaitText("*** Connect failed!");
			Assert.Equal("Connect", m_Form.ircConnect.Text);
		}

		[Fact]
		public void StripRemovesFormattingCodes()
		{
			// Removes the colour code with both foreground and background digits, with a comma but
			// no background, or with no digits at all; a comma outside a colour code stays.
			Assert.Equal("hi", Client.Strip("\u000304,12hi"));
			Assert.Equal("hi", Client.Strip("\u000304,hi"));
			Assert.Equal("bold under", Client.Strip("\u0002bold\u000F \u001Funder\u0016"));
			Assert.Equal("xy", Client.Strip("x\u0003y"));
			Assert.Equal("a,b", Client.Strip("a,b"));
		}
	}
}
