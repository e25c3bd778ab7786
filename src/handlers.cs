/*
 * Event subs of the main form: a digit-keyed menu, an on-screen numpad that edits tbedytuj, a
 * four-function calculator, a print preview filled from a file, and a due-date helper. The
 * calculator keeps its state across clicks in shared string fields (first number, pending
 * operator, repeated operation, last key, cleared flag), and each button press reads and updates
 * them. Each sub reports exceptions from its try block to ShowError with the sub's name and
 * returns an empty string on failure.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Telnorel
{
	public partial class b4p
	{
		/// Klawisze menu: 1 BInk, 2 BKs, 3 BRaport, 4 BDruk, Esc koniec
		private String __main_bink_keypress(String var__main_key)
		{
			// Each test is a separate if rather than else-if, but a key can match only one of
			// them, so one action runs per key.
			try
			{
				if (LCompareEqual(var__main_key, "1"))
				{
					__main_bink_click();
				}
				if (LCompareEqual(var__main_key, "2"))
				{
					__main_bks_click();
				}
				if (LCompareEqual(var__main_key, "3"))
				{
					__main_braport_click();
				}
				if (LCompareEqual(var__main_key, "4"))
				{
					__main_bdruk_click();
				}
				if (LCompareEqual(var__main_key, "\u001B"))
				{
					__main_koniec();
				}
				return "";
			}
			catch (Exception obj)
			{
				ShowError(obj, "_main_bink_keypress");
			}
			return "";
		}

		/// Klawiatura odczytu: b0-b9 cyfra, bp kropka, bm minus, bd kasuje ostatni znak, bk czyści
		private String __main_numpad()
		{
			String b = "";
			try
			{
				// sender holds the clicked control's name: Substring(1) drops one leading
				// underscore and UnfixModuleName cuts up to the next underscore, so "__main_b7"
				// becomes "_main_b7" and then "b7".
				b = Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1));
				if (LCompareEqual(b, "bd"))
				{
					// Asks __main_lefts for Length - 1 characters to drop the last one.
					__main_tbedytuj.Text = __main_lefts(__main_tbedytuj.Text, (__main_tbedytuj.Text.Length - 1).ToString(cul));
				}
				else if (LCompareEqual(b, "bk"))
				{
					__main_tbedytuj.Text = "";
				}
				else if (LCompareEqual(b, "bp"))
				{
					__main_tbedytuj.Text = __main_tbedytuj.Text + ".";
				}
				else if (LCompareEqual(b, "bm"))
				{
					__main_tbedytuj.Text = __main_tbedytuj.Text + "-";
				}
				else
				{
					// For b0 to b9 the character at index 1 of the name is the digit, e.g. "b7"
					// appends "7".
					__main_tbedytuj.Text = __main_tbedytuj.Text + Other.SubString(b, 1, 1);
				}
				// Gives focus back to the edit box, not the button just pressed.
				__main_tbedytuj.Focus();
				return "";
			}
			catch (Exception obj)
			{
				ShowError(obj, "_main_numpad");
			}
			return "";
		}

		/// Kalkulator: klawisz to tekst przycisku (0-9 . + - * / = C)
		private String __main_calcb_click()
		{
			// Applies op to the NumOrZero values of a and b and formats with cul; any other op,
			// including the blank " ", returns b unchanged.
			Func<String, String, String, String> Licz = (a, op, b) =>
				op == "+" ? (NumOrZero(a) + NumOrZero(b)).ToString(cul) :
				op == "-" ? (NumOrZero(a) - NumOrZero(b)).ToString(cul) :
				op == "*" ? (NumOrZero(a) * NumOrZero(b)).ToString(cul) :
				op == "/" ? (NumOrZero(a) / NumOrZero(b)).ToString(cul) : b;
			try
			{
				// The key is the button's own text, so one handler serves every calculator button.
				var__main_klawisz = ((IText)htControls[sender]).Text;
				if ("0123456789.".IndexOf(var__main_klawisz, 0) > -1)
				{
					// A digit right after = starts a new entry: blanking operacja stops the next =
					// from repeating the last operation.
					if (LCompareEqual(var__main_ostznak, "="))
					{
						var__main_operacja = " ";
					}
					// The display is replaced rather than extended after an operator or =
					// (blncleared "true") or while it shows the initial "0".
					if (LCompareEqual(var__main_blncleared, "true") || LCompareEqual(__main_wynik.Text, "0"))
					{
						__main_wynik.Text = "";
						var__main_blncleared = "false";
					}
					__main_wynik.Text = __main_wynik.Text + var__main_klawisz;
				}
				else if (LCompareEqual(var__main_klawisz, "C"))
				{
					__main_wynik.Text = "0";
					var__main_firstnumber = "0";
					var__main_operator = "";
					var__main_operacja = " ";
					var__main_liczba = "";
					var__main_blncleared = "true";
				}
				else if (LCompareEqual(var__main_klawisz, "="))
				{
					// A pending operator moves into operacja and the display is kept as the second
					// operand, so = again repeats it: 2 + 3 = shows 5, another = shows 8.
					if (!LCompareEqual(var__main_operator, ""))
					{
						var__main_operacja = var__main_operator;
						var__main_liczba = __main_wynik.Text;
						var__main_operator = "";
					}
					if (!LCompareEqual(var__main_operacja, " "))
					{
						__main_wynik.Text = Licz(var__main_firstnumber, var__main_operacja, var__main_liczba);
						var__main_firstnumber = __main_wynik.Text;
					}
					var__main_blncleared = "true";
				}
				else
				{
					// Chained operators apply the pending one first: 2 + 3 * shows 5 before * is
					// stored. Two operators in a row only replace the stored operator.
					if (!LCompareEqual(var__main_operator, "") && "+-*/".IndexOf(var__main_ostznak, 0) < 0)
					{
						__main_wynik.Text = Licz(var__main_firstnumber, var__main_operator, __main_wynik.Text);
					}
					var__main_firstnumber = __main_wynik.Text;
					var__main_operator = var__main_klawisz;
					var__main_operacja = " ";
					var__main_blncleared = "true";
				}
				// Kept for the next press: digits check it for =, operators for a preceding
				// operator.
				var__main_ostznak = var__main_klawisz;
				return "";
			}
			catch (Exception obj)
			{
				ShowError(obj, "_main_calcb_click");
			}
			return "";
		}

		/// Podgląd wydruku: linie pliku mraptxt w TextBox16
		private String __main_frmnot_show()
		{
			String f = Path.Combine(b4pdir, var__main_mraptxt);
			try
			{
				// Cleared first, so a missing file leaves an empty list instead of the previous
				// lines.
				__main_textbox16.Items.Clear();
				if (File.Exists(f))
				{
					// bez bajtów NUL: ListBox pokazuje pozycję tylko do pierwszego NUL
					__main_textbox16.Items.AddRange(Array.ConvertAll(File.ReadAllLines(f, Encoding.UTF8), l => l.Replace("\0", "")));
				}
				return "";
			}
			catch (Exception obj)
			{
				ShowError(obj, "_main_frmnot_show");
			}
			return "";
		}

		/// Termin płatności: data przesunięta o dni
		private String __main_sprtp(String var__main_d, double var__main_dni)
		{
			try
			{
				// The day count is passed as text formatted with cul.
				return __main_dateinc(var__main_d, var__main_dni.ToString(cul));
			}
			catch (Exception obj)
			{
				ShowError(obj, "_main_sprtp");
			}
			return "";
		}
	}
}
