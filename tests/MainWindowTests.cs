/*
 * Drives the main window of the running program through the Inkas harness. Each test builds a new
 * harness and may edit its data files first. It then passes Run a callback that clicks controls by
 * name, sends key strings, reads and sets program variables, and checks which form is shown. After
 * Run returns, the harness still exposes the message boxes that were raised and files such as
 * INKASCE.LOG and inkas.cfg. Persistence is checked by reading those files or by running a second
 * time on them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Inkas.Tests
{
	/// The main window's buttons, keys and forms.
	public class MainWindowTests
	{
		[Fact]
		public void Exit_asks_and_on_yes_ends_the_program()
		{
			// The two answers pair with the two Close calls. After the first, the quit flag stays
			// false and inkas.tmp still exists; after the second, the flag is set. Once Run
			// returns, the question was shown twice, inkas.tmp is gone and the log ends with the
			// exit line.
			Inkas p = new Inkas("Zakończyć=No", "Zakończyć=Yes").Run(x =>
			{
				((Form)x.C("form1")).Close();
				Assert.False(x.B.quitFlag);
				Assert.True(File.Exists(x.At("inkas.tmp")));
				((Form)x.C("form1")).Close();
				Assert.True(x.B.quitFlag);
			});
			Assert.Equal(2, p.Boxes.Count(b => b == "Zakończyć program INKAS?"));
			Assert.False(File.Exists(p.At("inkas.tmp")));
			Assert.EndsWith("INKASCE Exit\n", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void Menu_keys_start_the_buttons_in_order_and_esc_ends()
		{
			Inkas p = new Inkas().Run(x =>
			{
				Assert.Equal("1. Inkaso", x.C("bink").Text);
				// Keys 1 and 3 open password guarded forms, so the password is typed again before
				// each; keys 2 and 4 open the book and printer forms without it.
				x.C("thaslo").Text = "4321";
				x.Keys("bink", "1");
				Assert.Equal("frminkas", x.Shown);
				x.Keys("bodcz", "\u001b");
				x.Keys("bink", "2");
				Assert.Equal("frmks", x.Shown);
				x.Keys("tbks1", "\u001b");
				x.C("thaslo").Text = "4321";
				x.Keys("bdruk", "3");
				Assert.Equal("frmraport", x.Shown);
				x.Keys("braportok", "\u001b");
				x.Keys("braport", "4");
				Assert.Equal("frmdrukarka", x.Shown);
				x.Keys("bzapiszdruk", "\u001b");
				Assert.Equal("form1", x.Shown);
				// Esc closes each opened form back to form1, and Esc on form1 itself raises the
				// quit question asserted after Run.
				x.Keys("bks", "\u001b");
				Assert.True(x.B.quitFlag);
			});
			Assert.Contains("Zakończyć program INKAS?", p.Boxes);
			Assert.EndsWith("INKASCE Exit\n", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void Password_guards_inkas_and_report_and_its_box_turns_the_input_panel_on()
		{
			new Inkas().Run(x =>
			{
				// With the default card, the password box and its label are shown at start; the
				// card test below blanks the password to hide them.
				Assert.True(x.C("thaslo").Visible && x.C("lhaslo").Visible);
				x.C("thaslo").Text = "1111";
				x.Click("bink");
				x.Click("braport");
				Assert.Equal("form1", x.Shown);
				// Skip(1) passes over the licence code warning raised at start with the default
				// data (see StartTests). That leaves one wrong password box per refused click,
				// with form1 still shown.
				Assert.Equal(new[] { "Błędne hasło", "Błędne hasło" }, x.Boxes.Skip(1));
				// inputPanel is a private field of b4p, and the protected focus handlers are
				// invoked through reflection, so the panel switching runs without real focus:
				// enabled on focus, disabled again on loss.
				object panel = typeof(Telnorel.b4p).GetField("inputPanel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(x.B);
				typeof(Control).GetMethod("OnGotFocus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(x.C("thaslo"), new object[] { System.EventArgs.Empty });
				Assert.True(((Microsoft.WindowsCE.Forms.InputPanel)panel).Enabled);
				typeof(Control).GetMethod("OnLostFocus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(x.C("thaslo"), new object[] { System.EventArgs.Empty });
				Assert.False(((Microsoft.WindowsCE.Forms.InputPanel)panel).Enabled);
			});
		}

		[Fact]
		public void A_card_without_password_hides_its_box_and_lets_inkas_open()
		{
			Inkas p = new Inkas();
			byte[] card = File.ReadAllBytes(p.At("INKASENT.ODB"));
			// The six bytes at offsets 41 through 46 of the card file are overwritten with spaces
			// before Run. The assertions then show the password box hidden and inkas opening with
			// no password typed.
			for (int i = 41; i < 47; i++) card[i] = (byte)' ';
			File.WriteAllBytes(p.At("INKASENT.ODB"), card);
			p.Run(x =>
			{
				Assert.False(x.C("thaslo").Visible || x.C("lhaslo").Visible);
				x.Click("bink");
				Assert.Equal("frminkas", x.Shown);
			});
		}

		[Fact]
		public void Book_choice_lists_the_books_refuses_an_empty_one_and_is_kept_for_the_next_start()
		{
			Inkas p = new Inkas("nie zawiera żadnej pozycji=OK");
			// ks2002.odb gets only the 252 bytes after the first 252 of ks1001.odb, and ks3003.odb
			// is empty, so the list shows three books and one of them must be refused.
			File.WriteAllBytes(p.At("ks2002.odb"), File.ReadAllBytes(p.At("ks1001.odb")).Skip(252).Take(252).ToArray());
			File.WriteAllBytes(p.At("ks3003.odb"), new byte[0]);
			p.Run(x =>
			{
				x.Click("bks");
				Assert.Equal("frmks", x.Shown);
				Assert.Equal(new[] { "1. 1001", "2. 2002", "3. 3003" }, Enumerable.Range(1, 3).Select(i => x.C("ks" + i).Text));
				Assert.Equal("Wybierz:  1 - 3", x.C("ksopis").Text);
				// Key 3 picks the empty book: the refusal box appears, answered OK through the
				// constructor, and pnrks keeps ks1001.odb.
				x.Keys("tbks1", "3");
				Assert.Equal("ks1001.odb", x.Var("pnrks"));
				// Clicking the second entry selects 2002; key 0 then leaves to form1 and writes
				// 2002 at the start of inkas.cfg.
				x.Click("ks2");
				Assert.Equal("Wybrano:  2002", x.C("kswybor").Text);
				x.Keys("tbks1", "0");
				Assert.Equal("form1", x.Shown);
			});
			Assert.Contains("Książka nie zawiera żadnej pozycji!", p.Boxes);
			Assert.StartsWith("2002", p.Read("inkas.cfg"));
			// A second Run on the same files starts from the saved choice: inkas opens on the
			// single entry of ks2002.odb, shown as 1 of 1.
			p.Run(x =>
			{
				x.C("thaslo").Text = "4321";
				x.Click("bink");
				Assert.Equal("Wiśniewska Anna", x.C("lnazwa").Text.Trim());
				Assert.Equal("  1/  1", x.C("lrec").Text);
			});
		}

		[Fact]
		public void Printer_keys_test_print_and_save()
		{
			Inkas p = new Inkas().Run(x =>
			{
				x.Click("bdruk");
				Assert.Equal("frmdrukarka", x.Shown);
				Assert.Equal("0 0", x.C("num1").Text + " " + x.C("num2").Text);
				((NumericUpDown)x.C("num2")).Value = 4;
				// Key 3 moves focus to the port list, keys 6 and 7 tick the bold and small
				// checkboxes, and key 8 prints a test page to print.txt and COM5.prn.
				x.Keys("bzapiszdruk", "3");
				Assert.True(x.C("cbport").Focused);
				x.Keys("bzapiszdruk", "67");
				Assert.True(((CheckBox)x.C("cbbold")).Checked && ((CheckBox)x.C("cbdrobny")).Checked);
				x.Keys("bzapiszdruk", "8");
				Assert.Contains("Wydruk testowy dla drukarki: Drukarka 10", x.Read("print.txt"));
				Assert.Contains("Polskie znaki: AĄCĆEĘLŁNŃOÓSŚZŹŻ", x.Read("print.txt"));
				Assert.Contains("\u001dkF\u001a04123456789012345678901234", x.Read("print.txt"));
				byte[] port = File.ReadAllBytes(x.At("COM5.prn"));
				// print.txt keeps the Polish letters, while COM5.prn holds them as other single
				// byte values, compared here as chars.
				Assert.Contains("Polskie znaki: A\u008fC\u0095", new string(port.Select(b => (char)b).ToArray()));
				x.Keys("bzapiszdruk", "678");
				byte[] sent = (byte[])x.Var("mybuffer");
				port = File.ReadAllBytes(x.At("COM5.prn"));
				// The last 2048 bytes of COM5.prn must equal the tail of mybuffer after its last
				// full 2048 byte chunk, padded with zeros. For a 5000 byte buffer that is bytes
				// 4096 to 4999 (904 bytes) plus 1144 zeros. A length that is a multiple of 2048
				// compares an empty tail plus 2048 zeros.
				Assert.Equal(sent.Skip(sent.Length / 2048 * 2048).Concat(new byte[2048 - sent.Length % 2048]), port.Skip(port.Length - 2048));
				File.Delete(x.At("COM5.prn"));
				((ComboBox)x.C("cbport")).SelectedIndex = 9;
				((ComboBox)x.C("cbdruk")).SelectedIndex = 3;
				// With port index 9 and printer index 3 chosen, a test print writes no COM5.prn
				// and pdruk becomes 10.
				x.Keys("bzapiszdruk", "8");
				Assert.False(File.Exists(x.At("COM5.prn")));
				Assert.Equal("10", x.Var("pdruk"));
				x.Keys("bzapiszdruk", "9");
				Assert.Equal("form1", x.Shown);
			});
			// Key 9 saved and closed the form. The characters at offsets 4 and 5 of inkas.cfg read
			// 39, the log records the save, and a fresh run shows num2 as 4.
			Assert.Equal("39", p.Read("inkas.cfg").Substring(4, 2));
			Assert.Contains("Zapis ustawien drukarki", p.Read("INKASCE.LOG"));
			p.Run(x => Assert.Equal("4", x.C("num2").Text));
		}

		[Fact]
		public void Printer_type_is_unlocked_by_its_nip_and_auto_mode_sends_lines_as_printed()
		{
			new Inkas().Run(x =>
			{
				// With kodnip set to this NIP, choosing printer index 3 sets pdruk to 4, and the
				// test print begins with a three byte escape sequence.
				x.Set("kodnip", "123-456-32-18");
				((ComboBox)x.C("cbdruk")).SelectedIndex = 3;
				((CheckBox)x.C("cbauto")).Checked = true;
				x.Click("bdruk");
				x.Click("btestdruk");
				Assert.Equal("4", x.Var("pdruk"));
				Assert.StartsWith("\u001b\u0010\u0006", x.Read("print.txt").TrimStart('\ufeff'));
				File.Delete(x.At("COM5.prn"));
				x.Keys("bzapiszdruk", "\u001b");
				// With cbauto ticked, the report goes straight to COM5.prn (deleted just before,
				// so only this output is read), and the question whether to print it never
				// appears.
				x.Click("braport");
				x.Click("braportok");
				string port = new string(File.ReadAllBytes(x.At("COM5.prn")).Select(b => (char)b).ToArray());
				Assert.Contains("Rozliczenie inkasenta", port);
				Assert.DoesNotContain(x.Boxes, b => b.Contains("Wydrukować raport?"));
				((ComboBox)x.C("cbdruk")).SelectedIndex = 6;
				x.Call("zapiszdr");
				Assert.EndsWith("\u001b]Q1\u001b2", (string)x.Var("reset"));
			});
		}

		[Fact]
		public void Settings_form_shows_the_id_and_saves_keys_dates_and_scale()
		{
			Inkas p = new Inkas().Run(x =>
			{
				x.Click("im0");
				Assert.Equal("frminfo", x.Shown);
				// The ID label carries the digits of the NIP named in the start warning.
				Assert.Equal("ID: X1112223344", x.C("lid").Text);
				((CheckBox)x.C("cbvk")).Checked = true;
				((CheckBox)x.C("fdaty")).Checked = true;
				((CheckBox)x.C("cbscreen")).Checked = true;
				((RadioButton)x.C("radiobtns0")).Checked = true;
				// Choosing radiobtns0 moves bink to 20,80 at 200 by 35 at once, and the second run
				// shows the same bounds with the button still checked.
				x.Click("radiobtns0");
				Assert.Equal(new System.Drawing.Rectangle(20, 80, 200, 35), x.C("bink").Bounds);
				((Form)x.C("frminfo")).Close();
				Assert.Equal("form1", x.Shown);
				// Closing frminfo returns to form1 with pdata as yyyy-mm-dd, and after opening
				// inkas, bkey1 and bkey46 are visible.
				Assert.Equal("yyyy-mm-dd", x.Var("pdata"));
				x.C("thaslo").Text = "4321";
				x.Click("bink");
				Assert.True(x.C("bkey1").Visible && x.C("bkey46").Visible);
			});
			string cfg = p.Read("inkas.cfg");
			// Positions 10, 11, 14 and 17 of inkas.cfg hold four of the settings as 1 or 0, read
			// here as 1101.
			Assert.Equal("1101", "" + cfg[10] + cfg[11] + cfg[14] + cfg[17]);
			p.Run(x =>
			{
				Assert.Equal(new System.Drawing.Rectangle(20, 80, 200, 35), x.C("bink").Bounds);
				Assert.True(((RadioButton)x.C("radiobtns0")).Checked);
			});
		}

		[Fact]
		public void Calculator_adds_chains_repeats_and_clears()
		{
			new Inkas().Run(x =>
			{
				x.Click("im9");
				Assert.Equal("calc", x.Shown);
				// bcalc1 and bcalc2 enter 12, bcalc11 with bcalc3 adds 3, and bcalc15 shows 15;
				// pressing bcalc15 again repeats the +3 to give 18.
				foreach (string k in new[] { "1", "2", "11", "3", "15" }) x.Click("bcalc" + k);
				Assert.Equal("15", x.C("wynik").Text);
				x.Click("bcalc15");
				Assert.Equal("18", x.C("wynik").Text);
				// After the bcalc16 clear, 2 through bcalc13 with 3 must give 6 for the chained +4
				// to reach 10, so an operator press completes the pending step. The final bcalc16
				// resets to 0.
				foreach (string k in new[] { "16", "2", "13", "3", "11", "4", "15" }) x.Click("bcalc" + k);
				Assert.Equal("10", x.C("wynik").Text);
				x.Click("bcalc16");
				Assert.Equal("0", x.C("wynik").Text);
			});
		}

		[Fact]
		public void Print_preview_shows_the_lines_of_print_txt()
		{
			new Inkas().Run(x =>
			{
				x.Click("imp");
				Assert.Equal("frmnot", x.Shown);
				// Before this test writes print.txt, the preview list is empty.
				Assert.Empty(((ListBox)x.C("textbox16")).Items);
				((Form)x.C("frmnot")).Close();
				// The third line starts with two NUL characters. The preview drops them, as the
				// ordinal comparison shows, and lists the lines in Courier New.
				File.WriteAllLines(x.At("print.txt"), new[] { "| FAKTURA NR 1", "| Słownie: sto zł", "\0\0| 10002001" });
				x.Click("imp");
				Assert.Equal(new[] { "| FAKTURA NR 1", "| Słownie: sto zł", "| 10002001" }, ((ListBox)x.C("textbox16")).Items.Cast<string>(), System.StringComparer.Ordinal);
				Assert.Equal("Courier New", x.C("textbox16").Font.OriginalFontName);
			});
		}
	}
}
