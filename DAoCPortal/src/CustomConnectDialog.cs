/*
 * A form for a custom server's name, description, address and port. Built without a row, Save
 * appends a new row to customlist.xml, creating a four-column table when the set has none. Built
 * with a row, Save only copies the fields into that row and the caller writes the file. A failure
 * while reading or writing shows an error dialog and leaves the form open.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
  public class CustomConnectDialog : Form
  {
    private Label lName;
    private Label lDescription;
    private Label lIP;
    private Label lPort;
    private TextBox cName;
    private TextBox cDescription;
    private TextBox cIP;
    private TextBox cPort;
    private Button cSave;
    private Button cCancel;

    /// <summary>
    /// Null when adding; only the editing constructor sets it, and it decides which branch
    /// cSave_Click takes.
    /// </summary>
    private readonly DataRow m_Row;

    /// <summary>
    /// Adds a new server to customlist.xml.
    /// </summary>
    public CustomConnectDialog()
    {
      InitializeComponent();
      Text = "Add Server";
    }

    /// <summary>
    /// Edits the row in place; the caller writes the file.
    /// </summary>
    public CustomConnectDialog(DataRow row)
      : this()
    {
      m_Row = row;
      Text = "Edit Server";
      cName.Text = row["name"].ToString();
      cDescription.Text = row["description"].ToString();
      cIP.Text = row["ip"].ToString();
      cPort.Text = row["port"].ToString();
    }

    private void cSave_Click(object sender, EventArgs e)
    {
      if (m_Row != null)
      {
        Fill(m_Row);
        Close();
        return;
      }

      try
      {
        // The list is a DataSet whose first table has the columns name, description, ip and port.
        string file = Support.GetFile("customlist.xml");
        DataSet set = new DataSet("customlist");
        if (File.Exists(file))
          set.ReadXml(file);
        // An absent file leaves the set with no tables, so one is built here; otherwise the file's
        // first table is used, whatever its name.
        if (set.Tables.Count == 0)
        {
          DataTable table = set.Tables.Add("server");
          foreach (string column in new[] { "name", "description", "ip", "port" })
            table.Columns.Add(column);
        }

        DataRow row = set.Tables[0].NewRow();
        Fill(row);
        set.Tables[0].Rows.Add(row);
        set.WriteXml(file);
        Close();
      }
      catch (Exception ex)
      {
        ErrorDialog.Show("Could not add server to customlist: ", ex);
      }
    }

    private void Fill(DataRow row)
    {
      row["name"] = cName.Text;
      row["description"] = cDescription.Text;
      row["ip"] = cIP.Text;
      row["port"] = cPort.Text;
    }

    private void InitializeComponent()
    {
      lName = new Label();
      lDescription = new Label();
      lIP = new Label();
      lPort = new Label();
      cName = new TextBox();
      cDescription = new TextBox();
      cIP = new TextBox();
      cPort = new TextBox();
      cSave = new Button();
      cCancel = new Button();
      SuspendLayout();
      // labels
      lName.Location = new Point(8, 11);
      lName.Size = new Size(75, 16);
      lName.Text = "Name:";
      lDescription.Location = new Point(8, 37);
      lDescription.Size = new Size(75, 16);
      lDescription.Text = "Description:";
      lIP.Location = new Point(8, 63);
      lIP.Size = new Size(75, 16);
      lIP.Text = "Address:";
      lPort.Location = new Point(8, 89);
      lPort.Size = new Size(75, 16);
      lPort.Text = "Port:";
      // cName
      cName.Location = new Point(86, 8);
      cName.Name = "cName";
      cName.Size = new Size(190, 20);
      cName.TabIndex = 0;
      // cDescription
      cDescription.Location = new Point(86, 34);
      cDescription.Name = "cDescription";
      cDescription.Size = new Size(190, 20);
      cDescription.TabIndex = 1;
      // cIP
      cIP.Location = new Point(86, 60);
      cIP.Name = "cIP";
      cIP.Size = new Size(190, 20);
      cIP.TabIndex = 2;
      // cPort
      cPort.Location = new Point(86, 86);
      cPort.Name = "cPort";
      cPort.Size = new Size(60, 20);
      cPort.TabIndex = 3;
      // cSave
      cSave.FlatStyle = FlatStyle.Popup;
      cSave.Location = new Point(120, 116);
      cSave.Name = "cSave";
      cSave.Size = new Size(75, 23);
      cSave.TabIndex = 4;
      cSave.Text = "&Save";
      cSave.Click += cSave_Click;
      // cCancel
      cCancel.DialogResult = DialogResult.Cancel;
      cCancel.FlatStyle = FlatStyle.Popup;
      cCancel.Location = new Point(201, 116);
      cCancel.Name = "cCancel";
      cCancel.Size = new Size(75, 23);
      cCancel.TabIndex = 5;
      cCancel.Text = "&Cancel";
      // CustomConnectDialog
      AcceptButton = cSave;
      CancelButton = cCancel;
      ClientSize = new Size(284, 147);
      Controls.AddRange(new Control[] { lName, lDescription, lIP, lPort, cName, cDescription, cIP, cPort, cSave, cCancel });
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "CustomConnectDialog";
      StartPosition = FormStartPosition.CenterParent;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
