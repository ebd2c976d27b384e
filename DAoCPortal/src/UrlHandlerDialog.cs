/*
 * Shows the launch dialog for a single server, named by the "sid::" part of its address, and
 * starts the game client from it. The constructor takes the SID from the address, looks up the
 * server's name, and fills the quicklogin box from the quicklogins stored for that SID. Connect
 * resolves the SID to "host:port" and uses either the typed account or the chosen quicklogin.
 * Create Shortcut writes a desktop ".url" file that carries the same address.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
  /// <summary>
  /// The launch dialog of one server, opened with its "daoc://sid::SID/" address.
  /// </summary>
  public class UrlHandlerDialog : Form
  {
    private Label cServer;
    private Label lAccount;
    private Label lPassword;
    private Label lQuicklogin;
    private TextBox cAccount;
    private TextBox cPassword;
    private ComboBox cQuicklogin;
    private Button cConnect;
    private Button cShortcut;

    private readonly string m_Url;
    private readonly string m_SID;
    private readonly BindingSource m_Quicklogins;

    public UrlHandlerDialog(string[] args)
    {
      InitializeComponent();
      m_Url = args[0];
      m_SID = m_Url.Substring(m_Url.IndexOf("sid::") + "sid::".Length).TrimEnd('/');
      cServer.Text = ServerMgr.GetNameBySID(m_SID);
      cAccount.Text = Config.StandardUsername;

      // The first entry means: log in with the account and password.
      cQuicklogin.Items.Add("");
      // Keeps the binding source so that Connect can find the row for the chosen entry; the combo
      // holds only the names, in the same order.
      m_Quicklogins = QuickloginMgr.GetBindingSource(m_SID);
      foreach (DataRowView view in m_Quicklogins.List)
        cQuicklogin.Items.Add(view["Name"]);
      cQuicklogin.SelectedIndex = 0;
    }

    private void cConnect_Click(object sender, EventArgs e)
    {
      string address = ServerMgr.Get("SID->IP", m_SID);
      int pos = address.LastIndexOf(':');
      if (pos < 0)
      {
        ErrorDialog.Show("Unknown server: ", m_SID);
        return;
      }

      string account = cAccount.Text;
      string password = cPassword.Text;
      string quicklogin = "";
      int realm = 0;

      if (cQuicklogin.SelectedIndex > 0)
      {
        // Combo index 0 is the blank "account and password" entry, so quicklogin rows are offset
        // by one: index 1 is list row 0.
        var view = (DataRowView) m_Quicklogins.List[cQuicklogin.SelectedIndex - 1];
        account = view["Account"].ToString();
        password = view["Password"].ToString();
        quicklogin = view["Quicklogin"].ToString();
        realm = Client.GetRealm(view["Realm"].ToString());
      }

      // The dialog stays open when Connect returns false, so the user can change the entries and
      // try again.
      if (Client.Connect(address.Substring(0, pos), address.Substring(pos + 1), account, password, quicklogin, realm))
        Close();
    }

    /// <summary>
    /// Writes an Internet shortcut with this dialog's address onto the user's desktop.
    /// </summary>
    private void cShortcut_Click(object sender, EventArgs e)
    {
      try
      {
        string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string name = cServer.Text;
        // Replaces each character that is invalid in file names with '_', so any server name gives
        // a usable file name; "Seven Test" is unchanged.
        foreach (char c in Path.GetInvalidFileNameChars())
          name = name.Replace(c, '_');

        Directory.CreateDirectory(desktop);
        File.WriteAllText(Path.Combine(desktop, name + ".url"), "[InternetShortcut]\r\nURL=" + m_Url + "\r\n");
      }
      catch (Exception ex)
      {
        ErrorDialog.Show("Could not create the shortcut: ", ex);
      }
    }

    private void InitializeComponent()
    {
      cServer = new Label();
      lAccount = new Label();
      lPassword = new Label();
      lQuicklogin = new Label();
      cAccount = new TextBox();
      cPassword = new TextBox();
      cQuicklogin = new ComboBox();
      cConnect = new Button();
      cShortcut = new Button();
      SuspendLayout();
      // cServer
      cServer.Font = new Font(Font.FontFamily, 10f, FontStyle.Bold);
      cServer.Location = new Point(8, 8);
      cServer.Name = "cServer";
      cServer.Size = new Size(268, 20);
      // labels
      lAccount.Location = new Point(8, 39);
      lAccount.Size = new Size(75, 16);
      lAccount.Text = "Account:";
      lPassword.Location = new Point(8, 65);
      lPassword.Size = new Size(75, 16);
      lPassword.Text = "Password:";
      lQuicklogin.Location = new Point(8, 91);
      lQuicklogin.Size = new Size(75, 16);
      lQuicklogin.Text = "Quicklogin:";
      // cAccount
      cAccount.Location = new Point(86, 36);
      cAccount.Name = "cAccount";
      cAccount.Size = new Size(190, 20);
      cAccount.TabIndex = 0;
      // cPassword
      cPassword.Location = new Point(86, 62);
      cPassword.Name = "cPassword";
      cPassword.PasswordChar = '*';
      cPassword.Size = new Size(190, 20);
      cPassword.TabIndex = 1;
      // cQuicklogin
      cQuicklogin.DropDownStyle = ComboBoxStyle.DropDownList;
      cQuicklogin.Location = new Point(86, 88);
      cQuicklogin.Name = "cQuicklogin";
      cQuicklogin.Size = new Size(190, 21);
      cQuicklogin.TabIndex = 2;
      // cConnect
      cConnect.FlatStyle = FlatStyle.Popup;
      cConnect.Location = new Point(86, 118);
      cConnect.Name = "cConnect";
      cConnect.Size = new Size(78, 23);
      cConnect.TabIndex = 3;
      cConnect.Text = "&Connect";
      cConnect.Click += cConnect_Click;
      // cShortcut
      cShortcut.FlatStyle = FlatStyle.Popup;
      cShortcut.Location = new Point(170, 118);
      cShortcut.Name = "cShortcut";
      cShortcut.Size = new Size(106, 23);
      cShortcut.TabIndex = 4;
      cShortcut.Text = "Create &Shortcut";
      cShortcut.Click += cShortcut_Click;
      // UrlHandlerDialog
      AcceptButton = cConnect;
      ClientSize = new Size(284, 149);
      Controls.AddRange(new Control[] { cServer, lAccount, lPassword, lQuicklogin, cAccount, cPassword, cQuicklogin, cConnect, cShortcut });
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "UrlHandlerDialog";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Launch Dialog";
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
