using System.Windows.Forms;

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

			// Queued to the form's thread, so that the answer and its message box come back there
			// (under Mono, Invoke while the form loads runs on the calling thread).
			if (form != null)
				form.BeginInvoke(new MethodInvoker(form.CheckUpdate));
		}
	}
}
