/*
 * A fixed About window showing the program's version and homepage; clicking the link opens the
 * homepage through Support.OpenUrl, and OK closes it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
  public class AboutDialog : Form
  {
    private Label cName;
    private LinkLabel cHomepage;
    private Button cOK;

    public AboutDialog()
    {
      InitializeComponent();
      cName.Text = "DAoCPortal v" + MainForm.PortalVersion;
      cHomepage.Text = MainForm.URL_Homepage;
    }

    private void cHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Support.OpenUrl(MainForm.URL_Homepage);
    }

    private void InitializeComponent()
    {
      cName = new Label();
      cHomepage = new LinkLabel();
      cOK = new Button();
      SuspendLayout();
      // cName
      cName.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
      cName.Location = new Point(12, 12);
      cName.Name = "cName";
      cName.Size = new Size(260, 24);
      // cHomepage
      cHomepage.Location = new Point(12, 44);
      cHomepage.Name = "cHomepage";
      cHomepage.Size = new Size(260, 18);
      cHomepage.LinkClicked += cHomepage_LinkClicked;
      // cOK
      cOK.DialogResult = DialogResult.OK;
      cOK.FlatStyle = FlatStyle.Popup;
      cOK.Location = new Point(197, 74);
      cOK.Name = "cOK";
      cOK.Size = new Size(75, 23);
      cOK.Text = "OK";
      // AboutDialog
      AcceptButton = cOK;
      ClientSize = new Size(284, 106);
      Controls.Add(cName);
      Controls.Add(cHomepage);
      Controls.Add(cOK);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "AboutDialog";
      StartPosition = FormStartPosition.CenterParent;
      Text = "About";
      ResumeLayout(false);
    }
  }
}
