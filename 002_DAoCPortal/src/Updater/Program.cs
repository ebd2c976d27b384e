namespace DAoCPortal.Updater
{
	/// <summary>
	/// The update check of Help -> "Check for Updates..." and of the start: it runs the check of
	/// the program's main form.
	/// </summary>
	static class Program
	{
		public static void StartUpdate()
		{
			var form = DAoCPortal.Program.Form;

			if (form != null)
				form.CheckUpdate();
		}
	}
}
