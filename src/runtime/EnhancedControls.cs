/*
 * Connects the program's controls to b4p methods by name through reflection. Join registers each
 * designer control in htControls as "__main_" plus its lowercased name and hooks its click,
 * keypress, focus and, for combo boxes, selection events to Raise; timers get only tick. Raise
 * picks a sub joined at run time or else the name built from control and event, sets b.sender and
 * invokes it. Shown forms form a stack: Show pushes a form and hides the one under it, Hide pops
 * and brings back the next. Each control class exposes propName and forwards AddRunTimeEvent to
 * the CEnhancedObject of the current thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Telnorel.EnhancedControls
{
	/// The Basic4ppc runtime's objects: names of controls, their events and the forms shown one at a time.
	public class CEnhancedObject
	{
		b4p b;
		/// <summary>
		/// Maps each registered object to its property name; Join fills it and MetapelEruim reads
		/// it to name the sender.
		/// </summary>
		public Hashtable htShemotAzamim = new Hashtable();
		/// <summary>
		/// Run-time joins: "name_event" to sub name, compared ignoring case.
		/// </summary>
		Hashtable subs = new Hashtable(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Every instance method of b4p by name, ignoring case; when names repeat, only the last
		/// one stored is kept.
		/// </summary>
		Hashtable methods = new Hashtable(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Forms currently shown, in order; the last one is on top.
		/// </summary>
		ArrayList shown = new ArrayList();

		public CEnhancedObject(b4p b)
		{
			this.b = b;
			foreach (MethodInfo m in typeof(b4p).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				methods[m.Name] = m;
		}

		/// the program running on this thread
		internal static b4p B
		{
			// Reads the thread's data slot named "b4p", so it yields null on a thread that never
			// stored the program there.
			get { return (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p")); }
		}

		internal static CEnhancedObject Current
		{
			get { return B.CEnhancedObject; }
		}

		public object GetControlStringOrRef(string module, string name)
		{
			// FixRuntimeControlName("Button1", "main") gives "_main_button1"; the added underscore
			// makes "__main_button1", the key Join stores.
			return b.htControls["_" + Other.FixRuntimeControlName(name, module)];
		}

		public void AddRunTimeEvent(object control, string name, string eventName, string subName)
		{
			// Keyed exactly as Raise builds its lookup, so a later Raise of this event calls
			// subName instead of the default sub.
			subs[name + "_" + eventName] = subName;
		}

		/// the event of a library object (HardKeys) calls the sub named after the object and its event
		public void MetapelEruim(object sender, EventArgs e)
		{
			// The sender's name comes from htShemotAzamim; each event its type declares is tried
			// and the first one with a matching sub is raised.
			string name = (string)htShemotAzamim[sender];
			foreach (EventInfo ev in sender.GetType().GetEvents())
				if (Raise(name, ev.Name)) return;
		}

		/// calls the sub of a control's event (the one joined at run time, else the one named after the control and the event), with b4p's sender set to the control's name
		public bool Raise(string name, string eventName, params object[] args)
		{
			// No sub runs once quitFlag is set, and false lets callers such as the keypress hook
			// leave the key unhandled.
			if (b.quitFlag || name == null) return false;
			// E.g. "__main_bink" with "keypress" gives "__main_bink_keypress", a sub in handlers.
			string sub = (string)subs[name + "_" + eventName] ?? name + "_" + eventName;
			MethodInfo m = (MethodInfo)methods[sub];
			if (m == null) return false;
			// Set before the call so the sub can find its control in htControls, as __main_numpad
			// does.
			b.sender = name;
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException x)
			{
				// Invoke wraps the sub's exception; the inner one is reported under the sub name
				// minus its first underscore, e.g. "_main_bink_keypress", as the subs name
				// themselves.
				b.ShowError(x.InnerException, sub.Substring(1));
			}
			// true means a sub was found and called, even if it threw.
			return true;
		}

		/// registers a control made by the designer and joins its events to the subs named after it
		public void Join(object o, string name)
		{
			// Lowercased with cul, the same rule propName uses, so both routes reach the same sub.
			string prop = "__main_" + name.ToLower(b4p.cul);
			b.htControls[prop] = o;
			htShemotAzamim[o] = prop;
			// Timers are not Controls: they get only Tick, and their Name holds the full property
			// name, which their propName returns as is.
			if (o is CEnhancedTimer)
			{
				((CEnhancedTimer)o).Name = prop;
				((CEnhancedTimer)o).Tick += delegate { Raise(prop, "tick"); };
				return;
			}
			Control c = (Control)o;
			c.Name = name;
			c.Click += delegate { Raise(prop, "click"); };
			// Handled is true only when a keypress sub exists, so other keys still reach the
			// control; the sub gets the key as a one-character string.
			c.KeyPress += delegate(object s, KeyPressEventArgs e) { e.Handled = Raise(prop, "keypress", e.KeyChar.ToString()); };
			c.GotFocus += delegate { Raise(prop, "gotfocus"); };
			c.LostFocus += delegate { Raise(prop, "lostfocus"); };
			ComboBox cb = c as ComboBox;
			if (cb != null)
				cb.SelectedIndexChanged += delegate { Raise(prop, "selectionchanged", cb.SelectedIndex.ToString(b4p.cul), Convert.ToString(cb.SelectedItem, b4p.cul)); };
		}

		internal void Show(CEnhancedForm f)
		{
			// Read before the push so the previous top can be hidden only after f is shown and
			// activated.
			CEnhancedForm under = Top;
			// Remove then Add moves an already shown form to the top instead of listing it twice.
			shown.Remove(f);
			shown.Add(f);
			b.shownForm = f;
			f.Show();
			f.Activate();
			if (under != null && under != f)
				under.Hide();
			Raise(f.propName, "show");
		}

		internal void Hide(CEnhancedForm f)
		{
			shown.Remove(f);
			// The next form down becomes current and is shown again; shownForm is null when no
			// form is left.
			b.shownForm = Top;
			if (Top != null)
			{
				Top.Show();
				Top.Activate();
			}
			f.Hide();
		}

		CEnhancedForm Top
		{
			get { return shown.Count == 0 ? null : (CEnhancedForm)shown[shown.Count - 1]; }
		}
	}

	public class CEnhancedForm : Form, IEnhancedControl
	{
		/// <summary>
		/// A close sub sets this to keep the form open; AskClose resets it before each close event.
		/// </summary>
		public bool cancelClose;

		public CEnhancedForm()
		{
			StartPosition = FormStartPosition.Manual;
			Location = new Point(0, 0);
			Font = new Font(FontFamily.GenericSansSerif, 11f);
		}

		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}

		/// shows the form over the one shown before
		public void show()
		{
			CEnhancedObject.Current.Show(this);
		}

		/// raises close and, unless its sub sets cancelClose, takes the form away; the main form's close ends the program
		public void close()
		{
			// The main form goes through the real Close, so OnFormClosing asks its close sub and
			// OnFormClosed ends the program.
			if (this == B.mainForm)
				Close();
			else if (AskClose())
				CEnhancedObject.Current.Hide(this);
		}

		b4p B
		{
			get { return CEnhancedObject.B; }
		}

		bool AskClose()
		{
			cancelClose = false;
			CEnhancedObject.Current.Raise(propName, "close");
			return !cancelClose;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// While quitting, no close event is raised and nothing is cancelled.
			if (B.quitFlag)
				return;
			if (this != B.mainForm)
			{
				// Closing another form from its frame is cancelled and turned into close(), which
				// only hides it, so it can be shown again.
				e.Cancel = true;
				close();
			}
			else if (!AskClose())
				e.Cancel = true;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (this == B.mainForm && !B.quitFlag)
				B.CloseProgram();
		}
	}

	public class CEnhancedButton : Button, IEnhancedControl, IText
	{
		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}

		/// Enter and Esc reach the button's keypress, as on the device
		protected override bool IsInputKey(Keys keyData)
		{
			// Otherwise the form treats Enter and Esc as dialog keys and the KeyPress hook set in
			// Join never sees them.
			return keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData);
		}
	}

	public class CEnhancedLabel : Label, IEnhancedControl
	{
		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl
	{
		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedRadioBtn : RadioButton, IEnhancedControl, IChecked
	{
		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedCheckBox : CheckBox, IEnhancedControl
	{
		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedCombo : ComboBox, IEnhancedControl
	{
		public CEnhancedCombo()
		{
			// Only listed items can be picked; the text cannot be typed.
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedNumUpDown : NumericUpDown, IEnhancedControl
	{
		public CEnhancedNumUpDown()
		{
			// Raises NumericUpDown's default maximum of 100 to 255.
			Maximum = 255;
		}

		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl
	{
		public CEnhancedImage()
		{
			SizeMode = PictureBoxSizeMode.StretchImage;
			BorderStyle = BorderStyle.FixedSingle;
		}

		public Bitmap MyBitmap
		{
			// The cast needs Image to be a Bitmap or null.
			get { return (Bitmap)Image; }
			set { Image = value; }
		}

		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	/// a table of one column: the lines of a text
	public class CEnhancedTable : ListBox, IEnhancedControl
	{
		public string propName { get { return "__main_" + Name.ToLower(b4p.cul); } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}

	public class CEnhancedTimer : System.Windows.Forms.Timer, IEnhancedControl
	{
		/// <summary>
		/// Set by Join, since a Timer has no Name of its own.
		/// </summary>
		internal string Name;

		public string propName { get { return Name; } }

		public void AddRunTimeEvent(string eventName, string subName)
		{
			CEnhancedObject.Current.AddRunTimeEvent(this, propName, eventName, subName);
		}
	}
}
