/*
 * Edits the client folders, behaviour choices, proxy and six colours held by Config. The
 * constructor copies Config into the controls; Save writes every control back, saves Config,
 * applies the proxy through MainForm.SetProxy and closes, while Cancel writes nothing. Folder
 * boxes are checked as they change, and colour buttons open a colour picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
  public class SettingsDialog : Form
  {
    private GroupBox gClients;
    /// <summary>
    /// Three parallel arrays with one element per client slot; index i is client id i + 1.
    /// </summary>
    private RadioButton[] cActive;
    private TextBox[] cPath;
    private Label[] cValid;
    private Button cPatcher;
    private GroupBox gBehaviour;
    private Label lAfterConnect;
    private ComboBox cAfterConnect;
    private Label lListClick;
    private ComboBox cListClick;
    private CheckBox cAutoUpdate;
    private GroupBox gProxy;
    private CheckBox cProxy;
    private TextBox cProxyIP;
    private TextBox cProxyPort;
    private CheckBox cProxyAuth;
    private TextBox cProxyUser;
    private TextBox cProxyPass;
    private GroupBox gColors;
    private Button[] cColors;
    private Button cSave;
    private Button cCancel;

    public SettingsDialog()
    {
      InitializeComponent();

      for (int i = 0; i < MainForm.MAX_CLIENTS; i++)
      {
        cPath[i].Text = Config.GetClientPath(i + 1);
        // Setting a non-empty path fires cPath_TextChanged, so the validity label fills in as the
        // dialog opens.
        cActive[i].Checked = Config.ActiveClientID == i + 1;
      }

      cAfterConnect.Text = Config.AfterConnectMode;
      cListClick.Text = Config.OnListClickMode;
      cAutoUpdate.Checked = Config.AutoUpdate;

      cProxy.Checked = Config.ProxyEnabled;
      cProxyIP.Text = Config.ProxyIP;
      cProxyPort.Text = Config.ProxyPort;
      cProxyAuth.Checked = Config.ProxyAuth;
      cProxyUser.Text = Config.ProxyUser;
      cProxyPass.Text = Config.ProxyPassword;

      Color[] colors = { Config.ColorSPA, Config.ColorSPB, Config.ColorIBG, Config.ColorISD, Config.ColorIST, Config.ColorIEN };
      for (int i = 0; i < colors.Length; i++)
        SetColor(cColors[i], colors[i]);
    }

    /// <summary>
    /// A colour button shows its colour, with its name readable on it.
    /// </summary>
    private static void SetColor(Button button, Color color)
    {
      button.BackColor = color;
      // Brightness below one half gets white text, otherwise black; navy (0, 0, 128) has
      // brightness about 0.25 and gets white.
      button.ForeColor = color.GetBrightness() < 0.5f ? Color.White : Color.Black;
    }

    private int SelectedClient
    {
      // The 1-based id of the checked button, or 0 when none is checked, because FindIndex gives
      // -1.
      get { return Array.FindIndex(cActive, x => x.Checked) + 1; }
    }

    private void cPath_TextChanged(object sender, EventArgs e)
    {
      int i = Array.IndexOf(cPath, sender);
      // An empty box shows nothing, otherwise "OK" in green or the error in red; the label is
      // found by the sender's index in cPath.
      cValid[i].Text = cPath[i].Text.Length == 0 ? "" : Client.IsValidClient(cPath[i].Text) ? "OK" : "no camelot.exe";
      cValid[i].ForeColor = cValid[i].Text == "OK" ? Color.Green : Color.Red;
    }

    private void cPatcher_Click(object sender, EventArgs e)
    {
      // The patcher gets the checked slot's folder as typed, even if it is not saved yet.
      if (SelectedClient > 0)
        Client.RunDAoCPatcher(cPath[SelectedClient - 1].Text);
    }

    private void cColor_Click(object sender, EventArgs e)
    {
      var button = (Button) sender;
      using (var dialog = new ColorDialog())
      {
        dialog.Color = button.BackColor;
        if (dialog.ShowDialog(this) == DialogResult.OK)
          SetColor(button, dialog.Color);
      }
    }

    private void cSave_Click(object sender, EventArgs e)
    {
      for (int i = 0; i < MainForm.MAX_CLIENTS; i++)
        Config.SetClientPath(i + 1, cPath[i].Text);
      // With no button checked, ActiveClientID keeps its old value.
      if (SelectedClient > 0)
        Config.ActiveClientID = SelectedClient;

      Config.AfterConnectMode = cAfterConnect.Text;
      Config.OnListClickMode = cListClick.Text;
      Config.AutoUpdate = cAutoUpdate.Checked;

      Config.ProxyEnabled = cProxy.Checked;
      Config.ProxyIP = cProxyIP.Text;
      Config.ProxyPort = cProxyPort.Text;
      Config.ProxyAuth = cProxyAuth.Checked;
      Config.ProxyUser = cProxyUser.Text;
      Config.ProxyPassword = cProxyPass.Text;

      // The button order set in InitializeComponent must match the colors array in the
      // constructor: SPA, SPB, IBG, ISD, IST, IEN.
      Config.ColorSPA = cColors[0].BackColor;
      Config.ColorSPB = cColors[1].BackColor;
      Config.ColorIBG = cColors[2].BackColor;
      Config.ColorISD = cColors[3].BackColor;
      Config.ColorIST = cColors[4].BackColor;
      Config.ColorIEN = cColors[5].BackColor;

      Config.Save();
      MainForm.SetProxy();
      Close();
    }

    private void InitializeComponent()
    {
      gClients = new GroupBox();
      cActive = new RadioButton[MainForm.MAX_CLIENTS];
      cPath = new TextBox[MainForm.MAX_CLIENTS];
      cValid = new Label[MainForm.MAX_CLIENTS];
      cPatcher = new Button();
      gBehaviour = new GroupBox();
      lAfterConnect = new Label();
      cAfterConnect = new ComboBox();
      lListClick = new Label();
      cListClick = new ComboBox();
      cAutoUpdate = new CheckBox();
      gProxy = new GroupBox();
      cProxy = new CheckBox();
      cProxyIP = new TextBox();
      cProxyPort = new TextBox();
      cProxyAuth = new CheckBox();
      cProxyUser = new TextBox();
      cProxyPass = new TextBox();
      gColors = new GroupBox();
      cColors = new Button[6];
      cSave = new Button();
      cCancel = new Button();
      SuspendLayout();
      // gClients: one row a client folder, the active one checked
      gClients.Location = new Point(5, 5);
      gClients.Size = new Size(434, 196);
      gClients.Text = "Client folders";
      for (int i = 0; i < MainForm.MAX_CLIENTS; i++)
      {
        cActive[i] = new RadioButton();
        cActive[i].Location = new Point(8, 18 + i * 25);
        cActive[i].Name = "cActive" + (i + 1);
        cActive[i].Size = new Size(40, 20);
        cActive[i].Text = "#" + (i + 1);
        cPath[i] = new TextBox();
        cPath[i].Location = new Point(50, 18 + i * 25);
        cPath[i].Name = "cPath" + (i + 1);
        cPath[i].Size = new Size(260, 20);
        cPath[i].TextChanged += cPath_TextChanged;
        cValid[i] = new Label();
        cValid[i].Location = new Point(316, 21 + i * 25);
        cValid[i].Name = "cValid" + (i + 1);
        cValid[i].Size = new Size(112, 16);
        gClients.Controls.AddRange(new Control[] { cActive[i], cPath[i], cValid[i] });
      }
      cPatcher.FlatStyle = FlatStyle.Popup;
      cPatcher.Location = new Point(50, 166);
      cPatcher.Name = "cPatcher";
      cPatcher.Size = new Size(110, 23);
      cPatcher.Text = "Run Patcher";
      cPatcher.Click += cPatcher_Click;
      gClients.Controls.Add(cPatcher);
      // gBehaviour
      gBehaviour.Location = new Point(5, 205);
      gBehaviour.Size = new Size(434, 92);
      gBehaviour.Text = "Behaviour";
      lAfterConnect.Location = new Point(8, 21);
      lAfterConnect.Size = new Size(140, 16);
      lAfterConnect.Text = "After connecting:";
      cAfterConnect.DropDownStyle = ComboBoxStyle.DropDownList;
      cAfterConnect.Items.AddRange(new object[] { "Minimize", "Hide", "Hide (+show)", "Close" });
      cAfterConnect.Location = new Point(150, 18);
      cAfterConnect.Name = "cAfterConnect";
      cAfterConnect.Size = new Size(160, 21);
      lListClick.Location = new Point(8, 47);
      lListClick.Size = new Size(140, 16);
      lListClick.Text = "Double-click in the list:";
      cListClick.DropDownStyle = ComboBoxStyle.DropDownList;
      cListClick.Items.AddRange(new object[] { "Connect to Server", "Connect to IRC", "Open Homepage", "Open Launch Dialog" });
      cListClick.Location = new Point(150, 44);
      cListClick.Name = "cListClick";
      cListClick.Size = new Size(160, 21);
      cAutoUpdate.Location = new Point(8, 68);
      cAutoUpdate.Name = "cAutoUpdate";
      cAutoUpdate.Size = new Size(300, 20);
      cAutoUpdate.Text = "Check for updates at start";
      gBehaviour.Controls.AddRange(new Control[] { lAfterConnect, cAfterConnect, lListClick, cListClick, cAutoUpdate });
      // gProxy
      gProxy.Location = new Point(5, 301);
      gProxy.Size = new Size(434, 70);
      gProxy.Text = "Proxy";
      cProxy.Location = new Point(8, 18);
      cProxy.Name = "cProxy";
      cProxy.Size = new Size(110, 20);
      cProxy.Text = "Use a proxy:";
      cProxyIP.Location = new Point(150, 18);
      cProxyIP.Name = "cProxyIP";
      cProxyIP.Size = new Size(180, 20);
      cProxyPort.Location = new Point(336, 18);
      cProxyPort.Name = "cProxyPort";
      cProxyPort.Size = new Size(60, 20);
      cProxyAuth.Location = new Point(8, 43);
      cProxyAuth.Name = "cProxyAuth";
      cProxyAuth.Size = new Size(140, 20);
      cProxyAuth.Text = "Authentication:";
      cProxyUser.Location = new Point(150, 43);
      cProxyUser.Name = "cProxyUser";
      cProxyUser.Size = new Size(120, 20);
      cProxyPass.Location = new Point(276, 43);
      cProxyPass.Name = "cProxyPass";
      cProxyPass.PasswordChar = '*';
      cProxyPass.Size = new Size(120, 20);
      gProxy.Controls.AddRange(new Control[] { cProxy, cProxyIP, cProxyPort, cProxyAuth, cProxyUser, cProxyPass });
      // gColors: list rows A and B, chat background, text, status and events
      gColors.Location = new Point(5, 375);
      gColors.Size = new Size(434, 50);
      gColors.Text = "Colours";
      string[] names = { "List A", "List B", "Chat", "Text", "Status", "Events" };
      for (int i = 0; i < cColors.Length; i++)
      {
        cColors[i] = new Button();
        cColors[i].FlatStyle = FlatStyle.Popup;
        cColors[i].Location = new Point(8 + i * 70, 18);
        cColors[i].Name = "cColor" + names[i].Replace(" ", "");
        cColors[i].Size = new Size(66, 23);
        cColors[i].Text = names[i];
        cColors[i].Click += cColor_Click;
        gColors.Controls.Add(cColors[i]);
      }
      // cSave
      cSave.FlatStyle = FlatStyle.Popup;
      cSave.Location = new Point(283, 431);
      cSave.Name = "cSave";
      cSave.Size = new Size(75, 23);
      cSave.Text = "&Save";
      cSave.Click += cSave_Click;
      // cCancel
      cCancel.DialogResult = DialogResult.Cancel;
      cCancel.FlatStyle = FlatStyle.Popup;
      cCancel.Location = new Point(364, 431);
      cCancel.Name = "cCancel";
      cCancel.Size = new Size(75, 23);
      cCancel.Text = "&Cancel";
      // SettingsDialog
      AcceptButton = cSave;
      CancelButton = cCancel;
      ClientSize = new Size(444, 460);
      Controls.AddRange(new Control[] { gClients, gBehaviour, gProxy, gColors, cSave, cCancel });
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "SettingsDialog";
      StartPosition = FormStartPosition.CenterParent;
      Text = "Settings";
      ResumeLayout(false);
    }
  }
}
