using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telnorel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Inkas.Tests
{
	/// Starts INKAS as Main does on fresh sample data next to the exe, answers its message boxes
	/// by the rules given ("text=Button", each used once, in order; else Yes or OK) and records their texts, runs the test's
	/// steps inside the program's message loop, then ends it.
	public class Inkas
	{
		public static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		public b4p B;
		public readonly List<string> Boxes = new List<string>();
		public bool AllowErrors;
		readonly List<string> rules;
		readonly HashSet<Form> answered = new HashSet<Form>();

		public Inkas(params string[] rules)
		{
			this.rules = rules.ToList();
			// Cleared first because File.Copy below does not overwrite, so a leftover file of
			// these kinds from an earlier test would make it throw.
			foreach (string f in Directory.GetFiles(Dir))
				if (new[] { ".odb", ".prn", ".cfg", ".log", ".tmp", ".txt", ".dat" }.Contains(Path.GetExtension(f).ToLowerInvariant()))
					File.Delete(f);
			string data = Dir;
			// Walks up from the program's folder to the first one holding stubs/data. If none is
			// found, the walk passes the root and the combine then throws.
			while (!Directory.Exists(Path.Combine(data, "stubs", "data")))
				data = Path.GetDirectoryName(data);
			foreach (string f in Directory.GetFiles(Path.Combine(data, "stubs", "data")))
				File.Copy(f, At(Path.GetFileName(f)));
		}

		public Inkas Run(Action<Inkas> steps = null)
		{
			Exception failure = null;
			// Reset so that a second Run on the same object takes the new program instance, not
			// the one that has ended.
			B = null;
			Thread t = new Thread(() =>
			{
				// one timer answers the boxes, the other runs the steps: a timer does not tick inside its own tick
				System.Windows.Forms.Timer answers = new System.Windows.Forms.Timer { Interval = 50 }, run = new System.Windows.Forms.Timer { Interval = 50 };
				answers.Tick += delegate { Answer(); };
				run.Tick += delegate
				{
					// Waits until the instance is in its thread slot and its main form exists. If
					// the program is already quitting, the steps are never run.
					B = B ?? (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
					if (B == null || B.mainForm == null || B.quitFlag)
						return;
					// Stopped before the steps so that they run only once.
					run.Stop();
					try { if (steps != null) steps(this); }
					catch (Exception e) { failure = e; }
					// Steps that already ended the program, as the exit tests do, are not closed a
					// second time.
					if (!B.quitFlag)
						B.CloseProgram();
				};
				answers.Start();
				run.Start();
				// Main runs the message loop on this thread and returns when the program ends. A
				// step failure is kept over any exception Main throws afterwards.
				try { typeof(b4p).GetMethod("Main", Any).Invoke(null, new object[] { new string[0] }); }
				catch (Exception e) { failure = failure ?? e; }
				answers.Dispose();
				run.Dispose();
			});
			// Windows Forms needs a single-threaded apartment.
			t.SetApartmentState(ApartmentState.STA);
			// Background, so that an aborted or hung program does not keep the test process alive.
			t.IsBackground = true;
			t.Start();
			if (!t.Join(TimeSpan.FromMinutes(2)))
			{
				t.Abort();
				throw new TimeoutException("INKAS did not end; boxes: " + string.Join(" | ", Boxes));
			}
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
			if (!AllowErrors)
				Assert.DoesNotContain(Boxes, b => b.StartsWith("An error occurred"));
			return this;
		}

		void Answer()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				// answered keeps a box that stays open across several ticks from being recorded or
				// clicked twice.
				if (f.GetType().FullName != "System.Windows.Forms.MessageBox+MessageBoxForm" || !f.Visible || !answered.Add(f))
					continue;
				string text = (string)f.GetType().GetField("msgbox_text", Any).GetValue(f);
				Boxes.Add(text);
				List<Button> buttons = f.Controls.OfType<Button>().ToList();
				// The key is the text before the last '=', so every rule must contain '='. The
				// first unused rule in list order wins and is spent.
				string rule = rules.FirstOrDefault(r => text.Contains(r.Substring(0, r.LastIndexOf('='))));
				rules.Remove(rule);
				string answer = rule != null ? rule.Substring(rule.LastIndexOf('=') + 1) : buttons.Any(b => b.Text == "Yes") ? "Yes" : "OK";
				// Throws if the box has no button with the chosen text.
				buttons.First(b => b.Text == answer).PerformClick();
			}
		}

		/// lets the program's loop run until the condition holds
		public void Wait(Func<bool> condition)
		{
			// At most 250 rounds of 20 ms, about 5 s. It then returns without failing, so the
			// caller asserts afterwards.
			for (int i = 0; i < 250 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public string At(string file) { return System.IO.Path.Combine(Dir, file); }

		public string Read(string file) { return File.ReadAllText(At(file), Encoding.UTF8); }

		/// the n-th record of a book, its bytes as characters
		public string Record(int n, string book = "ks1001.odb")
		{
			using (FileStream f = new FileStream(At(book), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				byte[] r = new byte[252];
				// Records are 252 bytes each and n counts from 1, so n = 3 starts at byte 504.
				// Reading past the end leaves zeros.
				f.Position = (n - 1) * 252L;
				f.Read(r, 0, 252);
				return new string(r.Select(x => (char)x).ToArray());
			}
		}

		/// writes text over the n-th record of a book from the given column
		public void Put(int n, int at, string text, string book = "ks1001.odb")
		{
			byte[] b = File.ReadAllBytes(At(book));
			// at counts from 0 within the record, so n = 2, at = 10 writes from byte 262.
			// Non-ASCII characters become '?'.
			Encoding.ASCII.GetBytes(text).CopyTo(b, (n - 1) * 252 + at);
			File.WriteAllBytes(At(book), b);
		}

		/// replaces text in a data file kept in single-byte characters
		public void Replace(string file, string from, string to)
		{
			// Code page 28591 maps each byte to one char and back, so bytes that are not replaced
			// are written back unchanged.
			Encoding latin = Encoding.GetEncoding(28591);
			File.WriteAllText(At(file), File.ReadAllText(At(file), latin).Replace(from, to), latin);
		}

		public object Var(string name) { return typeof(b4p).GetField("var__main_" + name, Any).GetValue(B); }

		public void Set(string name, object value) { typeof(b4p).GetField("var__main_" + name, Any).SetValue(B, value); }

		public object Call(string sub, params object[] args) { return typeof(b4p).GetMethod("__main_" + sub, Any).Invoke(B, args); }

		/// <summary>
		/// Keys in htControls are lower case.
		/// </summary>
		public Control C(string name) { return (Control)B.htControls["__main_" + name.ToLowerInvariant()]; }

		public string Shown { get { return B.shownForm.Name; } }

		/// a click on a control, as the user's tap raises it
		public void Click(string name) { typeof(Control).GetMethod("OnClick", Any).Invoke(C(name), new object[] { EventArgs.Empty }); }

		/// keys typed on a control
		public void Keys(string name, string keys)
		{
			foreach (char k in keys)
				typeof(Control).GetMethod("OnKeyPress", Any).Invoke(C(name), new object[] { new KeyPressEventArgs(k) });
		}
	}
}
