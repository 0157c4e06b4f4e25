// Test helper shared by the test projects: plays the user's part around the programs' own forms.
// The forms run on one UI thread with a message loop; message boxes and other modal dialogs the code opens
// are answered as a user would, and their texts are kept for the tests to check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Common
{
	public static class Ui
	{
		public static readonly List<string> Messages = new List<string>();
		public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
		// Any other modal form: return true when handled; the default closes it with Cancel.
		public static Func<Form, bool> OnDialog;

		static Control marshal;
		// Between two steps the UI thread rests, so that it draws nothing while the test thread works: under Mono, garbage
		// collected then, while the UI thread was inside native drawing code, at times corrupted the heap and ended the test host.
		static readonly AutoResetEvent turn = new AutoResetEvent(false);
		static readonly object gate = new object();
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		static void Start()
		{
			lock (gate)
			{
				if (marshal != null) return;
				var ready = new ManualResetEvent(false);
				Exception failure = null;
				var thread = new Thread(() =>
				{
					// (the test host ends no process for a thread's exception: one here goes to the test, which would
					// otherwise wait for ever)
					try
					{
						marshal = new Control();
						marshal.CreateControl();
						var h = marshal.Handle;
						var timer = new System.Windows.Forms.Timer { Interval = 100 };
						timer.Tick += (s, e) => AnswerDialogs();
						timer.Start();
						Application.ThreadException += (s, e) => Messages.Add("exception: " + e.Exception);
					}
					catch (Exception e) { failure = e; marshal = null; ready.Set(); return; }
					ready.Set();
					Application.Run();
				});
				thread.SetApartmentState(ApartmentState.STA);
				thread.IsBackground = true;
				thread.Start();
				ready.WaitOne();
				if (failure != null) throw new Exception("the UI thread did not start", failure);
			}
		}

		static void AnswerDialogs()
		{
			var forms = new List<Form>();
			foreach (Form f in Application.OpenForms) forms.Add(f);
			foreach (var f in forms)
			{
				if (!f.Modal || !f.Visible) continue;
				var text = f.GetType().GetField("msgbox_text", All);
				if (text != null)
				{
					Messages.Add((string)text.GetValue(f));
					var buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", All).GetValue(f);
					var answer = Answers.Count > 0 ? Answers.Dequeue()
						: buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
					f.DialogResult = answer;
				}
				else if (OnDialog == null || !OnDialog(f))
					f.DialogResult = DialogResult.Cancel;
			}
		}

		// Runs the action on the UI thread and waits for it (at most two minutes); its exception is rethrown here.
		public static void Run(Action action)
		{
			Run<object>(() => { action(); return null; });
		}

		public static T Run<T>(Func<T> func)
		{
			Start();
			T result = default(T);
			Exception error = null;
			var done = new ManualResetEvent(false);
			turn.Set();
			marshal.BeginInvoke((MethodInvoker)delegate
			{
				try { result = func(); }
				catch (TargetInvocationException e) { error = e.InnerException; }
				catch (Exception e) { error = e; }
				done.Set();
				turn.WaitOne();
			});
			if (!done.WaitOne(TimeSpan.FromMinutes(2))) throw new TimeoutException("the UI did not answer: " + string.Join(" | ", Messages));
			if (error != null) throw new Exception(error.GetType().Name + ": " + error.Message, error);
			return result;
		}

		// Lets the form handle what is waiting (layout, painting, timers) for about ms milliseconds; call it inside Run.
		public static void Pump(int ms = 50)
		{
			var end = DateTime.Now.AddMilliseconds(ms);
			do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
		}

		// Calls the method a click or menu item runs; with no arguments, a handler gets (target, EventArgs.Empty)
		// or, for mouse events, a left click at (0,0).
		public static object Call(object target, string method, params object[] args)
		{
			var m = Find(target.GetType(), t => t.GetMethod(method, All, null, args.Length > 0 ? Array.ConvertAll(args, a => a.GetType()) : Type.EmptyTypes, null))
				?? Find(target.GetType(), t => Array.Find(t.GetMethods(All), x => x.Name == method && x.GetParameters().Length == (args.Length > 0 ? args.Length : 2)));
			if (m == null) throw new MissingMethodException(target.GetType().Name, method);
			var ps = m.GetParameters();
			if (args.Length == 0 && ps.Length == 2)
				args = new object[] { target, ps[1].ParameterType == typeof(MouseEventArgs) ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)
					: ps[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : Activator.CreateInstance(ps[1].ParameterType, true) };
			try { return m.Invoke(m.IsStatic ? null : target, args); }
			catch (TargetInvocationException e) { throw new Exception(e.InnerException.GetType().Name + ": " + e.InnerException.Message, e.InnerException); }
		}

		public static T Field<T>(object target, string name)
		{
			var f = Find(target.GetType(), t => t.GetField(name, All));
			if (f == null) throw new MissingFieldException(target.GetType().Name, name);
			return (T)f.GetValue(target);
		}

		static T Find<T>(Type type, Func<Type, T> get) where T : class
		{
			for (var t = type; t != null; t = t.BaseType) { var x = get(t); if (x != null) return x; }
			return null;
		}

		// Copies the named files, fresh from the test output folder, to where the program looks for its data.
		public static void InstallData(params string[] fileNames)
		{
			foreach (var name in fileNames)
			{
				// A new file, not one rewritten in place: connections an earlier form left open keep the old one.
				var target = Path.Combine(Application.StartupPath, name);
				foreach (var old in new[] { target, target + "-wal", target + "-shm" }) File.Delete(old);
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), target);
			}
		}
	}
}
