using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace DAoCPortal.Helpers
{
	/// <summary>
	/// The quicklogins of all servers, one table kept in quicklogins.xml.
	/// </summary>
	public static class QuickloginMgr
	{
		private static readonly DataTable m_Table = CreateTable();
		private static DataRowView m_Added;

		private static string File_Quicklogins
		{
			get { return Support.GetFile("quicklogins.xml"); }
		}

		private static DataTable CreateTable()
		{
			DataTable table = new DataTable("quicklogin");
			table.Columns.Add("SID", typeof(string));
			table.Columns.Add("Index", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Account", typeof(string));
			table.Columns.Add("Password", typeof(string));
			table.Columns.Add("Quicklogin", typeof(string));
			table.Columns.Add("Realm", typeof(string));
			// SIDs compare without case: the custom list passes a server's name as typed and lower-cased
			table.CaseSensitive = false;
			return table;
		}

		public static void Load()
		{
			m_Table.Clear();

			if (File.Exists(File_Quicklogins))
				m_Table.ReadXml(File_Quicklogins);
		}

		/// <summary>
		/// The row that is still being added is kept; blank rows are dropped once the changes are
		/// accepted, as that reset makes Mono's grid add and commit another row.
		/// </summary>
		public static void Save()
		{
			if (m_Added != null && m_Added.IsNew)
				m_Added.EndEdit();
			m_Table.AcceptChanges();
			DeleteBlankRows();
			m_Table.WriteXml(File_Quicklogins, XmlWriteMode.WriteSchema);
		}

		/// <summary>
		/// Deletes the rows with neither a description nor an account, such as those Mono's grid commits.
		/// </summary>
		public static void DeleteBlankRows()
		{
			foreach (DataRow row in m_Table.Select("ISNULL(Name, '') = '' AND ISNULL(Account, '') = ''"))
				row.Delete();
		}

		/// <summary>
		/// The quicklogins of one server (all of them for null), sorted by Index.
		/// </summary>
		public static BindingSource GetBindingSource(string sid)
		{
			BindingSource source = new BindingSource(new QuickloginView(sid), null);
			// Set on the binding source, which replaces the filter of the list it binds
			if (sid != null)
				source.Filter = "SID = '" + sid.Replace("'", "''") + "'";
			return source;
		}

		/// <summary>
		/// A view of one server's rows. A row added through it belongs to that server and comes last.
		/// </summary>
		private class QuickloginView : DataView
		{
			private readonly string m_SID;

			public QuickloginView(string sid)
				: base(m_Table)
			{
				m_SID = sid;
				Sort = "Index";
			}

			public override DataRowView AddNew()
			{
				// Mono's grid adds twice when its new row is entered, which commits the first row blank
				if (m_Added != null && m_Added.Row.RowState == DataRowState.Added && m_Added["Name"] is DBNull
					&& m_Added["Account"] is DBNull)
					m_Added.Row.Delete();

				int index = 0;
				foreach (DataRowView view in this)
					index = Math.Max(index, (int)view["Index"] + 1);

				DataRowView row = base.AddNew();
				row["SID"] = m_SID;
				row["Index"] = index;
				m_Added = row;
				return row;
			}
		}
	}
}
