using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
  public class QuickloginDialog : Form
  {
    private IContainer components;
    private Button cSave;
    private DataGridView cGrid;
    private Button cDelete;
    private Button cUp;
    private Button cDown;
    private ComboBox cList;

    private string m_SelectedSID = "";

    public QuickloginDialog(DataRow row)
      : this(row["SID"].ToString())
    {
    }

    public QuickloginDialog(string sid)
      : this()
    {
      m_SelectedSID = sid;
      foreach (string entry in cList.Items)
        if (GetSIDFromEntry(entry).ToLower() == sid.ToLower())
        {
          cList.SelectedItem = entry;
          break;
        }
      // An SID with no entries selects nothing, so the list is locked and the grid stays bound to
      // that SID.
      if (string.IsNullOrEmpty(cList.Text))
        cList.Enabled = false;
    }

    public QuickloginDialog()
    {
      InitializeComponent();
      FillList();
      cGrid.RowsDefaultCellStyle.BackColor = Config.ColorSPA;
      cGrid.AlternatingRowsDefaultCellStyle.BackColor = Config.ColorSPB;
    }

    private void FillList()
    {
      cList.Items.Clear();
      var entries = new List<string>();
      var sids = new List<string>();
      var bindingSource = QuickloginMgr.GetBindingSource(null);
      foreach (DataRowView dataRowView in bindingSource)
      {
        string sid = dataRowView["SID"].ToString();
        // The binding source has one row per entry, so repeated SIDs are skipped to list each
        // server once.
        if (!sids.Contains(sid))
        {
          sids.Add(sid);
          entries.Add(string.Format("({0}) {1}", sid, ServerMgr.GetNameBySID(sid)));
        }
      }
      cList.Items.AddRange(entries.ToArray());
    }

    private void SwapSelectedIndex(bool down)
    {
      foreach (DataGridViewRow selectedRow in cGrid.SelectedRows)
      {
        if (!selectedRow.IsNewRow)
        {
          var index = (int) selectedRow.Cells["Index"].Value;
          DataGridViewRow neighbourRow = null;
          foreach (DataGridViewRow row in cGrid.Rows)
          {
            if (!row.IsNewRow)
            {
              var i = (int) row.Cells["Index"].Value;
              // Moving up picks the nearest lower Index and moving down the nearest higher,
              // whatever order the grid rows are in.
              if (!down && i < index && (neighbourRow == null || i > (int) neighbourRow.Cells["Index"].Value) ||
                  down && i > index && (neighbourRow == null || i < (int) neighbourRow.Cells["Index"].Value))
                neighbourRow = row;
            }
          }
          // No neighbour means the row is already first or last, so nothing changes and the grid
          // is not re-sorted.
          if (neighbourRow == null)
            return;
          // Gives the selected row the neighbour's index and the neighbour that value ±1. With
          // consecutive indexes this is a swap: moving 5 up past 4 gives 4 and 5. The values go to the
          // bound rows, as the first one may re-sort the list and replace the grid's rows.
          var neighbour = (DataRowView) neighbourRow.DataBoundItem;
          neighbour["Index"] = (int) (((DataRowView) selectedRow.DataBoundItem)["Index"] = neighbour["Index"]) + (down ? -1 : 1);
        }
      }
      // Re-sorts in the current direction so the rows appear in their new Index order, the row
      // being added committed first. Mono's grid names no sorted column for a sorted source, whose
      // order is by Index.
      ((BindingSource) cGrid.DataSource).EndEdit();
      cGrid.Sort(cGrid.SortedColumn ?? cGrid.Columns["Index"],
        cGrid.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
      cGrid.ClearSelection();
    }

    private static string GetSIDFromEntry(string str)
    {
      // Substring takes a start and a length, so the length works out only because FillList puts
      // '(' at index 0: "(12) Name" gives start 1 and length 3 - 1 = 2, so "12".
      return str.Substring(str.IndexOf('(') + 1, str.IndexOf(')') - 1);
    }

    private void cSave_Click(object sender, EventArgs e)
    {
      QuickloginMgr.Save();
      Close();
    }

    private void QuickloginDialog_Load(object sender, EventArgs e)
    {
      // Columns exist only after binding, so hiding and renaming them has to follow this
      // assignment.
      cGrid.DataSource = QuickloginMgr.GetBindingSource(m_SelectedSID);
      cGrid.Columns["SID"].Visible = false;
      cGrid.Columns["Index"].Visible = false;
      cGrid.Columns["Quicklogin"].HeaderText = "Char Name (opt.)";
      cGrid.Columns["Realm"].HeaderText = "Realm (opt.)";
      cGrid.Columns["Name"].HeaderText = "Description";
    }

    private void cGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      // Keeps the grid from throwing and cancels the edit, leaving the cell in edit mode.
      e.ThrowException = false;
      e.Cancel = true;
      ErrorDialog.Show("The value entered is invalid: ", e.Exception.Message);
    }

    private void cGrid_SelectionChanged(object sender, EventArgs e)
    {
      // The placeholder new row cannot be moved or deleted, so the buttons stay off for it.
      cDelete.Enabled = cUp.Enabled = cDown.Enabled = cGrid.SelectedRows.Count > 0 && !cGrid.SelectedRows[0].IsNewRow;
    }

    private void cGrid_MouseDown(object sender, MouseEventArgs e)
    {
      DataGridView.HitTestInfo hit = cGrid.HitTest(e.X, e.Y);
      if (Tools.IsLinux() && hit.RowIndex >= 0 && hit.RowIndex != cGrid.NewRowIndex && cGrid.CurrentRow != null
          && (cGrid.CurrentRow.DataBoundItem == null || ((DataRowView) cGrid.CurrentRow.DataBoundItem).IsNew))
      {
        // Leaving a new line that a key entered, Mono's grid commits a blank row and leaves a line of its own
        cGrid.CurrentCell = cGrid.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
        QuickloginMgr.DeleteBlankRows();
        foreach (DataGridViewRow row in cGrid.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow && x.DataBoundItem == null).ToArray())
          cGrid.Rows.Remove(row);
        // the grid takes the click from no current cell, as a click on the current cell begins its edit
        cGrid.CurrentCell = null;
      }
      if (Tools.IsLinux() && hit.RowIndex == cGrid.NewRowIndex)
        AddRow(hit.ColumnIndex);
    }

    private void cGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      // An edit that a key begins on a line that Mono's grid added no row for could not be kept, so it
      // begins on the row added here, and the key goes on to that edit
      if (Tools.IsLinux() && cGrid.Rows[e.RowIndex].DataBoundItem == null)
      {
        e.Cancel = true;
        AddRow(e.ColumnIndex);
        cGrid.BeginEdit(true);
      }
    }

    private void AddRow(int columnIndex)
    {
      // Mono's grid adds a row for its new line only once: the row it adds is not its new line, so it
      // never ends that add, and a row it adds no more is added here. It keeps a new line below the row
      // that is added only when the last row was current. The added row is committed at once, as each
      // commit gives Mono's grid a line more, and the lines are laid anew.
      var source = (BindingSource) cGrid.DataSource;
      source.MoveLast();
      cGrid.CurrentCell = cGrid.Rows[cGrid.NewRowIndex].Cells[columnIndex];
      if (cGrid.CurrentCell.RowIndex == cGrid.NewRowIndex)
        source.AddNew();
      source.MoveLast();
      source.EndEdit();
      source.ResetBindings(false);
    }

    private void cDelete_Click(object sender, EventArgs e)
    {
      // The row is deleted from the bound list: Mono's grid does not remove a bound row.
      foreach (DataGridViewRow selectedRow in cGrid.SelectedRows)
      {
        if (!selectedRow.IsNewRow)
          ((DataRowView) selectedRow.DataBoundItem).Delete();
      }
    }

    private void cUp_Click(object sender, EventArgs e)
    {
      SwapSelectedIndex(false);
    }

    private void cDown_Click(object sender, EventArgs e)
    {
      SwapSelectedIndex(true);
    }

    private void cList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cList.SelectedItem == null || string.IsNullOrEmpty(cList.Text))
        return;
      // Once shown, binding again makes new columns, which Load hides and names; until then Load
      // binds the SID that the dialog was opened for
      if (IsHandleCreated)
      {
        m_SelectedSID = GetSIDFromEntry(cList.Text);
        QuickloginDialog_Load(sender, e);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var alternatingStyle = new DataGridViewCellStyle();
      var rowsStyle = new DataGridViewCellStyle();
      var resources = new ComponentResourceManager(typeof(QuickloginDialog));
      cSave = new Button();
      cGrid = new DataGridView();
      cDown = new Button();
      cUp = new Button();
      cDelete = new Button();
      cList = new ComboBox();
      ((ISupportInitialize) cGrid).BeginInit();
      SuspendLayout();
      // cSave
      cSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      cSave.FlatStyle = FlatStyle.Popup;
      cSave.Location = new Point(357, 328);
      cSave.Name = "cSave";
      cSave.Size = new Size(75, 23);
      cSave.TabIndex = 1;
      cSave.Text = "&Save";
      cSave.UseVisualStyleBackColor = true;
      cSave.Click += cSave_Click;
      // cGrid
      alternatingStyle.BackColor = Color.White;
      cGrid.AlternatingRowsDefaultCellStyle = alternatingStyle;
      cGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      cGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      cGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
      cGrid.BackgroundColor = Color.Gray;
      cGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      cGrid.Location = new Point(5, 33);
      cGrid.Name = "cGrid";
      cGrid.RowHeadersVisible = false;
      cGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
      rowsStyle.BackColor = Color.White;
      cGrid.RowsDefaultCellStyle = rowsStyle;
      cGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Firebrick;
      cGrid.RowTemplate.Height = 20;
      cGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      cGrid.Size = new Size(434, 289);
      cGrid.TabIndex = 4;
      cGrid.DataError += cGrid_DataError;
      cGrid.SelectionChanged += cGrid_SelectionChanged;
      cGrid.MouseDown += cGrid_MouseDown;
      cGrid.CellBeginEdit += cGrid_CellBeginEdit;
      // cDown
      cDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      cDown.Enabled = false;
      cDown.FlatStyle = FlatStyle.Popup;
      cDown.Location = new Point(36, 328);
      cDown.Name = "cDown";
      cDown.Size = new Size(25, 23);
      cDown.TabIndex = 7;
      cDown.UseVisualStyleBackColor = true;
      cDown.Click += cDown_Click;
      // cUp
      cUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      cUp.Enabled = false;
      cUp.FlatStyle = FlatStyle.Popup;
      cUp.Image = (Image) resources.GetObject("cUp.Image");
      cUp.Location = new Point(5, 328);
      cUp.Name = "cUp";
      cUp.Size = new Size(25, 23);
      cUp.TabIndex = 6;
      cUp.UseVisualStyleBackColor = true;
      cUp.Click += cUp_Click;
      // cDelete
      cDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      cDelete.Enabled = false;
      cDelete.FlatStyle = FlatStyle.Popup;
      cDelete.Image = Properties.Resources.DeleteHS;
      cDelete.Location = new Point(67, 328);
      cDelete.Name = "cDelete";
      cDelete.Size = new Size(25, 23);
      cDelete.TabIndex = 5;
      cDelete.UseVisualStyleBackColor = true;
      cDelete.Click += cDelete_Click;
      // cList
      cList.DropDownStyle = ComboBoxStyle.DropDownList;
      cList.FormattingEnabled = true;
      cList.Location = new Point(5, 6);
      cList.Name = "cList";
      cList.Size = new Size(434, 21);
      cList.TabIndex = 8;
      cList.SelectedIndexChanged += cList_SelectedIndexChanged;
      // QuickloginDialog
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(444, 360);
      Controls.Add(cList);
      Controls.Add(cDown);
      Controls.Add(cUp);
      Controls.Add(cDelete);
      Controls.Add(cGrid);
      Controls.Add(cSave);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Icon = (Icon) resources.GetObject("$this.Icon");
      Name = "QuickloginDialog";
      Text = "Quicklogins";
      Load += QuickloginDialog_Load;
      ((ISupportInitialize) cGrid).EndInit();
      ResumeLayout(false);
    }
  }
}
