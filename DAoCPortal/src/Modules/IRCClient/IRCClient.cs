/*
 * Ties the IRC base class to the main form's chat controls. User actions arrive through DoConnect,
 * DoJoin and DoInput, and server events arrive through the overridden On* handlers. Every change
 * to a form control is wrapped in m_Form.DoInvoke. m_CurrentChan holds the channel joined while
 * connected: plain input is sent there, ShowMessage drops the prefix for it, and DoJoin parts it
 * before joining another. The user list keeps nicks as received, and UserlistContains and
 * UserlistRemove compare them ignoring case and one leading @ or +.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DAoCPortal.Helpers;

namespace DAoCPortal.Modules.IRCClient
{
	class IRCClient : IRC
	{
		const string CHAT_FORMAT = "{0} <{1}> {2}";
		private readonly MainForm m_Form;
		private string m_CurrentChan = "";

		public IRCClient(MainForm form)
		{
			m_Form = form;
		}

		/// <summary>
		/// Works as a toggle: while connected it only disconnects. Otherwise the port falls back to
		/// 6667 when the box does not hold a number from 0 to 65535, e.g. when it is empty or holds
		/// 70000. Ident, Host and Nick are set before Connect is called.
		/// </summary>
		public void DoConnect()
		{
			if (Connected)
			{
				DoDisconnect();
				return;
			}

			m_CurrentChan = "";
			string server = m_Form.ircServer.Text;
			ushort port;
			string nick = m_Form.ircNick.Text;

			if(!ushort.TryParse(m_Form.ircPort.Text, out port))
				port = 6667;

			Ident = "chatclient.example";
			Host = "daocportal";
			Nick = nick;

			LogStatus("Connecting...");
			LogStatus("Server: " + m_Form.ircServer.Text + ":" + port);
			LogStatus("Nick: " + nick);

			if (!Connect(server, port))
			{
				LogStatus("Connect failed!");
				return;
			}

			// The button text changes only on success; OnDisconnect sets it back.
			m_Form.DoInvoke(delegate {
				m_Form.ircConnect.Text = "Disconnect";
			});
		}

		/// <summary>
		/// A name without # gets one, e.g. "portal" becomes "#portal". The channel box and the user
		/// list are updated even when offline. JOIN is sent and m_CurrentChan updated only while
		/// connected.
		/// </summary>
		public void DoJoin(string chan)
		{
			if (String.IsNullOrEmpty(chan))
			{
				LogWarning("No Channel specified");
				return;
			}

			if(!chan.StartsWith("#"))
				chan = "#" + chan;

			if(!String.IsNullOrEmpty(m_CurrentChan))
			{
				LogEnv("Parting " + m_CurrentChan + "...");
				SendPart(m_CurrentChan);
			}

			m_Form.DoInvoke(delegate
				{
					m_Form.ircChan.Text = chan;
					m_Form.ircUsers.Items.Clear();
				});

			if(Connected)
			{
				LogEnv("Joining " + chan + "...");
				SendJoin(chan);
				m_CurrentChan = chan;
			}
		}

		public void DoDisconnect()
		{
			if(Connected && !Disconnect(""))
				LogError("Disconnect failed!");
		}

		/// <summary>
		/// Commands are split on spaces with empty parts dropped, so "/msg  bob  hi   there" gives
		/// nick bob and message "hi there". /j, /join and /channel all lead to DoJoin. Text without
		/// a slash is sent to m_CurrentChan only while connected, and is then echoed with our own
		/// nick.
		/// </summary>
		public void DoInput(string str)
		{
			if (str.StartsWith("/"))
			{
				string[] args = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

				switch(args[0].ToLower())
				{
					case "/help":
						LogStatus("Available Commands:");
						LogStatus("/msg <NICK or CHAN> <MESSAGE> - Sends a message to the specified user or channel");
						LogStatus("/channel <CHANNEL> - Switches to the specified channel");
						break;
					case "/msg":
						if(args.Length < 3)
						{
							LogStatus("/msg <NICK or CHAN> <MESSAGE> - Sends a message to the specified user or channel");
							break;
						}

						string nick = args[1];
						string msg = String.Join(" ",args, 2, args.Length - 2);

						if (String.IsNullOrEmpty(msg))
							break;

						SendMessage(nick, msg);
						// Echoes the message with "->" as location, so "/msg bob hi" shows "[->]
						// <bob> hi".
						ShowMessage("->", nick, msg);
						break;
					case "/j":
					case "/join":
					case "/channel":
						if (args.Length < 2)
						{
							LogStatus("/channel <CHANNEL> - Switches to the specified channel");
							break;
						}

						DoJoin(args[1]);
						break;
					default:
						LogStatus("Unknown Command: " + args[0].ToLower() + " - Try /help");
						break;
				}
			}
			else if(Connected && !String.IsNullOrEmpty(str))
			{
				SendMessage(m_CurrentChan, str);
				ShowMessage(m_CurrentChan, Nick, str);
			}
		}

		public override void OnConnect()
		{
			base.OnConnect();
			LogStatus("Connected successfully!");
		}

		/// <summary>
		/// A message with no location, or one addressed to our own nick, is shown as a query. Only
		/// when the location is empty is the input box prefilled with "/msg &lt;nick&gt; ", and
		/// only if that box is empty.
		/// </summary>
		public override void OnText(string text, string source, string location)
		{
			var nick = Mask(source).Nick;
			var out_loc = String.IsNullOrEmpty(location) || location == Nick ? "Query" : location;

			if(String.IsNullOrEmpty(location))
			{
				m_Form.DoInvoke(delegate
				                	{
				                		if (String.IsNullOrEmpty(m_Form.ircInput.Text))
				                			m_Form.ircInput.Text = "/msg " + nick + " ";
									});
			}
			
			base.OnText(text, source, location);
			ShowMessage(out_loc, nick, text);
		}

		public override void OnJoin(string user, string location)
		{
			base.OnJoin(user, location);
			var nick = Mask(user).Nick;
			LogEnv(nick + " joined " + location);
			SendMode(location, "", "");

			m_Form.DoInvoke(delegate
               	{
					if(!UserlistContains(nick))
           				m_Form.ircUsers.Items.Add(nick);
               	});
		}

		public override void OnPart(string user, string location)
		{
			base.OnPart(user, location);
			var nick = Mask(user).Nick;
			LogEnv(nick + " left " + location);
			m_Form.DoInvoke(delegate
                        	{
                        		UserlistRemove(nick);
                        	});
		}

		public override void OnNick(string source, string nick)
		{
			base.OnNick(source, nick);
			var old = Mask(source).Nick;
			LogEnv(old + " is now known as " + nick);
			m_Form.DoInvoke(delegate
			{
				UserlistRemove(old);
				if(!UserlistContains(nick))
					m_Form.ircUsers.Items.Add(nick);
			});
		}

		public override void OnQuit(string msg, string source)
		{
			base.OnQuit(msg, source);
			var nick = Mask(source).Nick;
			LogEnv(nick + " quit IRC (" + msg + ")");
			m_Form.DoInvoke(delegate
			{
				UserlistRemove(nick);
			});
		}

		public override void OnKick(string source, string target, string reason, string location)
		{
			base.OnKick(source, target, reason, location);
			LogEnv("[" + location + "] " + target + " was kicked by " + Mask(source).Nick + " (Reason: " + reason + ")");
			m_Form.DoInvoke(delegate
			{
				UserlistRemove(target);
			});

			// When we are the one kicked, DoJoin rejoins the channel, which we have left already.
			if(target == Nick)
			{
				// Clearing it first makes DoJoin skip its PART step.
				m_CurrentChan = "";
				DoJoin(location);
			}
		}

		public override void OnDisconnect()
		{
			base.OnDisconnect();
			LogStatus("Disconnected.");
			m_Form.DoInvoke(delegate
			{
				m_Form.ircConnect.Text = "Connect";
				m_Form.ircUsers.Items.Clear();
			});
		}

		/// <summary>
		/// flags[1] holds the numeric reply code. For 353 the text is split on single spaces, and
		/// each nick not yet listed is added with any @ or + prefix kept.
		/// </summary>
		public override void OnRAW(string[] flags, string text)
		{
			base.OnRAW(flags, text);
			string code = flags[1];

			switch(code.ToLower())
			{
				case "332": //TOPIC
					LogEnv("Topic is: " + Strip(text));
					break;
				case "353": //NAMES
					string[] nicks = text.Split(new char[] { ' ' });
					m_Form.DoInvoke(delegate
					{
						foreach (string nick in nicks)
						{
							if(!UserlistContains(nick))
								m_Form.ircUsers.Items.Add(nick);
						}
					});
					break;
			}
		}

		/// <summary>
		/// Named codes get a fixed message and 451 and 422 are dropped. Any other code that parses
		/// as a number is shown with its own text, and non-numeric codes are ignored.
		/// </summary>
		public override void OnError(string code, string msg, string[] flags)
		{
			int num;

			switch(code.ToLower())
			{
				case "401":
					LogError("No such nick!");
					break;
				case "412":
					LogError("You have to enter a message!");
					break;
				case "438":
					LogError("Invalid nick!");
					break;
				case "433":
					LogError("Nickname is already in use!");
					break;
				case "442":
					LogError("You are not on that channel!");
					break;
				case "474":
					LogError("You are banned from that channel!");
					break;
				case "451":
				case "422":
					break;
				default:
					if(int.TryParse(code, out num))
						LogError("[" + code + "] " + msg);
					break;
			}
		}

		public override void Perform()
		{
			DoJoin(m_Form.ircChan.Text);
		}

		/// <summary>
		/// Ignores msg and always quits with the fixed text below.
		/// </summary>
		public override void SendDisconnect(string msg)
		{
			base.SendDisconnect("DAoCPortal v2.8b");
		}

		/// <summary>
		/// LogStatus, LogEnv and LogMessage each move the caret to the end and insert a line break.
		/// Only then do they set the color, so only the text that follows takes it. They use
		/// ColorIST, ColorIEN and ColorISD in that order, and only LogMessage scrolls to the caret.
		/// </summary>
		public void LogStatus(string msg)
		{
			m_Form.DoInvoke(delegate
            	{
					m_Form.ircText.Select(m_Form.ircText.TextLength, 0);
					m_Form.ircText.SelectedText = "\r\n";
					m_Form.ircText.SelectionColor = Config.ColorIST;
					m_Form.ircText.SelectedText = "*** " + msg;
            	});
		}

		public void LogEnv(string msg)
		{
			m_Form.DoInvoke(delegate
			{
				m_Form.ircText.Select(m_Form.ircText.TextLength, 0);
				m_Form.ircText.SelectedText = "\r\n";
				m_Form.ircText.SelectionColor = Config.ColorIEN;
				m_Form.ircText.SelectedText = "* " + msg;
			});
		}

		public void LogMessage(string msg)
		{
			m_Form.DoInvoke(delegate
         	{
				m_Form.ircText.Select(m_Form.ircText.TextLength, 0);
				m_Form.ircText.SelectedText = "\r\n";
				m_Form.ircText.SelectionColor = Config.ColorISD;
				m_Form.ircText.SelectedText = msg;
				m_Form.ircText.ScrollToCaret();
         	});
		}

		/// <summary>
		/// The prefix is empty for the current channel (matched in any case) and "[&lt;-]" for a
		/// query; any other location is put in brackets, e.g. "#help" gives "[#help] &lt;bob&gt;
		/// hi".
		/// </summary>
		public void ShowMessage(string loc, string nick, string msg)
		{
			if(loc.ToLower() == m_CurrentChan.ToLower())
				loc = "";
			else if(loc == "Query")
				loc = "[<-]";
			else
				loc = "[" + loc + "]";
			
			LogMessage(String.Format(CHAT_FORMAT, loc, nick, Strip(msg)));
		}

		/// <summary>
		/// Strip removes IRC formatting codes. After \x03, state 1 skips up to two foreground digits
		/// and a comma switches to state 2 for up to two background digits. For example,
		/// "\x0304,12hi" becomes "hi" and "\x03042024" becomes "2024". A comma with no digits after
		/// it is also dropped: "\x0304,hi" becomes "hi".
		/// </summary>
		public string Strip(string str)
		{
			string ret = "";
			int state = 0;
			int digits = 0;

			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				
				int num;
				if(state == 1)
				{
					if(digits++ < 2 && int.TryParse(c.ToString(), out num))
						continue;
					else if(c == ',')
					{
						state++;
						digits = 0;
						continue;
					}
					else
						state = 0;
				}
				else if(state == 2)
				{
					if (digits++ < 2 && int.TryParse(c.ToString(), out num))
						continue;
					else
						state= 0;
				}

				// A character that ended a color code falls through to here, so in "\x034x" the x
				// is kept. A new \x03 starts a fresh code, and any kept character resets the
				// state.
				switch(c)
				{
					case '\x02':	// Bold on/off
					case '\x0F':	// Reset
					case '\x16':	// Reverse on/off
					case '\x1F':	// Underline on/off
						break;

					case '\x03':	// Color on/off
						state = 1;
						digits = 0;
						break;

					default:
						ret += c;
						state = 0;
						break;
				}
			}

			return ret;
		}

		public string StripNick(string str)
		{
			if(str.StartsWith("@") || str.StartsWith("+"))
				return str.Substring(1);
			return str;
		}

		/// <summary>
		/// Removes the entry of a nick, matched as in UserlistContains.
		/// </summary>
		public void UserlistRemove(string nick)
		{
			// Walks from the end so that RemoveAt does not shift entries not yet visited; every
			// match is removed, not just the first.
			for(int i = m_Form.ircUsers.Items.Count - 1; i >= 0; i--)
				if(StripNick(m_Form.ircUsers.Items[i].ToString().ToLower()) == StripNick(nick.ToLower()))
					m_Form.ircUsers.Items.RemoveAt(i);
		}

		public bool UserlistContains(string nick)
		{
			foreach(var entry in m_Form.ircUsers.Items)
			{
				if(StripNick(entry.ToString().ToLower()) == StripNick(nick.ToLower()))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Debug output is discarded, while warnings and errors go to the status log with a prefix.
		/// </summary>
		public override void LogDebug(string str)
		{
		}

		public override void LogWarning(string str)
		{
			LogStatus("WARN: " + str);
		}

		public override void LogError(string str)
		{
			LogStatus("ERROR: " + str);
		}
	}
}
