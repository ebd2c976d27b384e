/*
 * Main window of a launcher for game shards. It downloads an XML server list, loads it into a
 * DataTable, and shows it as a grouped ListView. It also keeps a custom server list in a local XML
 * file, a favorite-server tab and an IRC tab. Items in cServerList are built in the same order as
 * the rows of onlineServerList, so every handler maps a selected item's Index straight to a row.
 * Work that touches the network runs on worker threads or through async callbacks, and every
 * control update from those threads goes through DoInvoke. MainFormLoad must set the proxy and
 * load quicklogins before the first list download, because the list code reads both.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using DAoCPortal.Helpers;
using DAoCPortal.Modules.IRCClient;

namespace DAoCPortal
{
    public class MainForm : Form
    {
        /// <summary>
        /// Upper bound of the client slots that UpdateActiveClient lists as menu entries, numbered
        /// 1 through 6.
        /// </summary>
        public const int MAX_CLIENTS                = 6;

        /// <summary>
        /// CheckUpdate compares this string for plain inequality with the text the version page
        /// returns, so any different string counts as an update. The list request also sends it as
        /// a query value.
        /// </summary>
        public const string PortalVersion           = "2.8b";
        public const string URL_Downloads           = "http://shardhub.example/?page=downloads"; 
        public const string URL_Homepage            = "http://shardhub.example";
        public const string URL_MotD                = "http://shardhub.example/motd.txt";
        public const string URL_Version             = "http://shardhub.example/version.php";
        public const string URL_WebServerList       = "http://shardhub.example/?page=serverlist";

        /// <summary>
        /// Built once, when the type is first initialised, from whatever Support.GetUID returns at
        /// that moment.
        /// </summary>
        public static string URL_DPN                = "http://shardhub.example/?page=dpn&user=" + Support.GetUID();
        /// <summary>
        /// A relative path, so File.Exists and ReadXmlSchema resolve it against the process's
        /// current directory. DownloadList and LoadServerlist both depend on this schema being
        /// there.
        /// </summary>
        public static readonly string FILE_ServerListScheme   = "Contents" + Path.DirectorySeparatorChar + "serverlist.xsd";
        
        private readonly IRCClient ircClient;

        /// <summary>
        /// Running totals of players and servers. UpdateList resets them to zero and rebuilds them
        /// on each pass, and UpdateStats displays them; they are static, so every form instance
        /// shares them.
        /// </summary>
        private static int clients = 0;
        /// <summary>
        /// Shared by every WebClient this form creates. Each client copies it when it is built, so
        /// SetProxy must run before a download starts for that download to use the new setting.
        /// </summary>
        private static WebProxy proxy = null;
        private static int servers = 0;

        /// <summary>
        /// True while the custom tab's quicklogin combo is the active input mode, as set by the
        /// Enter handlers. CstConnectClick reads it to choose between the typed credentials and the
        /// stored ones.
        /// </summary>
        private bool cstQLActive = false;

        /// <summary>
        /// Mirror list, indexed by DownloadList's mirror counter. With the single entry here, a
        /// failed first download ends the retry loop after one attempt.
        /// </summary>
        public static string[] URL_ServerList = { "http://shardhub.example/serverlistxml.php?ver=" + PortalVersion };

        /// <summary>
        /// Same input-mode flag as cstQLActive, but for the favorite tab and favConnect_Click.
        /// </summary>
        private bool favQLActive                    = false;
        /// <summary>
        /// Row of the favorite server in the current online list. UpdateFavorite sets it, and it
        /// stays null when the favorite is unset or not in the list, which makes favConnect_Click
        /// do nothing.
        /// </summary>
        private DataRow favRow                      = null;

        /// <summary>
        /// Direction used by the last column sort. The next column click always sorts the opposite
        /// way, whichever column it is.
        /// </summary>
        private string currentSortOrder             = "asc";
        /// <summary>
        /// Null until the first successful LoadServerlist. Row i matches item i of cServerList,
        /// because UpdateList adds items in row order and SortDataTable rewrites the rows
        /// themselves in sorted order.
        /// </summary>
        private DataTable onlineServerList;

        /// <summary>
        /// Input-mode flag for the free-shard tab. btnConnectClick uses the typed account and
        /// password when it is false, and the selected quicklogin when it is true.
        /// </summary>
        private bool quickloginActive               = false;

        /// <summary>
        /// On Linux the embedded browsers are detached from their parents and set to null. Later
        /// code checks cDesc and favBrowser for null before navigating. A FavoriteServer of -1
        /// means no favorite, so only a set favorite opens its tab at startup.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Removing IE6+ functionality on unix
            if (Tools.IsLinux())
            {
                // Removing the control from its parent and nulling the field both matter: the null
                // checks in cServerList_SelectedIndexChanged and UpdateFavorite are how the rest
                // of the form skips the browser.
                cDesc.Parent.Controls.Remove(cDesc);
                cDesc = null;

                favBrowser.Parent.Controls.Remove(favBrowser);
                favBrowser = null;

                // Mono's font scaling stretches the anchored lists over the buttons
                AutoScale = false;
                // Mono's font draws no text in a label 12 pixels high
                label1.Height = label2.Height = label10.Height;
            }

            // The menu must be attached, and the IRC client created, before any handler that calls
            // ircClient.Connected can run.
            Menu                  = mainMenu;
            ircClient             = new IRCClient(this);

            if (Config.FavoriteServer != -1)
            {
                tabControl1.SelectTab(favTabPage);
            }
        }

        /// <summary>
        /// Only the argument "--showmods" has an effect: it launches the mod manager straight after
        /// the normal construction. Any other value is ignored.
        /// </summary>
        public MainForm(string listurl)
            : this()
        {
            if (listurl == "--showmods")
            {
                menuItem17_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Yields "DAoCPortal v2.8b". The tab Layout handlers append the tab name to it, and
        /// MainFormLoad uses it for the tray icon text.
        /// </summary>
        public string GetFormTitle
        {
            get { return string.Format("DAoCPortal v{0}", MainForm.PortalVersion); }
        }

        // Updates Statistics
        public void UpdateStats()
        {
            // With, for example, clients 120 and servers 8, the status reads "There are currently
            // 120 players on 8 servers!". DoInvoke lets worker threads call this.
            DoInvoke(delegate { statusLabel.Text = string.Format("There are currently {0} players on {1} servers!", clients, servers); });
        }

        // Creates a WebProxy (due that defaultproxy is causing exceptions by using webclient)
        public static void SetProxy()
        {
            // Rebuilds the shared proxy from Config each time, with credentials only when
            // ProxyAuth is set. When the proxy is disabled the field becomes null, and WebClients
            // given null use no proxy.
            if (Config.ProxyEnabled)
            {
                proxy      = new WebProxy();
                proxy.Address = new Uri("http://" + Config.ProxyIP + ":" + Config.ProxyPort);
    
                if (Config.ProxyAuth)
                {
                    proxy.Credentials = new NetworkCredential(Config.ProxyUser, Config.ProxyPassword);
                }
            }
            else
            {
                proxy = null;
            }
        }

        /// <summary>
        /// Returns the shared proxy as last built by SetProxy, which may be null.
        /// </summary>
        public static WebProxy GetProxy()
        {
            return proxy;
        }

        /// <summary>
        /// Starts an async download of the version page and returns at once; the completion handler
        /// runs later. Reading e.Result throws a TargetInvocationException when the download
        /// failed, so the two empty catches silently drop network failures. Only other errors reach
        /// the error dialog.
        /// </summary>
        public void CheckUpdate()
        {
            WebClient client = new WebClient();
            client.Proxy = proxy;
            client.DownloadDataCompleted += delegate(object sender, DownloadDataCompletedEventArgs e)
                {

                    try
                    {
                        // CR and LF are removed so that a trailing newline does not make an equal
                        // version compare as different. For example, "2.8b\r\n" becomes "2.8b" and
                        // no prompt appears.
                        string version = Encoding.ASCII.GetString(e.Result).Replace("\r", "").Replace("\n", "");

                        DoInvoke(delegate
                                 {
                                     // Update found
                                     if (version != PortalVersion)
                                     {
                                         // The prompt runs inside DoInvoke, so it is shown on the
                                         // UI thread even though the download callback may not be
                                         // on it.
                                         DialogResult result = MessageBox.Show("Do you want to go to the downloads page?",
                                                                               string.Format(
                                                                                   "Update Available! (Ver. {0})",
                                                                                   version), MessageBoxButtons.YesNo,
                                                                               MessageBoxIcon.Information,
                                                                               MessageBoxDefaultButton.Button1);
                                         if (result == DialogResult.Yes)
                                         {
                                             Support.OpenUrl(URL_Downloads);
                                         }
                                     }
                                 });
                    }
                    catch (WebException)
                    {}
                    catch (TargetInvocationException)
                    {}
                    catch (Exception ex)
                    {
                        ErrorDialog.Show("Update Check failed: ", ex);
                    }
                };
            // DownloadDataAsync needs a Uri, so the constant is wrapped here. Errors are reported
            // only through the completion handler.
            client.DownloadDataAsync(new Uri(URL_Version));
        }

        /// <summary>
        /// Fetches the message of the day asynchronously and writes it into motdLabel. As in
        /// CheckUpdate, a failed download surfaces as an exception when e.Result is read, and that
        /// exception is swallowed. Other errors put a fixed failure text in the label.
        /// </summary>
        public void UpdateMotD()
        {
            WebClient client = new WebClient();
            client.Proxy = proxy;

            client.DownloadDataCompleted += delegate(object sender, DownloadDataCompletedEventArgs e)
                {
                    try
                    {
                        string motd = Encoding.ASCII.GetString(e.Result);
                        StringBuilder sb = new StringBuilder(motd);
                        // Removes each pair of consecutive LF characters, so "a\n\nb" becomes
                        // "ab". A CRLF blank line, "\r\n\r\n", contains no such pair and is left
                        // alone.
                        sb.Replace("\n\n", "");
                        motd = sb.ToString();

                        DoInvoke(delegate { motdLabel.Text = motd; });
                    }
                    catch (WebException)
                    {}
                    catch (TargetInvocationException)
                    {}
                    catch (Exception)
                    {
                        DoInvoke(delegate { motdLabel.Text = "MotD update failed. "; });
                    }
                };
            client.DownloadDataAsync(new Uri(URL_MotD));
        }

        /// <summary>
        /// Downloads the server list into serverlist.xml and loads it, walking the mirror list on
        /// failure. When ask is true, the first failure offers a choice: the local copy (No) or the
        /// remaining mirrors (Yes). When ask is false, the method returns quietly after the first
        /// failure. A success from the first source also refreshes the MotD and keeps a ".old"
        /// backup for later fallbacks.
        /// </summary>
        public void DownloadList(bool ask)
        {
            // Without the schema, LoadServerlist could not type the columns, so the whole download
            // is skipped.
            if (!File.Exists(FILE_ServerListScheme))
            {
                ErrorDialog.Show("Scheme file is missing: " + FILE_ServerListScheme, "");
                return;
            }

            DoInvoke(delegate { statusLabel.Text = "Downloading serverlist..."; });

            // DownloadServerlistXML writes to this same path for every mirror, so each attempt
            // overwrites the previous one.
            string file = Support.GetFile("serverlist.xml");
            int mirror   = 0;

            //attempt the download
            while (!DownloadServerlistXML(mirror) || !LoadServerlist(file))
            {
                // The while condition short-circuits: LoadServerlist is attempted only after a
                // successful download. Either failing advances to the next mirror.
                mirror++;

                // The question is asked only once, after the first source fails. With ask false
                // the method gives up here, before trying any mirror.
                if (mirror == 1)
                {
                    if (!ask)
                    {
                        return;
                    }

                    DialogResult result =
                        MessageBox.Show(
                            "The default serverlist is currently unavailable. \r\nDo you want to use the local serverlist (Click on 'No'), or do you want to use an alternative server list (Click on 'Yes')?",
                            "Serverlist unavailable", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // The local fallback needs all three checks to pass: the user chose No, the
                    // backup exists and it parses. Otherwise execution falls through to the mirror
                    // bound check below.
                    if (result == DialogResult.No && File.Exists(file + ".old") && LoadServerlist(file + ".old"))
                    {
                        DoInvoke(delegate
                        {
                            statusLabel.Text = "Using local serverlist";
                            motdLabel.Text = "shardhub.example is unavailable - using a local server list. ";
                        });
                        return;
                    }
                }

                // With one entry in URL_ServerList, mirror is 1 here after the first failure, so 1
                // >= 1 ends the loop with the error message.
                if (mirror >= URL_ServerList.Length)
                {
                    MessageBox.Show("Could not download server list. Try again later.", "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                DoInvoke(delegate { statusLabel.Text = "Downloading serverlist... (" + (mirror + 1) + ")"; motdLabel.Text = "shardhub.example is unavailable - using a mirrored server list. "; });
            }

            //if using default then update MotD and perserve the current list
            if (mirror == 0)
            {
                // Only a list from the first source refreshes the MotD and replaces the ".old"
                // backup, so a mirrored copy never overwrites the local fallback.
                UpdateMotD();
                if (File.Exists(file))
                {
                    File.Copy(file, file + ".old", true);
                }
            }

            //finally make sure it is loaded
            if (!LoadServerlist(file))
            {
                // Parses the file a second time before this final check. If that fails, the user
                // is told to retry with F5, which is bound to MenuItem3Click.
                DoInvoke(delegate
                         {
                             MessageBox.Show("The serverlist was corrupted. Press F5 to try again!",
                                             "Error Parsing Serverlist", MessageBoxButtons.OK, MessageBoxIcon.Error);
                         });
            }
        }

        /// <summary>
        /// Returns false for a mirror index beyond the list, caught through the array access, or
        /// for any download failure. The file is written synchronously, so this call blocks the
        /// calling thread.
        /// </summary>
        public bool DownloadServerlistXML(int mirror)
        {
            string source;

            try
            {
                // An out-of-range index throws here and is turned into false. That is how
                // DownloadList learns it has run out of sources.
                source = URL_ServerList[mirror];
            } catch
            {
                return false;
            }

            WebClient web = new WebClient();
            web.Proxy     = proxy;
            try
            {
                // Always the same target file, whichever mirror index is used.
                web.DownloadFile(source, Support.GetFile("serverlist.xml"));
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses a server list file against the schema into onlineServerList, then rebuilds the
        /// ListView and the favorite view from it. It returns false only for a missing file or
        /// malformed XML. Other exceptions, such as a missing schema file, propagate to the caller.
        /// </summary>
        public bool LoadServerlist(string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }

            try
            {
                //read the data from the file
                DataSet set = new DataSet();
                // The schema is read before the data so that columns get their declared types and
                // ReadXml does not infer them.
                set.ReadXmlSchema(FILE_ServerListScheme);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are ignored and the resolver is null, so the reader fetches no external
                // entities or DTDs named in the downloaded file.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(file, settings))
                {
                    set.ReadXml(reader);
                }
                // Null if the file has no "server" table. The following UpdateList call then
                // returns early because of its null check.
                onlineServerList = set.Tables["server"];
            }
            catch (XmlException)
            {
                return false;
            }

            // Both refreshes depend on onlineServerList being replaced first.
            UpdateList(cServerList);
            UpdateFavorite();
            return true;
        }

        /// <summary>
        /// Rebuilds the given ListView from onlineServerList and recomputes the player and server
        /// totals. Items are collected off the UI thread and added in one AddRange through
        /// DoInvoke. Any exception, such as a non-numeric "clients" value, shows the error dialog
        /// and leaves the list unfilled; rows counted before the failure stay in the totals.
        /// </summary>
        public void UpdateList(ListView list)
        {
            if (list == null || onlineServerList == null)
            {
                return;
            }

            // Reset before the loop because the totals are static and would otherwise add up
            // across refreshes.
            servers = 0;
            clients = 0;

            // Two separate invokes keep each UI step on the UI thread when this runs from a worker
            // thread.
            DoInvoke(delegate { cServerList.Items.Clear(); });
            DoInvoke(delegate { statusLabel.Text = "Parsing serverlist..."; });

            try
            {
	            List<ListViewItem> items = new List<ListViewItem>();

                for (int i = 0; i < onlineServerList.Rows.Count; i++)
                {
                    DataRow row = onlineServerList.Rows[i];
                    // Rows alternate colours: odd indexes get ColorSPA and even ones ColorSPB, so
                    // row 0 uses ColorSPB.
                    Color color = (i & 1) == 1 ? Config.ColorSPA : Config.ColorSPB;

                    // Fills the SID, host and name lookups in ServerMgr for every row, so that
                    // code outside this form can resolve a server without the ListView.
                    UpdateCache(row["sid"].ToString(), row["name"].ToString(), row["ip"].ToString(), row["port"].ToString());

                    ListViewItem item = new ListViewItem();
                    item.Text         = row["name"].ToString();
                    item.Name         = row["sid"].ToString();
                    item.BackColor    = color;
                    item.SubItems.Add(row["clients"].ToString());
                    item.SubItems.Add(row["servertype"].ToString());
                    item.SubItems.Add(row["lang"].ToString());

                    //add the group to the item
                    int group;
                    // A missing or non-numeric group leaves group at 0.
                    int.TryParse(row["group"].ToString(), out group);
                    // Groups are counted from the end of the list. With the four groups Official,
                    // Supporting, Established and Non Supporting, a group of 3 maps to index 0
                    // (Official) and a group of 0 maps to index 3 (Non Supporting). A value
                    // outside 0 to 3 leaves the item ungrouped.
                    int groupIndex = list.Groups.Count - 1 - group;
                    if (groupIndex >= 0 && groupIndex < list.Groups.Count)
                    {
                        item.Group = list.Groups[groupIndex];
                    }

                    items.Add(item);

                    // int.Parse throws on an empty or non-numeric count. The outer catch then
                    // aborts the whole rebuild.
                    clients += int.Parse(row["clients"].ToString());
                    servers++;
                }

                // The clear and the AddRange run in one invoke, so the UI never shows a
                // half-filled list between them.
                DoInvoke(delegate
                {
                    list.Items.Clear();
                    list.Items.AddRange(items.ToArray());
                });

                UpdateStats();
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("Could not insert server list: ", ex);
            }
        }

        /// <summary>
        /// Reads customlist.xml from its first table and rebuilds cCustomList from it. Each row's
        /// name is used as its SID in the cache and, lowercased, as its quicklogin key. A missing
        /// file or a file with no tables leaves the list empty. An unreadable file shows an error
        /// and returns.
        /// </summary>
        public void UpdateCustomList()
        {
            DoInvoke(delegate { cCustomList.Items.Clear(); });
            
            string listfile = Support.GetFile("customlist.xml");
            
            if (!File.Exists(listfile))
            {
                return;
            }

            DataTable table;
            
            try
            {
                DataSet sv = new DataSet();
                // No schema is used here, so ReadXml infers the columns. Rows must provide name,
                // description, ip and port, or the loop below throws and reports the custom list
                // as not insertable.
                sv.ReadXml(listfile);
                
                if (sv.Tables.Count == 0)
                {
                    return;
                }
                
                table  = sv.Tables[0];
            } 
            catch (Exception e)
            {
                DoInvoke(delegate { ErrorDialog.Show("The custom serverlist is corrupted!", "An error occured while loading the custom list: " + e); });
                return;
            }

            //Add items to CustomSListView
            try
            {
            	List<ListViewItem> items = new List<ListViewItem>();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    Color color = (i & 1) == 1 ? Config.ColorSPA : Config.ColorSPB;

                    // The custom name fills both the SID and the name slots, so two custom servers
                    // with the same name share cache entries.
                    UpdateCache(row["name"].ToString(), row["name"].ToString(), row["ip"].ToString(), row["port"].ToString());

                    ListViewItem item = new ListViewItem();
                    item.Text = row["name"].ToString();
                    // Item names are the server names, which the quicklogin key and removal code
                    // rely on when they read Text.
                    item.Name = item.Text;
                    item.BackColor = color;
                    item.ImageIndex = 0;
                    item.SubItems.Add(row["description"].ToString());
                    item.SubItems.Add(row["ip"].ToString());
                    item.SubItems.Add(row["port"].ToString());
                    // An empty fifth column is added after name, description, ip and port;
                    // UpdateCustomListStatus reads SubItems[2] and [3] as ip and port.
                    item.SubItems.Add("");

                    items.Add(item);
                }

                DoInvoke(delegate
                {
                    if (!Tools.IsLinux())
                    {
                        cCustomList.Items.AddRange(items.ToArray());
                    }
                    else
                    {
                        // Mono Compatibility: 
                        foreach (ListViewItem item in items)
                        {
                            // On Mono the items are added one at a time, and any item the
                            // collection already holds is skipped.
                            if (!cCustomList.Items.Contains(item))
                            {
                                cCustomList.Items.Add(item);
                            }
                        }
                    }

                    // Re-runs the selection handler so that the menu state and the quicklogin
                    // combo match the refreshed list. Then each entry is probed for reachability.
                    cCustomList_SelectedIndexChanged(this, EventArgs.Empty);
                    UpdateCustomListStatus();
                });
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("Could not insert custom list: ", ex);
                return;
            }

            // On Linux the connect button is forced on, made visible and moved to the top-left
            // corner of the tab. This runs outside DoInvoke.
            if (Tools.IsLinux())
            {
                cstConnect.Enabled = true;
                cstConnect.Visible = true;
                cstConnect.Location = new Point(10, 10);
            }
        }

        public void UpdateCustomListStatus()
        {
            foreach(ListViewItem item in cCustomList.Items)
            {
                UpdateCustomListStatus(item);
            }
        }

        /// <summary>
        /// Shows reachability for one custom server through ImageIndex: 0 means unreachable or an
        /// invalid port, and 1 means a TCP connect succeeded. On Linux it sets image 2 with no
        /// probe. The probe is asynchronous, so the icon changes later, from the connect callback.
        /// </summary>
        public void UpdateCustomListStatus(ListViewItem item)
        {
            if (Tools.IsLinux())
            {
                item.ImageIndex = 2;
                return;
            }

            int port;
            // A port that does not parse as an integer counts as offline, and no socket is opened.
            if (!int.TryParse(item.SubItems[3].Text, out port))
            {
                item.ImageIndex = 0;
                return;
            }
            
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.ReceiveTimeout = s.SendTimeout = 5000;
            // The callback ends the connect, and a failure throws there. The socket is closed on
            // both paths before the icon is set through DoInvoke.
            s.BeginConnect(item.SubItems[2].Text, port, delegate(IAsyncResult res)
                                                        {
                                                            try
                                                            {
                                                                s.EndConnect(res);
                                                                s.Close();
                                                                DoInvoke(delegate { item.ImageIndex = 1; });
                                                            }
                                                            catch (Exception)
                                                            {
                                                                s.Close();
                                                                DoInvoke(delegate { item.ImageIndex = 0; });
                                                            }
                                                        }, null);
        }

        public void LoadQuickLogins()
        {
            QuickloginMgr.Load();
        }

        /// <summary>
        /// The custom list is loaded before the online list. Callers run this on worker threads,
        /// except on Linux startup and after the settings dialog.
        /// </summary>
        public void UpdateAllLists(bool ask)
        {
            UpdateCustomList();
            DownloadList(ask);
        }

        /// <summary>
        /// Reorders the rows of dt in place using a DataTable Select sort expression such as
        /// "clients desc". Rows are copied out in sorted order into a clone, dt is cleared, and the
        /// rows are copied back. Row indexes therefore follow the new order, which keeps item i of
        /// the rebuilt ListView matched to row i. A null table is ignored.
        /// </summary>
        private static void SortDataTable(DataTable dt, string sort)
        {
            if (dt == null)
                return;

            DataTable temp      = dt.Clone();
            int rowCount        = dt.Rows.Count;
            // Select(null, sort) returns every row in the requested order. For "name asc" with
            // rows B, A, C, foundrows is A, B, C.
            DataRow[] foundrows = dt.Select(null, sort);

            for (int i = 0; i < rowCount; i++)
            {
                object[] ob = new object[dt.Columns.Count];

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    ob[j] = foundrows[i][j];
                }

                DataRow data  = temp.NewRow();
                data.ItemArray = ob;
                temp.Rows.Add(data);
            }

            // Clearing dt is only possible because the values were already copied into temp.
            dt.Rows.Clear();

            for (int i = 0; i < temp.Rows.Count; i++)
            {
                object[] ob = new object[dt.Columns.Count];

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    ob[j] = temp.Rows[i][j];
                }

                DataRow data   = dt.NewRow();
                data.ItemArray = ob;
                dt.Rows.Add(data);
            }
        }

        /// <summary>
        /// Runs h on the UI thread through Control.Invoke and waits for it. If Invoke throws while
        /// the handle exists, the exception is rethrown. If the handle is not yet created, h runs
        /// directly on the calling thread with a null sender. That lets list loading run before the
        /// window is shown.
        /// </summary>
        public void DoInvoke(EventHandler h)
        {
            try
            {
                Invoke(h);
            }
            catch (Exception)
            {
                // IsHandleCreated is what separates a handler's own error from the case where
                // there is no window to marshal to yet.
                if (IsHandleCreated)
                    throw;
                h.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Refills the free-shard quicklogin combo with the entries stored for the selected
        /// server's SID and selects the first. It ends by refreshing the favorite's combo. The
        /// combo order matches the binding source's list order, which btnConnectClick relies on
        /// when it indexes List by SelectedIndex.
        /// </summary>
        public void UpdateQuickloginList()
        {
            cQuickLogin.Items.Clear();

            if (onlineServerList != null && cServerList.SelectedItems.Count > 0)
            {
                // The selected item's Index is used as a row index into onlineServerList, so this
                // depends on the items and rows being in the same order.
                BindingSource source = QuickloginMgr.GetBindingSource(onlineServerList.Rows[cServerList.SelectedItems[0].Index]["sid"].ToString());

                foreach (DataRowView view in source.List)
                {
                    cQuickLogin.Items.Add(view["Name"]);
                }

                if (cQuickLogin.Items.Count > 0)
                {
                    cQuickLogin.SelectedItem = cQuickLogin.Items[0];
                }
            }

            UpdateFavoriteQL();
        }

        /// <summary>
        /// Same as UpdateQuickloginList for the custom tab, keyed by the lowercased server name
        /// that UpdateCustomList gives each row.
        /// </summary>
        public void UpdateCustomQuickloginList()
        {
            cstQL.Items.Clear();
            if (cCustomList.SelectedItems.Count > 0)
            {
                BindingSource source = QuickloginMgr.GetBindingSource(cCustomList.SelectedItems[0].Text.ToLower());

                foreach (DataRowView view in source.List)
                {
                    cstQL.Items.Add(view["Name"]);
                }

                if (cstQL.Items.Count > 0)
                {
                    cstQL.SelectedItem = cstQL.Items[0];
                }
            }
        }

        /// <summary>
        /// Rebuilds the "Set Active Client" submenu. The first entry opens the active client's
        /// path, followed by a separator and one entry for each configured slot from 1 to
        /// MAX_CLIENTS. Clicking a slot makes it active and rebuilds the menu, which also refreshes
        /// the status-bar label.
        /// </summary>
        public void UpdateActiveClient()
        {
            menuSAC.MenuItems.Clear();

            MenuItem special = menuSAC.MenuItems.Add("#" + Config.ActiveClientID + ": " + Config.ActiveClient);
            special.Click += delegate { Support.OpenUrl(Config.ActiveClient); };
            menuSAC.MenuItems.Add("-");

            // Clients config
            for(int i = 1; i <= MAX_CLIENTS; ++ i)
            {
                // Slots with an empty path get no menu entry.
                if (!string.IsNullOrEmpty(Config.GetClientPath(i)))
                {
                    MenuItem item = menuSAC.MenuItems.Add(string.Format("#{0}: {1}", i, Config.GetClientPath(i)));
                    item.Click += delegate(object sender, EventArgs args)
                    {
                        string txt = ((MenuItem) sender).Text;
                        // Recovers the slot from the item text. "#3: C:\Games\client" has its
                        // first ':' at index 2, so Remove gives "#3" and Substring(1) gives "3". A
                        // colon inside the path comes later and does not matter.
                        int cid = int.Parse(txt.Remove(txt.IndexOf(':')).Substring(1));

                        Config.ActiveClientID = cid;
                        UpdateActiveClient();
                    };
                }
            }

            activeClientLabel.Text = "#" + Config.ActiveClientID;
            activeClientLabel.ToolTipText = Config.ActiveClient;
        }

        /// <summary>
        /// Rebuilds the tray's quicklogin submenu: one submenu for each listed server that has
        /// quicklogins, with one entry for each stored login. Each entry's Tag packs the connection
        /// fields, so its click handler needs no lookup. Before the first list load the submenu
        /// stays empty.
        /// </summary>
        public void UpdateTrayQuicklogins()
        {
            trayQL.DropDownItems.Clear();
            if (onlineServerList == null)
            {
                return;
            }

            foreach (DataRow row in onlineServerList.Rows)
            {
                BindingSource source = QuickloginMgr.GetBindingSource(row["sid"].ToString());

                // Servers with no stored quicklogins are skipped, so they do not appear in the
                // tray at all.
                if (source.List.Count == 0)
                {
                    continue;
                }

                ToolStripMenuItem menu = new ToolStripMenuItem(row["name"].ToString());
                trayQL.DropDownItems.Add(menu);

                foreach (DataRowView view in source.List)
                {
                    ToolStripItem item = menu.DropDownItems.Add(view["Name"].ToString());
                    // Fields are joined with CR and split back on CR in this order: ip, port,
                    // account, password, quicklogin, realm. A field that contains a CR would shift
                    // the ones after it.
                    item.Tag = row["ip"] + "\r" + row["port"] + "\r" + view["Account"] + "\r" + view["Password"] + "\r" + view["Quicklogin"] + "\r" + view["Realm"];
                    item.Click += delegate(object sender, EventArgs args)
                    {
                        string[] cell = ((ToolStripItem)sender).Tag.ToString().Split('\r');
                        Client.Connect(cell[0], cell[1], cell[2], cell[3], cell[4], Client.GetRealm(cell[5]));
                    };
                }
            }
        }

        /// <summary>
        /// Finds the favorite server's row by comparing each row's SID with Config.FavoriteServer
        /// as strings, and stores it in favRow. It then updates the favorite tab on the UI thread.
        /// When the favorite is absent, the tab shows Offline with 0 players.
        /// </summary>
        public void UpdateFavorite()
        {
            int id  = Config.FavoriteServer;
            favRow = null;

            if (onlineServerList != null)
            {
                foreach (DataRow row in onlineServerList.Rows)
                {
                    // With FavoriteServer at -1 no SID matches, so favRow stays null and the
                    // Offline branch runs.
                    if (row["sid"].ToString() == id.ToString())
                    {
                        favRow = row;
                        break;
                    }
                }
            }

            DoInvoke(delegate
                     {
                         if (favRow == null)
                         {
                             favStatus.Text = "Offline";
                             favStatus.ForeColor = Color.Red;
                             favName.Text = "";
                             favPlayers.Text = "0";
                             return;
                         }
                                                                   
                         favName.Text    = favRow["name"].ToString();
                         favStatus.Text  = "Online";
                         favStatus.ForeColor = Color.Green;
                         favPlayers.Text = favRow["clients"].ToString();

                         // The favorite page URL falls back to the general server URL when favurl
                         // is empty.
                         string url = favRow["favurl"].ToString();
                         if (string.IsNullOrEmpty(url))
                         {
                             url = favRow["url"].ToString();
                         }

                         //change the text in the IRC to be the favorites values
                         if (!string.IsNullOrEmpty(favRow["irc"] as string) && !ircClient.Connected)
                         {
                             string irc = favRow["irc"].ToString();

                             if (irc.StartsWith("irc://"))
                             {
                                 irc = irc.Substring("irc://".Length);
                             }

                             // The split is limited to 3 parts, so everything after the second
                             // separator stays in the channel. "host:6667/#chan" gives "host",
                             // "6667" and "#chan". Fewer than three parts leaves the fields
                             // unchanged.
                             string[] ircsegs = irc.Split(new[] { ':', '/' }, 3);
                             if (!string.IsNullOrEmpty(irc) && ircsegs.Length >= 3)
                             {
                                 ircServer.Text = ircsegs[0];
                                 ircPort.Text = ircsegs[1];
                                 ircChan.Text = ircsegs[2];
                             }
                         }

                         if (favBrowser != null)
                         {
                             favBrowser.Navigate(url);
                         }
                         UpdateFavoriteQL();
                     });
        }

        /// <summary>
        /// Fills the favorite's quicklogin combo from the store for the favorite SID. It selects
        /// the remembered quicklogin by name when Config has one, otherwise the first entry.
        /// Nothing is filled before the online list has loaded.
        /// </summary>
        public void UpdateFavoriteQL()
        {
            favQuicklogin.Items.Clear();

            if (onlineServerList != null)
            {
                BindingSource source = QuickloginMgr.GetBindingSource(Config.FavoriteServer.ToString());

                foreach (DataRowView view in source.List)
                {
                    favQuicklogin.Items.Add(view["Name"]);
                }

                if (favQuicklogin.Items.Count > 0)
                {
                    // The remembered name is set through Text and replaces the default first-item
                    // selection. favConnect_Click saves it after each quicklogin connect.
                    if (!string.IsNullOrEmpty(Config.FavoriteQuicklogin))
                    {
                        favQuicklogin.Text = Config.FavoriteQuicklogin;
                        return;
                    }
                    favQuicklogin.SelectedItem = favQuicklogin.Items[0];
                }
            }
        }

        public void UpdateCache(string sid, string name, string host, string port)
        {
            ServerMgr.Set("SID->IP", sid, host + ":" + port);
            ServerMgr.Set("IP->SID", host, sid);
            ServerMgr.Set("SID->Name", sid, name);
        }

        public void UpdateColors()
        {
            ircUsers.BackColor = ircText.BackColor = ircInput.BackColor = Config.ColorIBG;
            ircUsers.ForeColor = ircText.ForeColor = ircInput.ForeColor = Config.ColorISD;
        }

        /// <summary>
        /// Connects to the selected free-shard server with typed credentials or the selected
        /// quicklogin, depending on quickloginActive. The password box is cleared after reading and
        /// the account is saved as the default. In quicklogin mode with nothing selected, all
        /// credentials stay empty and Connect still runs.
        /// </summary>
        private void btnConnectClick(object sender, EventArgs e)
        {
            if (cServerList.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "You must select a server before you can perform an action on that server", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string account = "";
            string password = "";
            string quicklogin = "";
            int realm = 0;

            // Typed mode never passes a quicklogin name or realm, so both stay at their empty and
            // 0 defaults.
            if (!quickloginActive)
            {
                account = cmbUserName.Text;
                password = txtPassword.Text;
                txtPassword.Text = "";
                Config.StandardUsername = account;
            } 
            else if (cQuickLogin.SelectedItem != null)
            {
                // The combo's SelectedIndex is used as an index into the binding source list;
                // UpdateQuickloginList filled the combo in that list's order.
                var view = (DataRowView)QuickloginMgr.GetBindingSource(onlineServerList.Rows[cServerList.SelectedItems[0].Index]["sid"].ToString()).List[cQuickLogin.SelectedIndex];
                if (view == null) return;

                account = view["Account"].ToString();
                password = view["Password"].ToString();
                quicklogin = view["Quicklogin"].ToString();
                realm = Client.GetRealm(view["Realm"].ToString());
            }

            // Host and port come from the row that matches the selected item by index.
            DataRow row       = onlineServerList.Rows[cServerList.SelectedItems[0].Index];
            string host       = row["ip"].ToString();
            string port       = row["port"].ToString();

            Client.Connect(host, port, account, password, quicklogin, realm);
        }

        private void BtnUrlClick(object sender, EventArgs e)
        {
            // Expects a selected item; the button is enabled only while a row with a non-empty url
            // is selected.
            OpenWebUrl(onlineServerList.Rows[cServerList.SelectedItems[0].Index]["url"].ToString());
        }

        private void cCreateAcc_Click(object sender, EventArgs e)
        {
            OpenWebUrl(onlineServerList.Rows[cServerList.SelectedItems[0].Index]["acurl"].ToString());
        }

        // Opens a web address from the server list; only http and https pages are opened
        private static void OpenWebUrl(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Uri.TryCreate("http://" + url, UriKind.Absolute, out uri);
            }

            if (uri != null && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Support.OpenUrl(uri.AbsoluteUri);
            }
        }

        private void cToggleDesc_CheckedChanged(object sender, EventArgs e)
        {
            // While minimized, the toggle is ignored and the setting is not saved.
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // The form and the tab control grow or shrink by the panel's height, so the
            // description area appears or disappears without moving the other controls.
            int change = cDescP.Height;
            if (!cToggleDesc.Checked)
            {
                Height -= change;
                tabControl1.Height -= change;
                cDescP.Visible = false;
            } else
            {
                Height += change;
                tabControl1.Height += change;
                cDescP.Visible = true;
            }

            Config.ShowExtended = cToggleDesc.Checked;
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            // Runs on a worker thread so the blocking download does not freeze the window; all
            // control updates in that path go through DoInvoke.
            new System.Threading.Thread(() => UpdateAllLists(true)).Start();
        }

        private void removeServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cCustomList.SelectedItems.Count == 0)
            {
                return;
            }

            if (MessageBox.Show(this, "Do you really want to remove this server?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                DataSet set  = new DataSet();
                string file  = Support.GetFile("customlist.xml");
                set.ReadXml(file);
                // The file is read again and the row at the selected item's index is deleted. This
                // works because UpdateCustomList adds the items in the file's row order.
                set.Tables[0].Rows[cCustomList.SelectedItems[0].Index].Delete();
                set.WriteXml(file);

                UpdateCustomList();
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("Could not remove server from customlist: ", ex);
            }
        }

        private void editServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cCustomList.SelectedItems.Count == 0)
            {
                return;
            }

            try
            {
                DataSet set = new DataSet();
                string file = Support.GetFile("customlist.xml");
                set.ReadXml(file);

                // The dialog edits the DataRow in place, so the file is written back afterwards
                // whatever the dialog result is.
                CustomConnectDialog connect = new CustomConnectDialog(set.Tables[0].Rows[cCustomList.SelectedItems[0].Index]);
                connect.ShowDialog(this);

                set.WriteXml(file);
                UpdateCustomList();
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("Could not edit server from customlist: ", ex);
            }
        }

        private void pingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Tools.IsLinux())
            {
                // On Linux this connects first, then goes on to the status update, which there
                // only sets image 2.
                CstConnectClick(sender, e);
            }

            if (cCustomList.SelectedItems.Count == 0)
            {
                return;
            }

            UpdateCustomListStatus(cCustomList.SelectedItems[0]);
        }

        private void CstConnectClick(object sender, EventArgs e)
        {
            if (cCustomList.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select a server!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                string ip = cCustomList.SelectedItems[0].SubItems[2].Text;
                string port = cCustomList.SelectedItems[0].SubItems[3].Text;

                string account = "";
                string password = "";
                string quicklogin = "";
                int realm = 0;

                // Same choice between typed and quicklogin credentials as btnConnectClick, with
                // the quicklogin store keyed by the lowercased custom name.
                if (!cstQLActive)
                {
                    account = txtCstuser.Text;
                    password = txtCstPass.Text;
                    txtCstPass.Text = "";
                    Config.StandardCustomUsername = account;
                }
                else if (cstQL.SelectedItem != null)
                {
                    // Indexes the store's list by the combo's SelectedIndex, which
                    // UpdateCustomQuickloginList filled in the same order.
                    var view = (DataRowView)QuickloginMgr.GetBindingSource(cCustomList.SelectedItems[0].Text.ToLower()).List[cstQL.SelectedIndex];
                    if (view == null) return;

                    account = view["Account"].ToString();
                    password = view["Password"].ToString();
                    quicklogin = view["Quicklogin"].ToString();
                    realm = Client.GetRealm(view["Realm"].ToString());
                }

                Client.Connect(ip, port, account, password, quicklogin, realm);
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("Could not connect to custom server: ", ex);
            }
        }

        private void cCustomList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On Linux the custom-list actions stay enabled even with no selection.
            if (cCustomList.SelectedItems.Count == 0 && !Tools.IsLinux())
            {
                editServerToolStripMenuItem.Enabled = false;
                removeServerToolStripMenuItem.Enabled = false;
                pingToolStripMenuItem.Enabled = false;
                cstConnect.Enabled = false;
                editQuickloginsToolStripMenuItem3.Enabled = false;
            }
            else
            {
                cstConnect.Enabled = true;
                editServerToolStripMenuItem.Enabled = true;
                removeServerToolStripMenuItem.Enabled = true;
                editQuickloginsToolStripMenuItem3.Enabled = true;
                pingToolStripMenuItem.Enabled = true;
            }
            UpdateCustomQuickloginList();
        }

        private void MenuItem3Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(() => UpdateAllLists(true)).Start();
        }

        private void MenuItem6Click(object sender, EventArgs e)
        {
            new AboutDialog().ShowDialog(this);
        }

        private void MenuItem8Click(object sender, EventArgs e)
        {
            new SettingsDialog().ShowDialog(this);
            UpdateActiveClient();
            // After settings change, the lists are reloaded synchronously with ask false, so a
            // failed download returns silently instead of prompting.
            UpdateAllLists(false);
            UpdateColors();
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            Support.OpenUrl(URL_Homepage);
        }

        private void menuItem11_Click(object sender, EventArgs e)
        {
            Support.OpenUrl(URL_Downloads);
        }

        private void menuItem14_Click(object sender, EventArgs e)
        {
            Support.OpenUrl(URL_WebServerList);
        }

        private void menuItem15_Click(object sender, EventArgs e)
        {
            new Thread(() => Updater.Program.StartUpdate()).Start();
        }

        private void addServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomConnectDialog dialog = new CustomConnectDialog();
            dialog.ShowDialog(this);

            // Always update list, because it will be used to generate a list of custom servers!
            UpdateCustomList();
        }

        private void editQuickloginsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (cServerList.SelectedItems.Count > 0)
            {
                new QuickloginDialog(onlineServerList.Rows[cServerList.SelectedItems[0].Index]).ShowDialog(this);
                UpdateQuickloginList();
            }
        }

        private void menuItem10_Click(object sender, EventArgs e)
        {
            new ChangelogDialog().ShowDialog(this);
        }

        private void menuItem17_Click(object sender, EventArgs e)
        {
            // Starts the mod manager from the current directory and passes the active client path
            // in quotes, so paths with spaces arrive as one argument.
            Process.Start("ModManager.exe", "\"" + Config.ActiveClient + "\"");
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (cServerList.SelectedItems.Count == 0 || onlineServerList == null)
            {
                return;
            }

            DataRow row = onlineServerList.Rows[cServerList.SelectedItems[0].Index];
            new UrlHandlerDialog(new[] {@"daoc://sid::" + row["sid"] + @"/"}).ShowDialog();
        }

        private void editQuickloginsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            new QuickloginDialog(Config.FavoriteServer.ToString()).ShowDialog(this);
            UpdateFavoriteQL();
        }

        private void menuItem26_Click(object sender, EventArgs e)
        {
            // -1 is the "no favorite" value that UpdateFavorite turns into the Offline display.
            Config.FavoriteServer = -1;
            UpdateFavorite();
            UpdateFavoriteQL();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the tray icon toggles between restoring the window and hiding it to
            // the tray.
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Normal;
            } else
            {
                WindowState = FormWindowState.Minimized;
                Hide();
            }
        }

        private void ctmsTray_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rebuilt on each opening so the tray reflects the current list and quicklogins.
            UpdateTrayQuicklogins();
        }

        /// <summary>
        /// Startup sequence. It disables the actions until a list exists, syncs button state from
        /// the empty selections, and builds the proxy before any download. It loads quicklogins
        /// before any combo reads them, puts every tab into quicklogin mode, and restores saved
        /// names. Last, it starts the update check and the list loads, on threads under Windows and
        /// inline under Linux.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e)
        {
            // Disable stuff until the list is loaded!
            cCreateAcc.Enabled = false;
            btnConnect.Enabled = false;
            btnUrl.Enabled = false;
            cstConnect.Enabled = false;

            //force the status to be correct
            cServerList_SelectedIndexChanged(sender, e);
            // Both handlers see only the "Loading...." placeholder and a null list at this point,
            // so they leave the connect and menu actions disabled.
            cCustomList_SelectedIndexChanged(sender, e);

            // Load proxy
            SetProxy();

            // Load quicklogins.xml
            LoadQuickLogins();
            // Quicklogins must be loaded before the combos and the tray menu query QuickloginMgr.
            UpdateColors();

            // Update active client menuentry
            UpdateActiveClient();
            cmbUserName.Text = Config.StandardUsername;
            txtCstuser.Text = Config.StandardCustomUsername;
            // Calling the Enter handlers here starts each tab in quicklogin mode, so Connect uses
            // stored logins until the user focuses a credential box.
            cQuickLogin_Enter(sender, e);
            cstQL_Enter(sender, e);

            // Load favorite settings
            if (!string.IsNullOrEmpty(Config.FavoriteUser))
            {
                favUser.Text = Config.FavoriteUser;
            }
            favQuicklogin_Enter(this, EventArgs.Empty);

            // Update ircNick
            if (!string.IsNullOrEmpty(Config.IRCNick))
            {
                ircNick.Text = Config.IRCNick;
            } else
            {
                // Spaces are stripped from the account name before it is used as the nick. If
                // reading the user name throws, a fixed nick is used instead.
                try
                {
                    ircNick.Text = Environment.UserName.Replace(" ", ""); 
                } catch(Exception)
                {
                    ircNick.Text = "DAoCPortal"; // Fallback if it fails
                }
            }

            //start the update process
            if (Config.AutoUpdate)
            {
                new System.Threading.Thread(() => Updater.Program.StartUpdate()).Start();
            }

            //download the serverlist if on windows
            if (!Tools.IsLinux())
            {
                // The MotD is fetched here as well as after a successful download from the first
                // source, so it can be requested twice.
                new Thread(() => UpdateAllLists(true)).Start();
                new Thread(() => UpdateMotD()).Start();
            }
            else
            {
                // On Linux the lists load on the UI thread, and DoInvoke calls run synchronously
                // there.
                UpdateAllLists(true);
                motdLabel.Text = "Serverlist & Webbrowser is NOT supported on Unix Systems!";
            }

            //change the icon text to include our name
            notifyIcon1.Text = GetFormTitle;
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The tray icon is hidden explicitly, and the global form reference is cleared only if
            // it still points at this instance.
            notifyIcon1.Visible = false;
            if (Program.Form == this)
            {
                Program.Form = null;
            }
        }

        /// <summary>
        /// Refreshes the quicklogin combo, then enables actions for the selected row. The row's
        /// description loads in the browser and its age shows on a worker thread. The IRC fields
        /// are filled from the row unless IRC is connected. With no selection or no list loaded,
        /// Connect and the context menu are disabled.
        /// </summary>
        private void cServerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            //update the quickloginlist
            UpdateQuickloginList();

            //check to see if anything is selected
            if (cServerList.SelectedItems.Count == 0 || onlineServerList == null)
            {
                // Also reached while only the placeholder item exists, because onlineServerList is
                // still null.
                btnConnect.Enabled = false;
                ctmsServerList.Enabled = false;
                return;
            }

            //set the selected row
            DataRow row        = onlineServerList.Rows[cServerList.SelectedItems[0].Index];

            //change the state of the buttons
            ctmsServerList.Enabled = true;
            btnConnect.Enabled = true;
            btnUrl.Enabled     = !string.IsNullOrEmpty(row["url"].ToString());
            cCreateAcc.Enabled = !string.IsNullOrEmpty(row["acurl"].ToString());

            // The placeholder text stays until the worker thread replaces it with the entry's age.
            cLogo.Text = "Server Description Loading...";
            new System.Threading.Thread(delegate()
                                        {
                                            try
                                            {
                                                if(cDesc != null)
                                                    DoInvoke(delegate { cDesc.Navigate(row["descurl"] + "?desc=" + row["desc"]); });
                                                DoInvoke(delegate(object a, EventArgs b)
                                                         {
                                                             long time;
                                                             // "lastupdated" is read as Unix seconds; an
                                                             // unparsable value leaves 0, which means the epoch.
                                                             long.TryParse(row["lastupdated"].ToString(), out time);

                                                             DateTime dtn = DateTime.UtcNow;
                                                             // The age is UTC now minus epoch plus seconds.
                                                             // Updated 90 000 seconds ago gives 1 day and 1 hour,
                                                             // and only the largest non-zero unit is shown, as "1
                                                             // day(s)". 5 400 seconds shows "1 hour(s)".
                                                             DateTime dto = new DateTime(1970, 1, 1, 0, 0, 0);
                                                             TimeSpan ts = dtn - dto.AddSeconds(time);

                                                             string timestring;
                                                             if (ts.Days > 0)
                                                             {
                                                                 timestring = ts.Days + " day(s)";
                                                             }
                                                             else if (ts.Hours > 0)
                                                             {
                                                                 timestring = ts.Hours + " hour(s)";
                                                             }
                                                             else if (ts.Minutes > 0)
                                                             {
                                                                 timestring = ts.Minutes + " minute(s)";
                                                             }
                                                             else if (ts.Seconds > 0)
                                                             {
                                                                 timestring = ts.Seconds + " second(s)";
                                                             }
                                                             else
                                                             {
                                                                 timestring = ts.Milliseconds + " millisecond(s)";
                                                             }

                                                             cLogo.Text = "Entry for '" + row["name"] + "' was updated " + timestring + " ago (F5)";
                                                         });
                                            } catch (WebException)
                                            {
                                                DoInvoke(delegate
                                                {
                                                    MessageBox.Show(this, "Could not connect to web site, Please try again later!", "Cannot connect to website!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    cLogo.Text = "[DESCRIPTION ERROR]";
                                                });
                                            }
                                        }).Start();

            // Update fillings of IRC Channel
            string irc      = row["irc"].ToString();
            if (irc.StartsWith("irc://"))
            {
                irc = irc.Substring("irc://".Length);
            }
            // Split into at most three parts, as in UpdateFavorite: "host:6667/#chan" gives host,
            // port and channel.
            string[] ircsegs = irc.Split(new[] {':', '/'}, 3);

            // A live IRC connection keeps its fields; only a disconnected client has them replaced
            // by the selected server's values.
            if (ircClient.Connected)
            {
                return;
            }

            if (!string.IsNullOrEmpty(irc) && ircsegs.Length == 3)
            {
                ircServer.Text = ircsegs[0];
                ircPort.Text = ircsegs[1];
                ircChan.Text = ircsegs[2];
            } else
            {
                ircChan.Text = "";
            }
        }

        /// <summary>
        /// Sorts the underlying rows by the clicked column and rebuilds the list, alternating
        /// direction on each click. Because currentSortOrder starts at "asc", the first click sorts
        /// descending. Clicking a column above 3 skips the sort but still rebuilds the list and
        /// flips the direction.
        /// </summary>
        private void cServerList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            string sortOrder = "asc";

            // The new direction is the opposite of the stored one, and is stored only after the
            // rebuild.
            if (currentSortOrder == "asc")
            {
                sortOrder = "desc";
            }

            #region Yay switches

            if (e.Column == 0)
            {
                SortDataTable(onlineServerList, "name " + sortOrder);
            }
            if (e.Column == 1)
            {
                SortDataTable(onlineServerList, "clients " + sortOrder);
            }
            if (e.Column == 2)
            {
                SortDataTable(onlineServerList, "servertype " + sortOrder);
            }
            if (e.Column == 3)
            {
                SortDataTable(onlineServerList, "lang " + sortOrder);
            }

            #endregion

            // The list is rebuilt from the re-ordered rows, so item indexes stay aligned with row
            // indexes.
            UpdateList(cServerList);
            currentSortOrder = sortOrder;
        }

        private void cmbUserName_Enter(object sender, EventArgs e)
        {
            cmbUserName.BackColor = txtPassword.BackColor = SystemColors.ControlLightLight;
            cQuickLogin.BackColor = SystemColors.Control;
            quickloginActive = false;
        }

        private void txtPassword_Enter(object sender, EventArgs e)
        {
            cmbUserName_Enter(sender, e);
        }

        /// <summary>
        /// The active input mode is highlighted in the lighter colour, and the flag that
        /// btnConnectClick reads is switched.
        /// </summary>
        private void cQuickLogin_Enter(object sender, EventArgs e)
        {
            cmbUserName.BackColor = txtPassword.BackColor = SystemColors.Control;
            cQuickLogin.BackColor = SystemColors.ControlLightLight;
            quickloginActive = true;
        }

        private void freeshardTabPage_Layout(object sender, LayoutEventArgs e)
        {
            Text = GetFormTitle + " - shardhub.example Shards";
            // Each tab sets the window title and which button Enter presses while that tab is laid
            // out.
            AcceptButton = btnConnect;
        }

        private void customshardTabPage_Layout(object sender, LayoutEventArgs e)
        {
            Text = GetFormTitle + " - Custom Shards";
            AcceptButton = cstConnect;
        }

        private void favTabPage_Layout(object sender, LayoutEventArgs e)
        {
            Text = GetFormTitle + " - Favorite Server";
            AcceptButton = favConnect;
        }

        private void IRCTabPage_Layout(object sender, LayoutEventArgs e)
        {
            Text = GetFormTitle + " - IRC";
            // Mono's accept button takes the focus, and so the Enter key's KeyUp, from the input and nick boxes
            AcceptButton = Tools.IsLinux() ? null : ircSend;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ircClient.DoDisconnect();
        }

        private void cServerList_DoubleClick(object sender, EventArgs e)
        {
            // the loading item stands in the list until the server list is loaded
            if (onlineServerList == null)
                return;

            // The double-click action is chosen by the exact configured text. An unrecognised
            // value does nothing.
            switch(Config.OnListClickMode)
            {
                case "Connect to IRC":
                    connectToIRCToolStripMenuItem_Click(sender, e);
                    break;
                case "Open Homepage":
                    BtnUrlClick(sender, e);
                    break;
                case "Connect to Server":
                    btnConnectClick(sender, e);
                    break;
                case "Open Launch Dialog":
                    toolStripMenuItem1_Click(sender, e);
                    break;
            }
        }

        private void activeClientLabel_Click(object sender, EventArgs e)
        {
            // The tooltip appears at the cursor position relative to the form, 12 pixels higher,
            // for 3000 ms.
            toolTip.Show(activeClientLabel.ToolTipText, this, new Point(Cursor.Position.X - Location.X, Cursor.Position.Y - Location.Y - 12), 3000);
        }

        private void txtCstuser_Enter(object sender, EventArgs e)
        {
            txtCstuser.BackColor        = txtCstPass.BackColor = SystemColors.ControlLightLight;
            cstQL.BackColor             = SystemColors.Control;
            cstQLActive                 = false;
        }

        private void txtCstPass_Enter(object sender, EventArgs e)
        {
            txtCstuser_Enter(sender, e);
        }

        private void cstQL_Enter(object sender, EventArgs e)
        {
            txtCstuser.BackColor = txtCstPass.BackColor = SystemColors.Control;
            cstQL.BackColor = SystemColors.ControlLightLight;
            cstQLActive = true;
        }

        private void editQuickloginsToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (cCustomList.SelectedItems.Count > 0)
            {
                new QuickloginDialog(cCustomList.SelectedItems[0].Text).ShowDialog(this);
                UpdateCustomQuickloginList();
            }
        }

        private void menuItem20_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Rightclick on the serverlist, select -Edit Quicklogins...- and then enter your entries into the grid.\rRealm and Character are optional for quicklogin and not required.", menuItem20.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem21_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Select a server and then rightclick on it in the serverlist and choose 'Launch Dialog...'. There you can set your settings and then press 'Create Shortcut', which will create a shortcut on your desktop.", menuItem21.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem22_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Pressing the small [s] button in the bottom right corner will change the window size of DAoCPortal.", menuItem22.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem23_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Rightclick on the tray icon and select the appropriate quicklogin to connect fast to a server.", menuItem23.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem24_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Just use the context menu! (rightclick in the customlist)", menuItem24.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem25_Click(object sender, EventArgs e)
        {
            MessageBox.Show("To set a favorite server, rightclick on one in the serverlist and choose 'Set favorite server'. \r\nYou can switch between normal and favorite server mode by clicking on the small 'f' in the bottom right corner.", menuItem25.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem27_Click(object sender, EventArgs e)
        {
            MessageBox.Show("42!", menuItem27.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuItem28_Click(object sender, EventArgs e)
        {
            MessageBox.Show("In order to install a mod (.dmm), double click it first. DAoC Portal should now integrate it into its mod library. \r\nAfter doing so, just start DAoCPortal and choose 'Client' -> 'Mod Mgr'. Then check the mod, and press 'Patch'. \r\nYour client should then have the mod installed.", menuItem28.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void setAsFavoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cServerList.SelectedItems.Count == 0)
            {
                return;
            }

            // The item's Name holds the SID set in UpdateList. int.Parse expects it to be numeric,
            // because the favorite is stored as an int.
            Config.FavoriteServer = int.Parse(cServerList.SelectedItems[0].Name);
            UpdateFavorite();
            UpdateFavoriteQL();
            tabControl1.SelectTab(favTabPage);
        }

        private void favConnect_Click(object sender, EventArgs e)
        {
            if (favRow == null)
            {
                return;
            }

            string account          = "";
            string password         = "";
            string quicklogin       = "";
            int realm               = 0;

            if (!favQLActive)
            {
                account             = favUser.Text;
                password            = favPass.Text;
                // The placeholder "Account" counts as no input, so nothing connects until a real
                // account is typed.
                if (account == "Account")
                {
                    return;
                }
                favPass.Text        = "";
                Config.FavoriteUser = account;
            }
            else if (favQuicklogin.SelectedItem != null)
            {
                // Quicklogins are looked up by the favorite row's SID, and the selected name is
                // remembered for the next start.
                var view = (DataRowView)QuickloginMgr.GetBindingSource(favRow["sid"].ToString()).List[favQuicklogin.SelectedIndex];
                if (view == null) return;

                account = view["Account"].ToString();
                password = view["Password"].ToString();
                quicklogin = view["Quicklogin"].ToString();
                realm = Client.GetRealm(view["Realm"].ToString());
                Config.FavoriteQuicklogin = favQuicklogin.Text;
            }

            string host       = favRow["ip"].ToString();
            string port       = favRow["port"].ToString();

            Client.Connect(host, port, account, password, quicklogin, realm);
        }

        private void favUser_Enter(object sender, EventArgs e)
        {
            favUser.BackColor = favPass.BackColor = SystemColors.ControlLightLight;
            favQuicklogin.BackColor = SystemColors.Control;
            favQLActive = false;
            if (favUser.Text == "Account")
            {
                favUser.Text = "";
            }
        }

        private void favPass_Enter(object sender, EventArgs e)
        {
            favUser.BackColor = favPass.BackColor = SystemColors.ControlLightLight;
            favQuicklogin.BackColor = SystemColors.Control;
            favQLActive = false;
            // favUser_Enter also clears the "Account" placeholder, so focusing the password box
            // clears both placeholders.
            favUser_Enter(sender, e);
            if (favPass.Text == "Password")
            {
                favPass.Text = "";
            }
        }

        private void favQuicklogin_Enter(object sender, EventArgs e)
        {
            favUser.BackColor = favPass.BackColor = SystemColors.Control;
            favQuicklogin.BackColor = SystemColors.ControlLightLight;
            favQLActive = true;
        }

        private void ircConnect_Click(object sender, EventArgs e)
        {
            ircClient.DoConnect();
        }

        private void ircText_TextChanged(object sender, EventArgs e)
        {
            // Moves the caret to the end and scrolls there, so new IRC text stays in view.
            ircText.Select(ircText.TextLength, 0);
            ircText.ScrollToCaret();
        }

        private void ircSend_Click(object sender, EventArgs e)
        {
            ircClient.DoInput(ircInput.Text);
            ircInput.Clear();
        }

        private void ircInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ircSend_Click(sender, e);
            }
        }

        private void sendMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string username = ircUsers.Text;
            // A leading "+" or "@" is stripped from the selected nick before it is used in "/msg
            // nick ".
            if (username.StartsWith("+") || username.StartsWith("@"))
            {
                username = username.Substring(1);
            }

            ircInput.Text = @"/msg " + username + " ";
            ircInput.Focus();
            ircInput.Select(ircInput.Text.Length, 0);
        }

        private void ircNick_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ircClient.Connected)
                {
                    ircClient.SendNick(ircNick.Text);
                }
                // The nick is sent to the server only while connected, but it is saved to Config
                // in either case.
                Config.IRCNick = ircNick.Text;
            }
        }

        private void connectToIRCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cServerList.SelectedItems.Count == 0)
            {
                return;
            }

            DataRow row       = onlineServerList.Rows[cServerList.SelectedItems[0].Index];
            string irc      = row["irc"].ToString();
            if (irc.StartsWith("irc://"))
            {
                irc = irc.Substring("irc://".Length);
            }

            string[] ircsegs = irc.Split(new[] { ':', '/' }, 3);

            if (string.IsNullOrEmpty(irc) || ircsegs.Length < 3)
            {
                MessageBox.Show("This server has no IRC-Channel specified!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string last = ircServer.Text;
            ircServer.Text  = ircsegs[0];
            ircPort.Text    = ircsegs[1];
            ircChan.Text    = ircsegs[2];

            // Reconnects when disconnected or when the server name differs, compared without case.
            // On the same server it only joins the new channel.
            if (!ircClient.Connected || last.ToLower() != ircServer.Text.ToLower())
            {
                ircClient.DoDisconnect();
                ircClient.DoConnect();
            }
            else
            {
                ircClient.DoJoin(ircChan.Text);
            }

            tabControl1.SelectTab(IRCTabPage);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ircText.Clear();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Setting Checked from Config fires cToggleDesc_CheckedChanged when the value differs
            // from the designer default of true, which shrinks the form for a saved small mode.
            cToggleDesc.Checked = Config.ShowExtended;
        }

        /// <summary>
        /// Controls created and configured in InitializeComponent. Only controls added to a
        /// container there appear on screen.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuItem menuItem3;
        private MenuItem menuItem2;
        private MenuItem menuItem1;
        private MenuItem menuItem6;
        private MenuItem menuItem9;
        private MenuItem menuItem8;
        private ColumnHeader IP;
        private TabPage tabPage2;
        private Button button2;
        private TextBox textBox1;
        private ListView listView2;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader12;
        private Label label3;
        private Label label4;
        private Button button3;
        private Button button4;
        private TextBox textBox2;
        private Label label7;
        private TabPage tabPage4;
        private ListView listView4;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private Button button5;
        private Button button6;
        private TextBox textBox3;
        private Label label8;
        private TextBox textBox4;
        private Label label9;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel;
        private Label motdLabel;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip ctmsTray;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private MenuItem menuItem12;
        private MenuItem menuItem5;
        private MenuItem menuItem11;
        private MenuItem menuItem4;
        private MenuItem menuItem14;
        private CheckBox cToggleDesc;
        private MenuItem menuItem15;
        private MenuItem menuItem16;
        private ContextMenuStrip ctmsCustomList;
        private ToolStripMenuItem addServerToolStripMenuItem;
        private MenuItem menuItem7;
        private MainMenu mainMenu;
        private MenuItem menuItem10;
        private MenuItem menuItem13;
        private MenuItem menuSAC;
        private MenuItem menuItem18;
        private MenuItem menuItem17;
        private ContextMenuStrip ctmsServerList;
        private ToolStripMenuItem showLaunchDialog;
        private ToolStripMenuItem trayQL;
        private ToolStripSeparator toolStripMenuItem2;
        private MenuItem menuItem19;
        private MenuItem menuItem20;
        private MenuItem menuItem21;
        private MenuItem menuItem22;
        private MenuItem menuItem23;
        private ToolStripMenuItem editServerToolStripMenuItem;
        private ToolStripMenuItem removeServerToolStripMenuItem;
        private MenuItem menuItem24;
        private ImageList statusIcons;
        private ToolStripMenuItem pingToolStripMenuItem;
        private ToolStripMenuItem setAsFavoriteToolStripMenuItem;
        private MenuItem menuItem25;
        private Label label12;
        private Label label13;
        private ContextMenuStrip ctmsFavQL;
        private ToolStripMenuItem editQuickloginsToolStripMenuItem1;
        private MenuItem menuItem26;
        private ContextMenuStrip ctmsIRCNick;
        private ToolStripMenuItem sendMessageToolStripMenuItem;
        private ToolStripMenuItem connectToIRCToolStripMenuItem;
        private ContextMenuStrip cmtsIRCText;
        private ToolStripMenuItem clearToolStripMenuItem;
        private Button bRefresh;
        private ToolStripMenuItem editQuickloginsToolStripMenuItem2;
        private ToolStripMenuItem editQuickloginsToolStripMenuItem3;
        private MenuItem menuItem27;
        private ToolStripStatusLabel activeClientLabel;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolTip toolTip;
        private MenuItem menuItem28;
        private TabPage IRCTabPage;
        private SplitContainer splitContainer6;
        public RichTextBox ircText;
        public ListBox ircUsers;
        public Button ircSend;
        public TextBox ircInput;
        private TableLayoutPanel tableLayoutPanel2;
        public Button ircConnect;
        private SplitContainer splitContainer4;
        private Label label16;
        public TextBox ircNick;
        private SplitContainer splitContainer5;
        private Label label15;
        public TextBox ircPort;
        public TextBox ircServer;
        public Label ircChan;
        private WebBrowser favBrowser;
        private TableLayoutPanel tableLayoutPanel1;
        private Button favConnect;
        private Label favName;
        private SplitContainer splitContainer1;
        private Label favStatus;
        private SplitContainer splitContainer2;
        private Label label14;
        private Label favPlayers;
        private SplitContainer splitContainer3;
        private TextBox favUser;
        private TextBox favPass;
        private ComboBox favQuicklogin;
        private TabPage customshardTabPage;
        private ComboBox cstQL;
        private Label label17;
        private ListView cCustomList;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private TextBox txtCstPass;
        private TextBox txtCstuser;
        private Button cstConnect;
        private Label label6;
        private Label label5;
        private TabPage freeshardTabPage;
        private Panel cDescP;
        private WebBrowser cDesc;
        private ComboBox cQuickLogin;
        private Label label10;
        private Button cCreateAcc;
        private TextBox cmbUserName;
        private ListView cServerList;
        private ColumnHeader chName;
        private ColumnHeader chPlayers;
        private ColumnHeader chType;
        private ColumnHeader chLang;
        private TextBox txtPassword;
        private Label cLogo;
        private Label label2;
        private Button btnConnect;
        private Button btnUrl;
        private Label label1;
        private TabControl tabControl1;
        private TabPage favTabPage;
        private ToolStripMenuItem toolStripMenuItem1;

        /// <summary>
        /// Builds the controls, layout and event wiring. The server list's group order, Official,
        /// Supporting, Established and Non Supporting, is what UpdateList's reversed group index
        /// maps into. Image keys 0 and 1 of statusIcons are the offline and online icons used by
        /// UpdateCustomListStatus. Each list starts with a "Loading...." item, which the handlers
        /// guard against by checking onlineServerList for null.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ListViewItem listViewItem1 = new ListViewItem("Loading....");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            ListViewGroup listViewGroup1 = new ListViewGroup("Official", HorizontalAlignment.Left);
            ListViewGroup listViewGroup2 = new ListViewGroup("Supporting", HorizontalAlignment.Left);
            ListViewGroup listViewGroup3 = new ListViewGroup("Established", HorizontalAlignment.Left);
            ListViewGroup listViewGroup4 = new ListViewGroup("Non Supporting", HorizontalAlignment.Left);
            ListViewItem listViewItem2 = new ListViewItem("Loading....");
            IP = new ColumnHeader();
            menuItem8 = new MenuItem();
            menuItem9 = new MenuItem();
            menuItem6 = new MenuItem();
            menuItem1 = new MenuItem();
            menuItem3 = new MenuItem();
            menuItem12 = new MenuItem();
            menuItem26 = new MenuItem();
            menuItem7 = new MenuItem();
            menuItem2 = new MenuItem();
            menuItem5 = new MenuItem();
            menuItem11 = new MenuItem();
            menuItem14 = new MenuItem();
            menuItem4 = new MenuItem();
            menuItem15 = new MenuItem();
            menuItem10 = new MenuItem();
            menuItem19 = new MenuItem();
            menuItem20 = new MenuItem();
            menuItem21 = new MenuItem();
            menuItem22 = new MenuItem();
            menuItem23 = new MenuItem();
            menuItem24 = new MenuItem();
            menuItem25 = new MenuItem();
            menuItem28 = new MenuItem();
            menuItem27 = new MenuItem();
            menuItem16 = new MenuItem();
            tabPage2 = new TabPage();
            button2 = new Button();
            textBox1 = new TextBox();
            listView2 = new ListView();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            columnHeader12 = new ColumnHeader();
            label3 = new Label();
            label4 = new Label();
            button3 = new Button();
            button4 = new Button();
            textBox2 = new TextBox();
            label7 = new Label();
            tabPage4 = new TabPage();
            listView4 = new ListView();
            columnHeader13 = new ColumnHeader();
            columnHeader14 = new ColumnHeader();
            columnHeader15 = new ColumnHeader();
            columnHeader16 = new ColumnHeader();
            button5 = new Button();
            button6 = new Button();
            textBox3 = new TextBox();
            label8 = new Label();
            textBox4 = new TextBox();
            label9 = new Label();
            ctmsCustomList = new ContextMenuStrip(components);
            addServerToolStripMenuItem = new ToolStripMenuItem();
            editServerToolStripMenuItem = new ToolStripMenuItem();
            editQuickloginsToolStripMenuItem3 = new ToolStripMenuItem();
            removeServerToolStripMenuItem = new ToolStripMenuItem();
            pingToolStripMenuItem = new ToolStripMenuItem();
            statusIcons = new ImageList(components);
            ctmsServerList = new ContextMenuStrip(components);
            toolStripMenuItem1 = new ToolStripMenuItem();
            showLaunchDialog = new ToolStripMenuItem();
            setAsFavoriteToolStripMenuItem = new ToolStripMenuItem();
            connectToIRCToolStripMenuItem = new ToolStripMenuItem();
            editQuickloginsToolStripMenuItem2 = new ToolStripMenuItem();
            cToggleDesc = new CheckBox();
            ctmsFavQL = new ContextMenuStrip(components);
            editQuickloginsToolStripMenuItem1 = new ToolStripMenuItem();
            cmtsIRCText = new ContextMenuStrip(components);
            clearToolStripMenuItem = new ToolStripMenuItem();
            ctmsIRCNick = new ContextMenuStrip(components);
            sendMessageToolStripMenuItem = new ToolStripMenuItem();
            statusStrip1 = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            activeClientLabel = new ToolStripStatusLabel();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            motdLabel = new Label();
            notifyIcon1 = new NotifyIcon(components);
            ctmsTray = new ContextMenuStrip(components);
            trayQL = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            openToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            mainMenu = new MainMenu(components);
            menuItem13 = new MenuItem();
            menuSAC = new MenuItem();
            menuItem18 = new MenuItem();
            menuItem17 = new MenuItem();
            label12 = new Label();
            label13 = new Label();
            bRefresh = new Button();
            toolTip = new ToolTip(components);
            IRCTabPage = new TabPage();
            splitContainer6 = new SplitContainer();
            ircText = new RichTextBox();
            ircUsers = new ListBox();
            ircSend = new Button();
            ircInput = new TextBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            ircConnect = new Button();
            splitContainer4 = new SplitContainer();
            label16 = new Label();
            ircNick = new TextBox();
            splitContainer5 = new SplitContainer();
            label15 = new Label();
            ircPort = new TextBox();
            ircServer = new TextBox();
            ircChan = new Label();
            favTabPage = new TabPage();
            favBrowser = new WebBrowser();
            tableLayoutPanel1 = new TableLayoutPanel();
            favConnect = new Button();
            favName = new Label();
            favStatus = new Label();
            splitContainer2 = new SplitContainer();
            label14 = new Label();
            favPlayers = new Label();
            splitContainer3 = new SplitContainer();
            favUser = new TextBox();
            favPass = new TextBox();
            favQuicklogin = new ComboBox();
            splitContainer1 = new SplitContainer();
            customshardTabPage = new TabPage();
            cstQL = new ComboBox();
            label17 = new Label();
            cCustomList = new ListView();
            columnHeader8 = new ColumnHeader();
            columnHeader9 = new ColumnHeader();
            columnHeader10 = new ColumnHeader();
            columnHeader11 = new ColumnHeader();
            txtCstPass = new TextBox();
            txtCstuser = new TextBox();
            cstConnect = new Button();
            label6 = new Label();
            label5 = new Label();
            freeshardTabPage = new TabPage();
            cDescP = new Panel();
            cDesc = new WebBrowser();
            cQuickLogin = new ComboBox();
            label10 = new Label();
            cCreateAcc = new Button();
            cmbUserName = new TextBox();
            cServerList = new ListView();
            chName = new ColumnHeader();
            chPlayers = new ColumnHeader();
            chType = new ColumnHeader();
            chLang = new ColumnHeader();
            txtPassword = new TextBox();
            cLogo = new Label();
            label2 = new Label();
            btnConnect = new Button();
            btnUrl = new Button();
            label1 = new Label();
            tabControl1 = new TabControl();
            tabPage2.SuspendLayout();
            tabPage4.SuspendLayout();
            ctmsCustomList.SuspendLayout();
            ctmsServerList.SuspendLayout();
            ctmsFavQL.SuspendLayout();
            cmtsIRCText.SuspendLayout();
            ctmsIRCNick.SuspendLayout();
            statusStrip1.SuspendLayout();
            ctmsTray.SuspendLayout();
            IRCTabPage.SuspendLayout();
            splitContainer6.Panel1.SuspendLayout();
            splitContainer6.Panel2.SuspendLayout();
            splitContainer6.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            splitContainer5.Panel1.SuspendLayout();
            splitContainer5.Panel2.SuspendLayout();
            splitContainer5.SuspendLayout();
            favTabPage.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            splitContainer1.SuspendLayout();
            customshardTabPage.SuspendLayout();
            freeshardTabPage.SuspendLayout();
            cDescP.SuspendLayout();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // IP
            // 
            IP.Text = "IP";
            IP.Width = 95;
            // 
            // menuItem8
            // 
            menuItem8.Index = 2;
            menuItem8.Shortcut = Shortcut.CtrlS;
            menuItem8.Text = "&Settings...";
            menuItem8.Click += new EventHandler(MenuItem8Click);
            // 
            // menuItem9
            // 
            menuItem9.Index = 4;
            menuItem9.Text = "-";
            // 
            // menuItem6
            // 
            menuItem6.Index = 8;
            menuItem6.Text = "&About...";
            menuItem6.Click += new EventHandler(MenuItem6Click);
            // 
            // menuItem1
            // 
            menuItem1.Index = 0;
            menuItem1.MenuItems.AddRange(new MenuItem[] { menuItem3, menuItem12, menuItem8, menuItem26, menuItem9, menuItem7 });
            menuItem1.Text = "&File";
            // 
            // menuItem3
            // 
            menuItem3.Index = 0;
            menuItem3.Shortcut = Shortcut.F5;
            menuItem3.Text = "&Refresh List";
            menuItem3.Click += new EventHandler(MenuItem3Click);
            // 
            // menuItem12
            // 
            menuItem12.Index = 1;
            menuItem12.Text = "-";
            // 
            // menuItem26
            // 
            menuItem26.Index = 3;
            menuItem26.Text = "Clear Favorite";
            menuItem26.Click += new EventHandler(menuItem26_Click);
            // 
            // menuItem7
            // 
            menuItem7.Index = 5;
            menuItem7.Shortcut = Shortcut.AltF4;
            menuItem7.Text = "&Quit";
            menuItem7.Click += new EventHandler(menuItem7_Click);
            // 
            // menuItem2
            // 
            menuItem2.Index = 2;
            menuItem2.MenuItems.AddRange(new MenuItem[] { menuItem5, menuItem11, menuItem14, menuItem4, menuItem15, menuItem10, menuItem19, menuItem16, menuItem6 });
            menuItem2.Text = "&Help";
            // 
            // menuItem5
            // 
            menuItem5.Index = 0;
            menuItem5.Text = "&Homepage";
            menuItem5.Click += new EventHandler(menuItem5_Click);
            // 
            // menuItem11
            // 
            menuItem11.Index = 1;
            menuItem11.Text = "&Downloads";
            menuItem11.Click += new EventHandler(menuItem11_Click);
            // 
            // menuItem14
            // 
            menuItem14.Index = 2;
            menuItem14.Text = "&Weblist";
            menuItem14.Click += new EventHandler(menuItem14_Click);
            // 
            // menuItem4
            // 
            menuItem4.Index = 3;
            menuItem4.Text = "-";
            // 
            // menuItem15
            // 
            menuItem15.Index = 4;
            menuItem15.Text = "Check for &Updates...";
            menuItem15.Click += new EventHandler(menuItem15_Click);
            // 
            // menuItem10
            // 
            menuItem10.Index = 5;
            menuItem10.Text = "&Changelog...";
            menuItem10.Click += new EventHandler(menuItem10_Click);
            // 
            // menuItem19
            // 
            menuItem19.Index = 6;
            menuItem19.MenuItems.AddRange(new MenuItem[] { menuItem20, menuItem21, menuItem22, menuItem23, menuItem24, menuItem25, menuItem28, menuItem27 });
            menuItem19.Text = "How to...";
            // 
            // menuItem20
            // 
            menuItem20.Index = 0;
            menuItem20.Text = "Add a Quicklogin";
            menuItem20.Click += new EventHandler(menuItem20_Click);
            // 
            // menuItem21
            // 
            menuItem21.Index = 1;
            menuItem21.Text = "Create a Shortcut";
            menuItem21.Click += new EventHandler(menuItem21_Click);
            // 
            // menuItem22
            // 
            menuItem22.Index = 2;
            menuItem22.Text = "Show DAoCPortal in minimal Mode";
            menuItem22.Click += new EventHandler(menuItem22_Click);
            // 
            // menuItem23
            // 
            menuItem23.Index = 3;
            menuItem23.Text = "Connect to a server from tray";
            menuItem23.Click += new EventHandler(menuItem23_Click);
            // 
            // menuItem24
            // 
            menuItem24.Index = 4;
            menuItem24.Text = "Add/Edit/Remove a custom server";
            menuItem24.Click += new EventHandler(menuItem24_Click);
            // 
            // menuItem25
            // 
            menuItem25.Index = 5;
            menuItem25.Text = "Set a favorite server";
            menuItem25.Click += new EventHandler(menuItem25_Click);
            // 
            // menuItem28
            // 
            menuItem28.Index = 6;
            menuItem28.Text = "Install a mod";
            menuItem28.Click += new EventHandler(menuItem28_Click);
            // 
            // menuItem27
            // 
            menuItem27.Index = 7;
            menuItem27.Text = "Get an answer to all questions";
            menuItem27.Click += new EventHandler(menuItem27_Click);
            // 
            // menuItem16
            // 
            menuItem16.Index = 7;
            menuItem16.Text = "-";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(button2);
            tabPage2.Controls.Add(textBox1);
            tabPage2.Controls.Add(listView2);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(label4);
            tabPage2.Controls.Add(button3);
            tabPage2.Controls.Add(button4);
            tabPage2.Controls.Add(textBox2);
            tabPage2.Controls.Add(label7);
            tabPage2.Location = new Point(4, 25);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new Size(552, 315);
            tabPage2.TabIndex = 0;
            tabPage2.Text = "Free Shards";
            tabPage2.ToolTipText = "Connect to player run free shards";
            // 
            // button2
            // 
            button2.FlatStyle = FlatStyle.Popup;
            button2.Location = new Point(428, 137);
            button2.Name = "button2";
            button2.Size = new Size(120, 23);
            button2.TabIndex = 16;
            button2.Text = "Create Account";
            button2.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            textBox1.BackColor = SystemColors.ControlLightLight;
            textBox1.Location = new Point(428, 22);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(120, 20);
            textBox1.TabIndex = 1;
            // 
            // listView2
            // 
            listView2.BackColor = SystemColors.ControlLightLight;
            listView2.Columns.AddRange(new ColumnHeader[] { columnHeader5, columnHeader6, columnHeader7, columnHeader12 });
            listView2.FullRowSelect = true;
            listView2.HideSelection = false;
            listView2.Items.AddRange(new ListViewItem[] { listViewItem1 });
            listView2.LabelWrap = false;
            listView2.Location = new Point(0, 4);
            listView2.MultiSelect = false;
            listView2.Name = "listView2";
            listView2.Size = new Size(424, 156);
            listView2.TabIndex = 10;
            listView2.UseCompatibleStateImageBehavior = false;
            listView2.View = View.Details;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Name";
            columnHeader5.Width = 150;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Players";
            columnHeader6.Width = 74;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "Game Type";
            columnHeader7.Width = 74;
            // 
            // columnHeader12
            // 
            columnHeader12.Text = "Primary Language";
            columnHeader12.Width = 101;
            // 
            // label3
            // 
            label3.FlatStyle = FlatStyle.System;
            label3.Location = new Point(4, 164);
            label3.Name = "label3";
            label3.Size = new Size(540, 16);
            label3.TabIndex = 14;
            label3.Text = "Server Description";
            // 
            // label4
            // 
            label4.FlatStyle = FlatStyle.Popup;
            label4.Location = new Point(432, 6);
            label4.Name = "label4";
            label4.Size = new Size(116, 12);
            label4.TabIndex = 13;
            label4.Text = "Username:";
            // 
            // button3
            // 
            button3.FlatStyle = FlatStyle.Popup;
            button3.Location = new Point(428, 84);
            button3.Name = "button3";
            button3.Size = new Size(120, 23);
            button3.TabIndex = 4;
            button3.Text = "Play!";
            // 
            // button4
            // 
            button4.FlatStyle = FlatStyle.Popup;
            button4.Location = new Point(428, 110);
            button4.Name = "button4";
            button4.Size = new Size(120, 23);
            button4.TabIndex = 6;
            button4.Text = "Server's Homepage";
            // 
            // textBox2
            // 
            textBox2.BackColor = SystemColors.ControlLightLight;
            textBox2.ForeColor = SystemColors.WindowText;
            textBox2.Location = new Point(428, 61);
            textBox2.Name = "textBox2";
            textBox2.PasswordChar = '*';
            textBox2.Size = new Size(120, 20);
            textBox2.TabIndex = 2;
            // 
            // label7
            // 
            label7.FlatStyle = FlatStyle.Popup;
            label7.Location = new Point(432, 45);
            label7.Name = "label7";
            label7.Size = new Size(116, 12);
            label7.TabIndex = 12;
            label7.Text = "Password:";
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(listView4);
            tabPage4.Controls.Add(button5);
            tabPage4.Controls.Add(button6);
            tabPage4.Controls.Add(textBox3);
            tabPage4.Controls.Add(label8);
            tabPage4.Controls.Add(textBox4);
            tabPage4.Controls.Add(label9);
            tabPage4.Location = new Point(4, 25);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(552, 315);
            tabPage4.TabIndex = 2;
            tabPage4.Text = "Custom Shards";
            // 
            // listView4
            // 
            listView4.BackColor = SystemColors.ControlLightLight;
            listView4.Columns.AddRange(new ColumnHeader[] { columnHeader13, columnHeader14, columnHeader15, columnHeader16 });
            listView4.FullRowSelect = true;
            listView4.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView4.HideSelection = false;
            listView4.Location = new Point(0, 4);
            listView4.MultiSelect = false;
            listView4.Name = "listView4";
            listView4.Size = new Size(548, 284);
            listView4.TabIndex = 7;
            listView4.UseCompatibleStateImageBehavior = false;
            listView4.View = View.Details;
            // 
            // columnHeader13
            // 
            columnHeader13.Text = "Name";
            columnHeader13.Width = 183;
            // 
            // columnHeader14
            // 
            columnHeader14.Text = "Description";
            columnHeader14.Width = 188;
            // 
            // columnHeader15
            // 
            columnHeader15.Text = "IP";
            columnHeader15.Width = 105;
            // 
            // columnHeader16
            // 
            columnHeader16.Text = "Port";
            // 
            // button5
            // 
            button5.FlatStyle = FlatStyle.Popup;
            button5.Location = new Point(444, 292);
            button5.Name = "button5";
            button5.Size = new Size(104, 23);
            button5.TabIndex = 6;
            button5.Text = "Remove Server";
            // 
            // button6
            // 
            button6.FlatStyle = FlatStyle.Popup;
            button6.Location = new Point(348, 292);
            button6.Name = "button6";
            button6.Size = new Size(88, 23);
            button6.TabIndex = 5;
            button6.Text = "Play!";
            // 
            // textBox3
            // 
            textBox3.Location = new Point(240, 292);
            textBox3.Name = "textBox3";
            textBox3.PasswordChar = '*';
            textBox3.Size = new Size(100, 20);
            textBox3.TabIndex = 4;
            // 
            // label8
            // 
            label8.FlatStyle = FlatStyle.Popup;
            label8.Location = new Point(176, 296);
            label8.Name = "label8";
            label8.Size = new Size(56, 12);
            label8.TabIndex = 3;
            label8.Text = "Password:";
            // 
            // textBox4
            // 
            textBox4.Location = new Point(72, 292);
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(100, 20);
            textBox4.TabIndex = 2;
            // 
            // label9
            // 
            label9.FlatStyle = FlatStyle.Popup;
            label9.Location = new Point(8, 296);
            label9.Name = "label9";
            label9.Size = new Size(60, 13);
            label9.TabIndex = 1;
            label9.Text = "Username:";
            // 
            // ctmsCustomList
            // 
            ctmsCustomList.Items.AddRange(new ToolStripItem[] { addServerToolStripMenuItem, editServerToolStripMenuItem, editQuickloginsToolStripMenuItem3, removeServerToolStripMenuItem, pingToolStripMenuItem });
            ctmsCustomList.Name = "ctmsCustomList";
            ctmsCustomList.ShowImageMargin = false;
            ctmsCustomList.Size = new Size(145, 114);
            // 
            // addServerToolStripMenuItem
            // 
            addServerToolStripMenuItem.Name = "addServerToolStripMenuItem";
            addServerToolStripMenuItem.Size = new Size(144, 22);
            addServerToolStripMenuItem.Text = "Add Server...";
            addServerToolStripMenuItem.Click += new EventHandler(addServerToolStripMenuItem_Click);
            // 
            // editServerToolStripMenuItem
            // 
            editServerToolStripMenuItem.Name = "editServerToolStripMenuItem";
            editServerToolStripMenuItem.Size = new Size(144, 22);
            editServerToolStripMenuItem.Text = "Edit Server...";
            editServerToolStripMenuItem.Click += new EventHandler(editServerToolStripMenuItem_Click);
            // 
            // editQuickloginsToolStripMenuItem3
            // 
            editQuickloginsToolStripMenuItem3.Name = "editQuickloginsToolStripMenuItem3";
            editQuickloginsToolStripMenuItem3.Size = new Size(144, 22);
            editQuickloginsToolStripMenuItem3.Text = "Edit Quicklogins...";
            editQuickloginsToolStripMenuItem3.Click += new EventHandler(editQuickloginsToolStripMenuItem3_Click);
            // 
            // removeServerToolStripMenuItem
            // 
            removeServerToolStripMenuItem.Name = "removeServerToolStripMenuItem";
            removeServerToolStripMenuItem.Size = new Size(144, 22);
            removeServerToolStripMenuItem.Text = "Remove Server...";
            removeServerToolStripMenuItem.Click += new EventHandler(removeServerToolStripMenuItem_Click);
            // 
            // pingToolStripMenuItem
            // 
            pingToolStripMenuItem.Name = "pingToolStripMenuItem";
            pingToolStripMenuItem.Size = new Size(144, 22);
            pingToolStripMenuItem.Text = "Ping!";
            pingToolStripMenuItem.Click += new EventHandler(pingToolStripMenuItem_Click);
            // 
            // statusIcons
            // 
            statusIcons.ImageStream = (ImageListStreamer)resources.GetObject("statusIcons.ImageStream");
            statusIcons.TransparentColor = Color.Transparent;
            statusIcons.Images.SetKeyName(0, "offline.png");
            statusIcons.Images.SetKeyName(1, "online.png");
            // 
            // ctmsServerList
            // 
            ctmsServerList.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1, showLaunchDialog, setAsFavoriteToolStripMenuItem, connectToIRCToolStripMenuItem, editQuickloginsToolStripMenuItem2 });
            ctmsServerList.Name = "ctmsServerList";
            ctmsServerList.ShowImageMargin = false;
            ctmsServerList.Size = new Size(138, 136);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(137, 22);
            toolStripMenuItem1.Text = "Create Shortcut..";
            toolStripMenuItem1.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // showLaunchDialog
            // 
            showLaunchDialog.Name = "showLaunchDialog";
            showLaunchDialog.Size = new Size(137, 22);
            showLaunchDialog.Text = "Launch Dialog...";
            showLaunchDialog.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // setAsFavoriteToolStripMenuItem
            // 
            setAsFavoriteToolStripMenuItem.Name = "setAsFavoriteToolStripMenuItem";
            setAsFavoriteToolStripMenuItem.Size = new Size(137, 22);
            setAsFavoriteToolStripMenuItem.Text = "Set as Favorite";
            setAsFavoriteToolStripMenuItem.Click += new EventHandler(setAsFavoriteToolStripMenuItem_Click);
            // 
            // connectToIRCToolStripMenuItem
            // 
            connectToIRCToolStripMenuItem.Name = "connectToIRCToolStripMenuItem";
            connectToIRCToolStripMenuItem.Size = new Size(137, 22);
            connectToIRCToolStripMenuItem.Text = "Connect to IRC";
            connectToIRCToolStripMenuItem.Click += new EventHandler(connectToIRCToolStripMenuItem_Click);
            // 
            // editQuickloginsToolStripMenuItem2
            // 
            editQuickloginsToolStripMenuItem2.Name = "editQuickloginsToolStripMenuItem2";
            editQuickloginsToolStripMenuItem2.Size = new Size(137, 22);
            editQuickloginsToolStripMenuItem2.Text = "Edit Quicklogins";
            editQuickloginsToolStripMenuItem2.Click += new EventHandler(editQuickloginsToolStripMenuItem2_Click);
            // 
            // cToggleDesc
            // 
            cToggleDesc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cToggleDesc.Appearance = Appearance.Button;
            cToggleDesc.Checked = true;
            cToggleDesc.CheckState = CheckState.Checked;
            cToggleDesc.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cToggleDesc.Location = new Point(576, 464);
            cToggleDesc.Name = "cToggleDesc";
            cToggleDesc.Size = new Size(18, 18);
            cToggleDesc.TabIndex = 17;
            cToggleDesc.Text = "S";
            cToggleDesc.TextAlign = ContentAlignment.MiddleCenter;
            toolTip.SetToolTip(cToggleDesc, "Toggle small mode");
            cToggleDesc.UseVisualStyleBackColor = true;
            cToggleDesc.CheckedChanged += new EventHandler(cToggleDesc_CheckedChanged);
            // 
            // ctmsFavQL
            // 
            ctmsFavQL.Items.AddRange(new ToolStripItem[] { editQuickloginsToolStripMenuItem1 });
            ctmsFavQL.Name = "ctmsFavQL";
            ctmsFavQL.ShowImageMargin = false;
            ctmsFavQL.Size = new Size(142, 26);
            // 
            // editQuickloginsToolStripMenuItem1
            // 
            editQuickloginsToolStripMenuItem1.Name = "editQuickloginsToolStripMenuItem1";
            editQuickloginsToolStripMenuItem1.Size = new Size(141, 22);
            editQuickloginsToolStripMenuItem1.Text = "Edit Quicklogins..";
            editQuickloginsToolStripMenuItem1.Click += new EventHandler(editQuickloginsToolStripMenuItem1_Click);
            // 
            // cmtsIRCText
            // 
            cmtsIRCText.Items.AddRange(new ToolStripItem[] { clearToolStripMenuItem });
            cmtsIRCText.Name = "cmtsIRCText";
            cmtsIRCText.ShowImageMargin = false;
            cmtsIRCText.Size = new Size(77, 26);
            // 
            // clearToolStripMenuItem
            // 
            clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            clearToolStripMenuItem.Size = new Size(76, 22);
            clearToolStripMenuItem.Text = "Clear";
            clearToolStripMenuItem.Click += new EventHandler(clearToolStripMenuItem_Click);
            // 
            // ctmsIRCNick
            // 
            ctmsIRCNick.Items.AddRange(new ToolStripItem[] { sendMessageToolStripMenuItem });
            ctmsIRCNick.Name = "ctmsIRCNick";
            ctmsIRCNick.ShowImageMargin = false;
            ctmsIRCNick.Size = new Size(125, 26);
            // 
            // sendMessageToolStripMenuItem
            // 
            sendMessageToolStripMenuItem.Name = "sendMessageToolStripMenuItem";
            sendMessageToolStripMenuItem.Size = new Size(124, 22);
            sendMessageToolStripMenuItem.Text = "Send Message";
            sendMessageToolStripMenuItem.Click += new EventHandler(sendMessageToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { statusLabel, activeClientLabel, toolStripStatusLabel1 });
            statusStrip1.Location = new Point(0, 461);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(597, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 17;
            statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(486, 17);
            statusLabel.Spring = true;
            statusLabel.Text = "Loading stats...";
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // activeClientLabel
            // 
            activeClientLabel.AutoToolTip = true;
            activeClientLabel.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right;
            activeClientLabel.Name = "activeClientLabel";
            activeClientLabel.Size = new Size(68, 17);
            activeClientLabel.Text = "ActiveClient";
            activeClientLabel.TextAlign = ContentAlignment.MiddleLeft;
            activeClientLabel.ToolTipText = "...";
            activeClientLabel.Click += new EventHandler(activeClientLabel_Click);
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(28, 17);
            toolStripStatusLabel1.Text = "       ";
            // 
            // motdLabel
            // 
            motdLabel.BackColor = SystemColors.Window;
            motdLabel.BorderStyle = BorderStyle.FixedSingle;
            motdLabel.Location = new Point(0, 0);
            motdLabel.Name = "motdLabel";
            motdLabel.Size = new Size(598, 1);
            motdLabel.TabIndex = 18;
            motdLabel.Text = "MotD Loading...";
            motdLabel.TextAlign = ContentAlignment.MiddleCenter;
            motdLabel.Visible = false;
            // 
            // notifyIcon1
            // 
            notifyIcon1.ContextMenuStrip = ctmsTray;
            notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
            notifyIcon1.Text = "DAoC Portal 2.0";
            notifyIcon1.Visible = true;
            notifyIcon1.DoubleClick += new EventHandler(notifyIcon1_DoubleClick);
            // 
            // ctmsTray
            // 
            ctmsTray.Items.AddRange(new ToolStripItem[] { trayQL, toolStripMenuItem2, openToolStripMenuItem, exitToolStripMenuItem });
            ctmsTray.Name = "contextMenuStrip1";
            ctmsTray.ShowImageMargin = false;
            ctmsTray.Size = new Size(108, 76);
            ctmsTray.Opening += new System.ComponentModel.CancelEventHandler(ctmsTray_Opening);
            // 
            // trayQL
            // 
            trayQL.Name = "trayQL";
            trayQL.Size = new Size(107, 22);
            trayQL.Text = "Quicklogin";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(104, 6);
            // 
            // openToolStripMenuItem
            // 
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Size = new Size(107, 22);
            openToolStripMenuItem.Text = "Open";
            openToolStripMenuItem.Click += new EventHandler(openToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(107, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            // 
            // mainMenu
            // 
            mainMenu.MenuItems.AddRange(new MenuItem[] { menuItem1, menuItem13, menuItem2 });
            // 
            // menuItem13
            // 
            menuItem13.Index = 1;
            menuItem13.MenuItems.AddRange(new MenuItem[] { menuSAC, menuItem17 });
            menuItem13.Text = "&Client";
            // 
            // menuSAC
            // 
            menuSAC.Index = 0;
            menuSAC.MenuItems.AddRange(new MenuItem[] { menuItem18 });
            menuSAC.Text = "Set Active Client...";
            // 
            // menuItem18
            // 
            menuItem18.Index = 0;
            menuItem18.Text = "$THIS MENU IS GENERATED$";
            // 
            // menuItem17
            // 
            menuItem17.Index = 1;
            menuItem17.Text = "Mod Manager...";
            menuItem17.Click += new EventHandler(menuItem17_Click);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(3, 0);
            label12.Name = "label12";
            label12.Size = new Size(40, 13);
            label12.TabIndex = 7;
            label12.Text = "Status:";
            // 
            // label13
            // 
            label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label13.ForeColor = Color.Red;
            label13.Location = new Point(3, 0);
            label13.Name = "label13";
            label13.Size = new Size(44, 13);
            label13.TabIndex = 8;
            label13.Text = "Offline";
            // 
            // bRefresh
            // 
            bRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bRefresh.Image = Properties.Resources.RepeatHS;
            bRefresh.Location = new Point(557, 464);
            bRefresh.Name = "bRefresh";
            bRefresh.Size = new Size(18, 18);
            bRefresh.TabIndex = 9;
            toolTip.SetToolTip(bRefresh, "Refresh Lists");
            bRefresh.UseVisualStyleBackColor = true;
            bRefresh.Click += new EventHandler(bRefresh_Click);
            // 
            // IRCTabPage
            // 
            IRCTabPage.Controls.Add(splitContainer6);
            IRCTabPage.Controls.Add(ircSend);
            IRCTabPage.Controls.Add(ircInput);
            IRCTabPage.Controls.Add(tableLayoutPanel2);
            IRCTabPage.Location = new Point(4, 25);
            IRCTabPage.Name = "IRCTabPage";
            IRCTabPage.Size = new Size(590, 430);
            IRCTabPage.TabIndex = 5;
            IRCTabPage.Text = "IRC";
            IRCTabPage.UseVisualStyleBackColor = true;
            IRCTabPage.Layout += new LayoutEventHandler(IRCTabPage_Layout);
            // 
            // splitContainer6
            // 
            splitContainer6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer6.Location = new Point(0, 31);
            splitContainer6.Name = "splitContainer6";
            splitContainer6.Panel1.Controls.Add(ircText);
            splitContainer6.Panel2.Controls.Add(ircUsers);
            splitContainer6.Size = new Size(590, 372);
            splitContainer6.SplitterDistance = 479;
            splitContainer6.TabIndex = 20;
            // 
            // ircText
            // 
            ircText.BackColor = Color.White;
            ircText.ContextMenuStrip = cmtsIRCText;
            ircText.Dock = DockStyle.Fill;
            ircText.Location = new Point(0, 0);
            ircText.Name = "ircText";
            ircText.ReadOnly = true;
            ircText.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            ircText.Size = new Size(479, 372);
            ircText.TabIndex = 17;
            ircText.Text = "Use /help to get a list of further available commands. To Connect to the IRC Channel of a specific server, go to the server list and right click on it, then choose 'Connect to IRC'!";
            ircText.TextChanged += new EventHandler(ircText_TextChanged);
            // 
            // ircUsers
            // 
            ircUsers.ContextMenuStrip = ctmsIRCNick;
            ircUsers.Dock = DockStyle.Fill;
            ircUsers.FormattingEnabled = true;
            ircUsers.Location = new Point(0, 0);
            ircUsers.Name = "ircUsers";
            ircUsers.Size = new Size(107, 372);
            ircUsers.Sorted = true;
            ircUsers.TabIndex = 0;
            // 
            // ircSend
            // 
            ircSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ircSend.FlatStyle = FlatStyle.Popup;
            ircSend.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ircSend.Location = new Point(547, 404);
            ircSend.Name = "ircSend";
            ircSend.Size = new Size(39, 23);
            ircSend.TabIndex = 5;
            ircSend.Text = "Send";
            ircSend.UseVisualStyleBackColor = true;
            ircSend.Click += new EventHandler(ircSend_Click);
            // 
            // ircInput
            // 
            ircInput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ircInput.Location = new Point(4, 406);
            ircInput.Name = "ircInput";
            ircInput.Size = new Size(537, 20);
            ircInput.TabIndex = 4;
            ircInput.KeyUp += new KeyEventHandler(ircInput_KeyUp);
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 198F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 145F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 181F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(ircConnect, 3, 0);
            tableLayoutPanel2.Controls.Add(splitContainer4, 0, 0);
            tableLayoutPanel2.Controls.Add(splitContainer5, 1, 0);
            tableLayoutPanel2.Controls.Add(ircChan, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Top;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(590, 28);
            tableLayoutPanel2.TabIndex = 16;
            // 
            // ircConnect
            // 
            ircConnect.Dock = DockStyle.Fill;
            ircConnect.FlatStyle = FlatStyle.Popup;
            ircConnect.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ircConnect.Location = new Point(411, 4);
            ircConnect.Name = "ircConnect";
            ircConnect.Size = new Size(175, 20);
            ircConnect.TabIndex = 3;
            ircConnect.Text = "Connect";
            ircConnect.UseVisualStyleBackColor = true;
            ircConnect.Click += new EventHandler(ircConnect_Click);
            // 
            // splitContainer4
            // 
            splitContainer4.Dock = DockStyle.Fill;
            splitContainer4.FixedPanel = FixedPanel.Panel1;
            splitContainer4.IsSplitterFixed = true;
            splitContainer4.Location = new Point(4, 4);
            splitContainer4.Name = "splitContainer4";
            splitContainer4.Panel1.Controls.Add(label16);
            splitContainer4.Panel2.Controls.Add(ircNick);
            splitContainer4.Size = new Size(55, 20);
            splitContainer4.SplitterDistance = 27;
            splitContainer4.TabIndex = 16;
            splitContainer4.TabStop = false;
            // 
            // label16
            // 
            label16.Dock = DockStyle.Fill;
            label16.Location = new Point(0, 0);
            label16.Name = "label16";
            label16.Size = new Size(27, 20);
            label16.TabIndex = 7;
            label16.Text = "Nick:";
            label16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ircNick
            // 
            ircNick.Dock = DockStyle.Fill;
            ircNick.Location = new Point(0, 0);
            ircNick.Name = "ircNick";
            ircNick.Size = new Size(25, 20);
            ircNick.TabIndex = 0;
            ircNick.Text = "DAoCPortal";
            ircNick.KeyUp += new KeyEventHandler(ircNick_KeyUp);
            // 
            // splitContainer5
            // 
            splitContainer5.Dock = DockStyle.Fill;
            splitContainer5.FixedPanel = FixedPanel.Panel1;
            splitContainer5.IsSplitterFixed = true;
            splitContainer5.Location = new Point(66, 4);
            splitContainer5.Name = "splitContainer5";
            splitContainer5.Panel1.Controls.Add(label15);
            splitContainer5.Panel2.Controls.Add(ircPort);
            splitContainer5.Panel2.Controls.Add(ircServer);
            splitContainer5.Size = new Size(192, 20);
            splitContainer5.SplitterDistance = 41;
            splitContainer5.TabIndex = 17;
            splitContainer5.TabStop = false;
            // 
            // label15
            // 
            label15.Dock = DockStyle.Fill;
            label15.Location = new Point(0, 0);
            label15.Name = "label15";
            label15.Size = new Size(41, 20);
            label15.TabIndex = 8;
            label15.Text = "Server:";
            label15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ircPort
            // 
            ircPort.Dock = DockStyle.Right;
            ircPort.Location = new Point(102, 0);
            ircPort.Name = "ircPort";
            ircPort.Size = new Size(45, 20);
            ircPort.TabIndex = 2;
            ircPort.Text = "6667";
            ircPort.TextAlign = HorizontalAlignment.Center;
            // 
            // ircServer
            // 
            ircServer.Dock = DockStyle.Left;
            ircServer.Location = new Point(0, 0);
            ircServer.Name = "ircServer";
            ircServer.Size = new Size(96, 20);
            ircServer.TabIndex = 1;
            ircServer.Text = "irc.quakenet.org";
            // 
            // ircChan
            // 
            ircChan.Dock = DockStyle.Fill;
            ircChan.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ircChan.Location = new Point(265, 1);
            ircChan.Name = "ircChan";
            ircChan.Size = new Size(139, 26);
            ircChan.TabIndex = 18;
            ircChan.Text = "#daocportal";
            ircChan.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // favTabPage
            // 
            favTabPage.Controls.Add(favBrowser);
            favTabPage.Controls.Add(tableLayoutPanel1);
            favTabPage.Location = new Point(4, 25);
            favTabPage.Name = "favTabPage";
            favTabPage.Size = new Size(590, 430);
            favTabPage.TabIndex = 4;
            favTabPage.Text = "Favorite Shard";
            favTabPage.UseVisualStyleBackColor = true;
            favTabPage.Layout += new LayoutEventHandler(favTabPage_Layout);
            // 
            // favBrowser
            // 
            favBrowser.Dock = DockStyle.Fill;
            favBrowser.Location = new Point(0, 28);
            favBrowser.MinimumSize = new Size(20, 20);
            favBrowser.Name = "favBrowser";
            favBrowser.ScriptErrorsSuppressed = true;
            favBrowser.Size = new Size(590, 402);
            favBrowser.TabIndex = 16;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 138F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 87F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84F));
            tableLayoutPanel1.Controls.Add(favConnect, 5, 0);
            tableLayoutPanel1.Controls.Add(favName, 2, 0);
            tableLayoutPanel1.Controls.Add(favStatus, 0, 0);
            tableLayoutPanel1.Controls.Add(splitContainer2, 1, 0);
            tableLayoutPanel1.Controls.Add(splitContainer3, 3, 0);
            tableLayoutPanel1.Controls.Add(favQuicklogin, 4, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new Size(590, 28);
            tableLayoutPanel1.TabIndex = 15;
            // 
            // favConnect
            // 
            favConnect.Dock = DockStyle.Fill;
            favConnect.FlatStyle = FlatStyle.Popup;
            favConnect.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            favConnect.Location = new Point(508, 4);
            favConnect.Name = "favConnect";
            favConnect.Size = new Size(78, 20);
            favConnect.TabIndex = 4;
            favConnect.Text = "Login";
            favConnect.UseVisualStyleBackColor = true;
            favConnect.Click += new EventHandler(favConnect_Click);
            // 
            // favName
            // 
            favName.Dock = DockStyle.Fill;
            favName.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            favName.Location = new Point(191, 1);
            favName.Name = "favName";
            favName.Size = new Size(83, 26);
            favName.TabIndex = 12;
            favName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // favStatus
            // 
            favStatus.Dock = DockStyle.Fill;
            favStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            favStatus.ForeColor = Color.Red;
            favStatus.Location = new Point(4, 1);
            favStatus.Name = "favStatus";
            favStatus.Size = new Size(93, 26);
            favStatus.TabIndex = 8;
            favStatus.Text = "Offline";
            favStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.FixedPanel = FixedPanel.Panel1;
            splitContainer2.IsSplitterFixed = true;
            splitContainer2.Location = new Point(104, 4);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(label14);
            splitContainer2.Panel2.Controls.Add(favPlayers);
            splitContainer2.Size = new Size(80, 20);
            splitContainer2.SplitterDistance = 34;
            splitContainer2.TabIndex = 17;
            splitContainer2.TabStop = false;
            // 
            // label14
            // 
            label14.Dock = DockStyle.Left;
            label14.Location = new Point(0, 0);
            label14.Name = "label14";
            label14.Size = new Size(42, 20);
            label14.TabIndex = 9;
            label14.Text = "Clients:";
            label14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // favPlayers
            // 
            favPlayers.Dock = DockStyle.Right;
            favPlayers.Location = new Point(3, 0);
            favPlayers.Name = "favPlayers";
            favPlayers.Size = new Size(39, 20);
            favPlayers.TabIndex = 10;
            favPlayers.Text = "0";
            favPlayers.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.FixedPanel = FixedPanel.Panel1;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new Point(281, 4);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Panel1.Controls.Add(favUser);
            splitContainer3.Panel2.Controls.Add(favPass);
            splitContainer3.Size = new Size(132, 20);
            splitContainer3.SplitterDistance = 61;
            splitContainer3.TabIndex = 18;
            splitContainer3.TabStop = false;
            // 
            // favUser
            // 
            favUser.Dock = DockStyle.Fill;
            favUser.Location = new Point(0, 0);
            favUser.Name = "favUser";
            favUser.Size = new Size(61, 20);
            favUser.TabIndex = 0;
            favUser.Text = "Account";
            favUser.Enter += new EventHandler(favUser_Enter);
            // 
            // favPass
            // 
            favPass.Dock = DockStyle.Fill;
            favPass.Location = new Point(0, 0);
            favPass.Name = "favPass";
            favPass.Size = new Size(67, 20);
            favPass.TabIndex = 1;
            favPass.Text = "Password";
            favPass.Enter += new EventHandler(favPass_Enter);
            // 
            // favQuicklogin
            // 
            favQuicklogin.ContextMenuStrip = ctmsFavQL;
            favQuicklogin.Dock = DockStyle.Fill;
            favQuicklogin.DropDownStyle = ComboBoxStyle.DropDownList;
            favQuicklogin.FormattingEnabled = true;
            favQuicklogin.ItemHeight = 13;
            favQuicklogin.Location = new Point(420, 4);
            favQuicklogin.Name = "favQuicklogin";
            favQuicklogin.Size = new Size(81, 21);
            favQuicklogin.TabIndex = 3;
            favQuicklogin.Enter += new EventHandler(favQuicklogin_Enter);
            // 
            // splitContainer1
            // 
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Size = new Size(150, 100);
            splitContainer1.TabIndex = 0;
            // 
            // customshardTabPage
            // 
            customshardTabPage.Controls.Add(cstQL);
            customshardTabPage.Controls.Add(label17);
            customshardTabPage.Controls.Add(cCustomList);
            customshardTabPage.Controls.Add(txtCstPass);
            customshardTabPage.Controls.Add(txtCstuser);
            customshardTabPage.Controls.Add(cstConnect);
            customshardTabPage.Controls.Add(label6);
            customshardTabPage.Controls.Add(label5);
            customshardTabPage.Location = new Point(4, 25);
            customshardTabPage.Name = "customshardTabPage";
            customshardTabPage.Size = new Size(590, 430);
            customshardTabPage.TabIndex = 2;
            customshardTabPage.Text = "Custom Shards";
            customshardTabPage.UseVisualStyleBackColor = true;
            customshardTabPage.Layout += new LayoutEventHandler(customshardTabPage_Layout);
            // 
            // cstQL
            // 
            cstQL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cstQL.DropDownStyle = ComboBoxStyle.DropDownList;
            cstQL.FormattingEnabled = true;
            cstQL.Location = new Point(328, 404);
            cstQL.Name = "cstQL";
            cstQL.Size = new Size(118, 21);
            cstQL.TabIndex = 3;
            cstQL.Enter += new EventHandler(cstQL_Enter);
            // 
            // label17
            // 
            label17.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label17.AutoSize = true;
            label17.FlatStyle = FlatStyle.Popup;
            label17.Location = new Point(298, 408);
            label17.Name = "label17";
            label17.Size = new Size(24, 13);
            label17.TabIndex = 19;
            label17.Text = "QL:";
            // 
            // cCustomList
            // 
            cCustomList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cCustomList.BackColor = SystemColors.ControlLightLight;
            cCustomList.Columns.AddRange(new ColumnHeader[] { columnHeader8, columnHeader9, columnHeader10, columnHeader11 });
            cCustomList.ContextMenuStrip = ctmsCustomList;
            cCustomList.FullRowSelect = true;
            cCustomList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            cCustomList.HideSelection = false;
            cCustomList.LargeImageList = statusIcons;
            cCustomList.Location = new Point(0, 4);
            cCustomList.MultiSelect = false;
            cCustomList.Name = "cCustomList";
            cCustomList.Size = new Size(581, 392);
            cCustomList.SmallImageList = statusIcons;
            cCustomList.TabIndex = 0;
            cCustomList.UseCompatibleStateImageBehavior = false;
            cCustomList.View = View.Details;
            cCustomList.SelectedIndexChanged += new EventHandler(cCustomList_SelectedIndexChanged);
            // 
            // columnHeader8
            // 
            columnHeader8.Text = "Name";
            columnHeader8.Width = 170;
            // 
            // columnHeader9
            // 
            columnHeader9.Text = "Description";
            columnHeader9.Width = 175;
            // 
            // columnHeader10
            // 
            columnHeader10.Text = "IP";
            columnHeader10.Width = 140;
            // 
            // columnHeader11
            // 
            columnHeader11.Text = "Port";
            columnHeader11.Width = 70;
            // 
            // txtCstPass
            // 
            txtCstPass.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtCstPass.Location = new Point(188, 405);
            txtCstPass.Name = "txtCstPass";
            txtCstPass.PasswordChar = '*';
            txtCstPass.Size = new Size(100, 20);
            txtCstPass.TabIndex = 2;
            txtCstPass.Enter += new EventHandler(txtCstPass_Enter);
            // 
            // txtCstuser
            // 
            txtCstuser.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtCstuser.Location = new Point(43, 405);
            txtCstuser.Name = "txtCstuser";
            txtCstuser.Size = new Size(100, 20);
            txtCstuser.TabIndex = 1;
            txtCstuser.Enter += new EventHandler(txtCstuser_Enter);
            // 
            // cstConnect
            // 
            cstConnect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cstConnect.FlatStyle = FlatStyle.Popup;
            cstConnect.Location = new Point(493, 401);
            cstConnect.Name = "cstConnect";
            cstConnect.Size = new Size(88, 23);
            cstConnect.TabIndex = 4;
            cstConnect.Text = "Play!";
            cstConnect.Click += new EventHandler(CstConnectClick);
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label6.AutoSize = true;
            label6.FlatStyle = FlatStyle.Popup;
            label6.Location = new Point(149, 408);
            label6.Name = "label6";
            label6.Size = new Size(33, 13);
            label6.TabIndex = 3;
            label6.Text = "Pass:";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label5.AutoSize = true;
            label5.FlatStyle = FlatStyle.Popup;
            label5.Location = new Point(8, 407);
            label5.Name = "label5";
            label5.Size = new Size(32, 13);
            label5.TabIndex = 1;
            label5.Text = "User:";
            // 
            // freeshardTabPage
            // 
            freeshardTabPage.Controls.Add(cDescP);
            freeshardTabPage.Controls.Add(cQuickLogin);
            freeshardTabPage.Controls.Add(label10);
            freeshardTabPage.Controls.Add(cCreateAcc);
            freeshardTabPage.Controls.Add(cmbUserName);
            freeshardTabPage.Controls.Add(cServerList);
            freeshardTabPage.Controls.Add(txtPassword);
            freeshardTabPage.Controls.Add(cLogo);
            freeshardTabPage.Controls.Add(label2);
            freeshardTabPage.Controls.Add(btnConnect);
            freeshardTabPage.Controls.Add(btnUrl);
            freeshardTabPage.Controls.Add(label1);
            freeshardTabPage.Location = new Point(4, 25);
            freeshardTabPage.Name = "freeshardTabPage";
            freeshardTabPage.Size = new Size(590, 430);
            freeshardTabPage.TabIndex = 0;
            freeshardTabPage.Text = "Free Shards";
            freeshardTabPage.ToolTipText = "Connect to player run free shards";
            freeshardTabPage.UseVisualStyleBackColor = true;
            freeshardTabPage.Layout += new LayoutEventHandler(freeshardTabPage_Layout);
            // 
            // cDescP
            // 
            cDescP.BorderStyle = BorderStyle.FixedSingle;
            cDescP.Controls.Add(cDesc);
            cDescP.Dock = DockStyle.Bottom;
            cDescP.Location = new Point(0, 257);
            cDescP.Name = "cDescP";
            cDescP.Size = new Size(590, 173);
            cDescP.TabIndex = 18;
            // 
            // cDesc
            // 
            cDesc.AllowWebBrowserDrop = false;
            cDesc.Dock = DockStyle.Fill;
            cDesc.IsWebBrowserContextMenuEnabled = false;
            cDesc.Location = new Point(0, 0);
            cDesc.MinimumSize = new Size(20, 20);
            cDesc.Name = "cDesc";
            cDesc.Size = new Size(588, 171);
            cDesc.TabIndex = 7;
            // 
            // cQuickLogin
            // 
            cQuickLogin.DropDownStyle = ComboBoxStyle.DropDownList;
            cQuickLogin.FormattingEnabled = true;
            cQuickLogin.Location = new Point(463, 107);
            cQuickLogin.Name = "cQuickLogin";
            cQuickLogin.Size = new Size(118, 21);
            cQuickLogin.TabIndex = 3;
            cQuickLogin.Enter += new EventHandler(cQuickLogin_Enter);
            // 
            // label10
            // 
            label10.FlatStyle = FlatStyle.Popup;
            label10.Location = new Point(467, 91);
            label10.Name = "label10";
            label10.Size = new Size(116, 14);
            label10.TabIndex = 17;
            label10.Text = "Quicklogin:";
            // 
            // cCreateAcc
            // 
            cCreateAcc.FlatStyle = FlatStyle.Popup;
            cCreateAcc.Location = new Point(463, 210);
            cCreateAcc.Name = "cCreateAcc";
            cCreateAcc.Size = new Size(120, 23);
            cCreateAcc.TabIndex = 6;
            cCreateAcc.Text = "Create Account";
            cCreateAcc.UseVisualStyleBackColor = true;
            cCreateAcc.Click += new EventHandler(cCreateAcc_Click);
            // 
            // cmbUserName
            // 
            cmbUserName.BackColor = SystemColors.ControlLightLight;
            cmbUserName.Location = new Point(463, 28);
            cmbUserName.Name = "cmbUserName";
            cmbUserName.Size = new Size(120, 20);
            cmbUserName.TabIndex = 1;
            cmbUserName.Enter += new EventHandler(cmbUserName_Enter);
            // 
            // cServerList
            // 
            cServerList.AllowDrop = true;
            cServerList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cServerList.BackColor = SystemColors.ControlLightLight;
            cServerList.Columns.AddRange(new ColumnHeader[] { chName, chPlayers, chType, chLang });
            cServerList.ContextMenuStrip = ctmsServerList;
            cServerList.FullRowSelect = true;
            listViewGroup1.Header = "Official";
            listViewGroup1.Name = "lvgOfficial";
            listViewGroup2.Header = "Supporting";
            listViewGroup2.Name = "lvgSupporting";
            listViewGroup3.Header = "Established";
            listViewGroup3.Name = "lvgEstablished";
            listViewGroup4.Header = "Non Supporting";
            listViewGroup4.Name = "lvgNonSupporting";
            cServerList.Groups.AddRange(new ListViewGroup[] { listViewGroup1, listViewGroup2, listViewGroup3, listViewGroup4 });
            cServerList.HideSelection = false;
            cServerList.Items.AddRange(new ListViewItem[] { listViewItem2 });
            cServerList.LabelWrap = false;
            cServerList.Location = new Point(0, 2);
            cServerList.MultiSelect = false;
            cServerList.Name = "cServerList";
            cServerList.Size = new Size(457, 236);
            cServerList.TabIndex = 0;
            cServerList.UseCompatibleStateImageBehavior = false;
            cServerList.View = View.Details;
            cServerList.ColumnClick += new ColumnClickEventHandler(cServerList_ColumnClick);
            cServerList.SelectedIndexChanged += new EventHandler(cServerList_SelectedIndexChanged);
            cServerList.DoubleClick += new EventHandler(cServerList_DoubleClick);
            // 
            // chName
            // 
            chName.Text = "Name";
            chName.Width = 180;
            // 
            // chPlayers
            // 
            chPlayers.Text = "Players";
            // 
            // chType
            // 
            chType.Text = "Game Type";
            chType.Width = 75;
            // 
            // chLang
            // 
            chLang.Text = "Primary Language";
            chLang.Width = 110;
            // 
            // txtPassword
            // 
            txtPassword.BackColor = SystemColors.ControlLightLight;
            txtPassword.ForeColor = SystemColors.WindowText;
            txtPassword.Location = new Point(463, 67);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(120, 20);
            txtPassword.TabIndex = 2;
            txtPassword.Enter += new EventHandler(txtPassword_Enter);
            // 
            // cLogo
            // 
            cLogo.FlatStyle = FlatStyle.System;
            cLogo.Location = new Point(3, 241);
            cLogo.Name = "cLogo";
            cLogo.Size = new Size(548, 15);
            cLogo.TabIndex = 14;
            cLogo.Text = "Server Description";
            // 
            // label2
            // 
            label2.FlatStyle = FlatStyle.Popup;
            label2.Location = new Point(467, 12);
            label2.Name = "label2";
            label2.Size = new Size(116, 12);
            label2.TabIndex = 13;
            label2.Text = "Username:";
            // 
            // btnConnect
            // 
            btnConnect.FlatStyle = FlatStyle.Popup;
            btnConnect.Location = new Point(463, 152);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(120, 23);
            btnConnect.TabIndex = 4;
            btnConnect.Text = "Play!";
            btnConnect.Click += new EventHandler(btnConnectClick);
            // 
            // btnUrl
            // 
            btnUrl.FlatStyle = FlatStyle.Popup;
            btnUrl.Location = new Point(463, 181);
            btnUrl.Name = "btnUrl";
            btnUrl.Size = new Size(120, 23);
            btnUrl.TabIndex = 5;
            btnUrl.Text = "Server's Homepage";
            btnUrl.Click += new EventHandler(BtnUrlClick);
            // 
            // label1
            // 
            label1.FlatStyle = FlatStyle.Popup;
            label1.Location = new Point(467, 52);
            label1.Name = "label1";
            label1.Size = new Size(116, 12);
            label1.TabIndex = 12;
            label1.Text = "Password:";
            // 
            // tabControl1
            // 
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.Controls.Add(freeshardTabPage);
            tabControl1.Controls.Add(customshardTabPage);
            tabControl1.Controls.Add(favTabPage);
            tabControl1.Controls.Add(IRCTabPage);
            tabControl1.Location = new Point(0, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.ShowToolTips = true;
            tabControl1.Size = new Size(598, 459);
            tabControl1.TabIndex = 9;
            tabControl1.TabStop = false;
            // 
            // MainForm
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(597, 483);
            Controls.Add(bRefresh);
            Controls.Add(cToggleDesc);
            Controls.Add(statusStrip1);
            Controls.Add(tabControl1);
            Controls.Add(motdLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DAoC Portal";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            Load += new EventHandler(MainFormLoad);
            Shown += new EventHandler(MainForm_Shown);
            SizeChanged += new EventHandler(MainForm_SizeChanged);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            ctmsCustomList.ResumeLayout(false);
            ctmsServerList.ResumeLayout(false);
            ctmsFavQL.ResumeLayout(false);
            cmtsIRCText.ResumeLayout(false);
            ctmsIRCNick.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ctmsTray.ResumeLayout(false);
            IRCTabPage.ResumeLayout(false);
            IRCTabPage.PerformLayout();
            splitContainer6.Panel1.ResumeLayout(false);
            splitContainer6.Panel2.ResumeLayout(false);
            splitContainer6.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            splitContainer4.Panel2.PerformLayout();
            splitContainer4.ResumeLayout(false);
            splitContainer5.Panel1.ResumeLayout(false);
            splitContainer5.Panel2.ResumeLayout(false);
            splitContainer5.Panel2.PerformLayout();
            splitContainer5.ResumeLayout(false);
            favTabPage.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel1.PerformLayout();
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.Panel2.PerformLayout();
            splitContainer3.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            customshardTabPage.ResumeLayout(false);
            customshardTabPage.PerformLayout();
            freeshardTabPage.ResumeLayout(false);
            freeshardTabPage.PerformLayout();
            cDescP.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
