using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Helpers for driving the program's forms in a test under Xvfb.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// Runs an action that opens modal windows (message boxes, dialogs). Each window that opens
		/// is handed to the handler, then closed if it is still open, so a test never hangs. Returns
		/// the titles of the windows.
		/// </summary>
		public static List<string> WithModals(Action action, Action<Form> handler = null)
		{
			var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			var titles = new List<string>();
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (before.Contains(form) || !form.Visible)
						continue;
					before.Add(form);
					titles.Add(form.Text);
					if (handler != null)
						handler(form);
					if (form.Visible)
						form.Close();
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return titles;
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Invoke(target, args);
		}

		public static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		/// <summary>
		/// Pumps the window messages until the condition holds; fails after ten seconds.
		/// </summary>
		public static void WaitFor(Func<bool> condition, string what)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out waiting for " + what);
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Gives a shown form the X input focus, as a window manager does, so that SendKeys types into it.
		/// </summary>
		public static void Activate(Form form)
		{
			Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
			MethodInfo focus = x11.GetMethod("XSetInputFocus", BindingFlags.Static | BindingFlags.NonPublic);
			focus.Invoke(null, new[] { x11.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null),
				form.Handle, Enum.ToObject(focus.GetParameters()[2].ParameterType, 0), IntPtr.Zero });
			WaitFor(() => Form.ActiveForm == form, "the active form");
		}

		/// <summary>
		/// Shows the form modally and runs the steps from its message loop, which hands the keys
		/// through the form's key processing (Application.DoEvents does not). A step that returns
		/// false runs again; fails after ten seconds.
		/// </summary>
		public static void RunSteps(Form form, IEnumerable<Func<bool>> steps)
		{
			var queue = new Queue<Func<bool>>(steps);
			Exception error = null;
			DateTime end = DateTime.Now.AddSeconds(10);
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				timer.Stop();
				try
				{
					Assert.True(DateTime.Now < end, "timed out, " + queue.Count + " steps left");
					if (queue.Peek()())
						queue.Dequeue();
				}
				catch (Exception e)
				{
					error = e;
				}
				if (error == null && queue.Count > 0)
					timer.Start();
				else
					form.Close();
			};
			timer.Start();
			form.ShowDialog();
			timer.Dispose();
			if (error != null)
				throw error;
		}

		/// <summary>
		/// Writes a connect.exe (or another name) into a new folder on PATH that records its
		/// arguments, one per line, to a log file beside it. Returns the log's path.
		/// </summary>
		public static string RecordingProgram(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "portal-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, name);
			File.WriteAllText(file, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/args.tmp\"\nmv \"$(dirname \"$0\")/args.tmp\" \"$(dirname \"$0\")/args.log\"\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
			Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
			return Path.Combine(dir, "args.log");
		}

		public static string[] RecordedArgs(string log)
		{
			WaitFor(() => File.Exists(log), "the recorded arguments");
			return File.ReadAllLines(log);
		}
	}
}
