/*
 * A resizable read-only window showing changelog.txt from the Contents folder beside the program;
 * a missing file gives an empty box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
  public class ChangelogDialog : Form
  {
    private TextBox cText;
    private Button cOK;

    public ChangelogDialog()
    {
      InitializeComponent();
      // The changelog ships beside the server list's schema.
      string file = Support.GetFile(Path.Combine("Contents", "changelog.txt"));
      // Converting CRLF to LF first, then every LF to CRLF, gives CRLF-only text from LF, CRLF or
      // mixed files without doubling carriage returns.
      cText.Text = File.Exists(file) ? File.ReadAllText(file).Replace("\r\n", "\n").Replace("\n", "\r\n") : "";
      cText.Select(0, 0);
    }

    private void InitializeComponent()
    {
      cText = new TextBox();
      cOK = new Button();
      SuspendLayout();
      // cText
      cText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      cText.Location = new Point(5, 5);
      cText.Multiline = true;
      cText.Name = "cText";
      cText.ReadOnly = true;
      cText.ScrollBars = ScrollBars.Vertical;
      cText.Size = new Size(434, 317);
      // cOK
      cOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      cOK.DialogResult = DialogResult.OK;
      cOK.FlatStyle = FlatStyle.Popup;
      cOK.Location = new Point(364, 328);
      cOK.Name = "cOK";
      cOK.Size = new Size(75, 23);
      cOK.Text = "OK";
      // ChangelogDialog
      AcceptButton = cOK;
      ClientSize = new Size(444, 360);
      Controls.Add(cText);
      Controls.Add(cOK);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Name = "ChangelogDialog";
      StartPosition = FormStartPosition.CenterParent;
      Text = "Changelog";
      ResumeLayout(false);
    }
  }
}
