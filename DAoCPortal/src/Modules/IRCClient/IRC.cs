using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DAoCPortal.Modules.IRCClient
{
	/// <summary>
	/// An IRC client over TCP. It sends the protocol's text lines, reads the server's lines on a
	/// background thread and hands each to a virtual handler.
	/// </summary>
	class IRC
	{
		private readonly object m_Lock = new object();
		private TcpClient m_Client;
		private StreamWriter m_Writer;

		public bool Connected { get; private set; }
		public string Ident { get; set; }
		public string Host { get; set; }
		public string Nick { get; set; }

		/// <summary>
		/// The parts of a "nick!user@host" prefix
		/// </summary>
		public class IRCMask
		{
			public string Nick;
		}

		/// <summary>
		/// A server name, or a bare nick, gives itself as the nick.
		/// </summary>
		public IRCMask Mask(string source)
		{
			int pos = source.IndexOf('!');
			return new IRCMask { Nick = pos < 0 ? source : source.Substring(0, pos) };
		}

		#region Connection
		/// <summary>
		/// Opens the connection, registers (NICK, then USER) and starts reading. False when the TCP
		/// connection fails.
		/// </summary>
		public bool Connect(string server, ushort port)
		{
			TcpClient client = new TcpClient();
			try
			{
				client.Connect(server, port);
			}
			catch (Exception e)
			{
				LogDebug(e.Message);
				client.Close();
				return false;
			}

			StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
			lock (m_Lock)
			{
				m_Client = client;
				m_Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
				m_Writer.NewLine = "\r\n";
				m_Writer.AutoFlush = true;
				Connected = true;
			}

			SendRaw("NICK " + Nick);
			SendRaw("USER " + Ident + " " + Host + " " + server + " :" + Nick);

			Thread thread = new Thread(() => Read(client, reader));
			thread.IsBackground = true;
			thread.Start();
			return true;
		}

		/// <summary>
		/// Sends QUIT and closes the connection; true when it did.
		/// </summary>
		public bool Disconnect(string msg)
		{
			if (!Connected)
				return false;

			SendDisconnect(msg);
			Close(m_Client);
			return true;
		}

		/// <summary>
		/// The end of a connection, from either side. OnDisconnect runs once, and only for the
		/// current connection.
		/// </summary>
		private void Close(TcpClient client)
		{
			lock (m_Lock)
			{
				if (client != m_Client || !Connected)
					return;
				Connected = false;
			}

			client.Close();
			OnDisconnect();
		}

		private void Read(TcpClient client, StreamReader reader)
		{
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
					Parse(line);
			}
			catch (Exception e)
			{
				LogDebug(e.Message);
			}

			try
			{
				Close(client);
			}
			catch (Exception e)
			{
				LogDebug(e.Message);
			}
		}
		#endregion

		#region Sending
		public void SendRaw(string line)
		{
			LogDebug("-> " + line);
			try
			{
				lock (m_Lock)
					m_Writer.WriteLine(line);
			}
			catch (Exception e)
			{
				LogError(e.Message);
			}
		}

		public void SendJoin(string channel)
		{
			SendRaw("JOIN " + channel);
		}

		public void SendPart(string channel)
		{
			SendRaw("PART " + channel);
		}

		public void SendMessage(string target, string text)
		{
			SendRaw("PRIVMSG " + target + " :" + text);
		}

		/// <summary>
		/// With an empty mode and args this is a plain "MODE target" query.
		/// </summary>
		public void SendMode(string target, string mode, string args)
		{
			SendRaw(("MODE " + target + " " + mode + " " + args).TrimEnd());
		}

		public void SendNick(string nick)
		{
			SendRaw("NICK " + nick);
		}

		public virtual void SendDisconnect(string msg)
		{
			SendRaw("QUIT :" + msg);
		}
		#endregion

		#region Receiving
		/// <summary>
		/// Splits a line into its words before the trailing parameter (flags, with the prefix as
		/// flags[0] and the command as flags[1]) and the trailing parameter, then dispatches it.
		/// </summary>
		private void Parse(string line)
		{
			LogDebug("<- " + line);
			if (line.Length == 0)
				return;

			string text = "";
			int pos = line.IndexOf(" :", 1);
			if (pos >= 0)
			{
				text = line.Substring(pos + 2);
				line = line.Substring(0, pos);
			}

			var words = new List<string>(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			if (!line.StartsWith(":"))
				words.Insert(0, "");
			if (words.Count < 2)
				return;
			string[] flags = words.ToArray();
			string source = flags[0].TrimStart(':');

			// The parameters after the command, the trailing one last
			var args = words.GetRange(2, words.Count - 2);
			if (pos >= 0)
				args.Add(text);
			string arg0 = args.Count > 0 ? args[0] : "";

			int code;
			switch (flags[1].ToUpper())
			{
				case "PING":
					SendRaw("PONG :" + arg0);
					break;
				case "PRIVMSG":
					OnText(text, source, arg0.StartsWith("#") || arg0.StartsWith("&") ? arg0 : "");
					break;
				case "JOIN":
					OnJoin(source, arg0);
					break;
				case "PART":
					OnPart(source, arg0);
					break;
				case "NICK":
					OnNick(source, arg0);
					break;
				case "QUIT":
					OnQuit(text, source);
					break;
				case "KICK":
					OnKick(source, args.Count > 1 ? args[1] : "", args.Count > 2 ? args[2] : "", arg0);
					break;
				case "ERROR":
					OnError(flags[1], text, flags);
					break;
				default:
					if (!int.TryParse(flags[1], out code))
						break;

					if (code >= 400 && code <= 599)
					{
						OnError(flags[1], text, flags);
						break;
					}

					OnRAW(flags, text);
					if (code == 1)
					{
						OnConnect();
						Perform();
					}
					break;
			}
		}

		public virtual void OnConnect()
		{
		}

		/// <summary>
		/// Runs after the welcome reply, once the connection is registered.
		/// </summary>
		public virtual void Perform()
		{
		}

		/// <summary>
		/// The location is the channel for channel text, and empty for text sent to us alone.
		/// </summary>
		public virtual void OnText(string text, string source, string location)
		{
		}

		public virtual void OnJoin(string source, string channel)
		{
		}

		public virtual void OnPart(string source, string channel)
		{
		}

		/// <summary>
		/// When the nick was ours, Nick follows.
		/// </summary>
		public virtual void OnNick(string source, string nick)
		{
			if (Mask(source).Nick == Nick)
				Nick = nick;
		}

		public virtual void OnQuit(string message, string source)
		{
		}

		public virtual void OnKick(string source, string target, string reason, string channel)
		{
		}

		public virtual void OnDisconnect()
		{
		}

		public virtual void OnRAW(string[] flags, string text)
		{
		}

		public virtual void OnError(string code, string message, string[] flags)
		{
		}
		#endregion

		#region Logging
		public virtual void LogDebug(string str)
		{
		}

		public virtual void LogWarning(string str)
		{
		}

		public virtual void LogError(string str)
		{
		}
		#endregion
	}
}
