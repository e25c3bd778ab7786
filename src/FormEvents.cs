/*
 * Handles the reader program's form events and turns a confirmed meter reading into an invoice.
 * The reading form's OK handler validates the entered value, works out consumption (including when
 * the counter rolls over) and calls `__main_inkas2`. `__main_inkas2` settles sub-meter and
 * correction cases, computes the amount due and either prints an invoice or stops on the record's
 * kind. `var__main_nrform` holds which form is active, as a code from "1" to "6" set by each show
 * handler. `__main_ustawfocus` and `__main_infox` read that code to pick a control to focus, a
 * form to show or a caption to set. `__main_taknie` is the shared yes/no prompt: it returns "0"
 * for No, "1" otherwise, and "" if the dialog throws.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Telnorel;


namespace Telnorel
{
public partial class b4p
{
	/// <summary>
	/// Finishes a reading: settles sub-meters and negative consumption, computes
	/// `var__main_fkinkas`, then prints an invoice or returns early. Every exit returns "".
	/// `__main_fkupdate` is called after each group of field changes, so the saved record matches
	/// the variables before the next decision.
	/// </summary>
	private String __main_inkas2()
    {
        String a = "";
        String b = "";
        String c = "";
        String d = "";
        String e = "";
        String g = "";
        String i = "";
        String m = "";
		try
		{
			__main_fkupdate();
			__main_frminkas.Refresh();
			// For a `var__main_fkpodl` starting with "G", the correction is `__main_liczuz("0")`
			// times `var__main_fkwiw`, and the amount is recomputed from consumption minus that
			// correction.
			if (__main_lefts(var__main_fkpodl, "1") == "G")
			{
				var__main_m8 = __main_liczuz("0");
				var__main_fkkorekta = __main_fix(__main_round0((NumOrZero(var__main_m8) * NumOrZero(var__main_fkwiw)).ToString(cul), "1"), var__main_zaokr, "7");
				var__main_fkkwota = __main_fix(__main_oblicz((NumOrZero(var__main_fkzuzycie) - NumOrZero(var__main_fkkorekta)).ToString(cul), "0"), "2", "9");
				__main_fkupdate();
				// A positive `var__main_m9` leads to a warning that sub-meters were not read.
				// Setting `var__main_czyrach` to "0" lets the record be saved but skips printing
				// further down.
				if (NumOrZero(var__main_m9) > 0.0)
				{
					a = "Nie odczytano podlicznikow !" + '\r';
					if (__main_lefts(var__main_fkind, "1")[0] != 'N' && __main_taknie(a + "Wystawić FV?") == "1")
					{
						// The invoice is refused when the correction equals or exceeds
						// consumption. Otherwise `__main_liczuz("1")` runs before the invoice goes
						// ahead.
						if (NumOrZero(var__main_fkzuzycie) <= NumOrZero(var__main_fkkorekta))
						{
							__main_info("Nie moge wystawić FV. Zużycie < 0");
							var__main_czyrach = "0";
						}
						else
						{
							__main_infox(" Blokowanie podliczników");
							__main_liczuz("1");
						}
					}
					else
					{
						var__main_czyrach = "0";
					}
				}
			}
			// Consumption below the correction leaves a deficit. If `var__main_m6` is smaller than
			// the deficit, a No stops here. Otherwise a No clips the correction instead. Example:
			// consumption 10, correction 14, `var__main_m6` 5: the deficit is 4, so a No stores 4
			// in `var__main_m7` and sets the correction to 10.
			if (NumOrZero(var__main_fkzuzycie) < NumOrZero(var__main_fkkorekta))
			{
				a = " Zużycie na WG<0." + '\r';
				if (NumOrZero(var__main_m6) < NumOrZero(var__main_fkkorekta) - NumOrZero(var__main_fkzuzycie))
				{
					if (__main_taknie(a + "Podwyższyć stan WG?") == "0")
					{
						return "";
					}
					__main_podwg();
				}
				else if (__main_taknie(a + "Podwyższyć stan WG?") == "1")
				{
					__main_podwg();
				}
				else
				{
					var__main_m7 = (NumOrZero(var__main_fkkorekta) - NumOrZero(var__main_fkzuzycie)).ToString(cul);
					var__main_fkkorekta = __main_fix(var__main_fkzuzycie, var__main_zaokr, "7");
					__main_liczuz("4");
				}
			}
			__main_fkupdate();
			if (LCompareEqual(var__main_wystfv, "0"))
			{
				return "";
			}
			// Zero consumption only proceeds if the user confirms.
			if (CompareEqual((NumOrZero(var__main_fkzuzycie) + 0.0).ToString(cul), (NumOrZero(var__main_fkkorekta) + 0.0).ToString(cul)) && __main_taknie("Zużycie=0. Wystawić FV?") == "0")
			{
				return "";
			}
			var__main_fkkwota = __main_fix(__main_oblicz((NumOrZero(var__main_fkzuzycie) - NumOrZero(var__main_fkkorekta)).ToString(cul), "0"), "2", "9");
			// The code treats a "*" anywhere past the first character of the formatted amount as
			// an amount over one million. It then resets the status to "0", saves and stops.
			if (var__main_fkkwota.IndexOf("*", 0) > 0)
			{
				__main_info("Kwota faktury jest wieksza od 1 mln !!!");
				var__main_fkstatus = "0";
				__main_fkupdate();
				return "";
			}
			__main_fkupdate();
			var__main_kw1 = var__main_fkkwota;
			b = var__main_fkdlug;
			c = var__main_fkods;
			// The debt is added only when it is zero or negative, and the record kind is not "Z".
			// Example: amount 50, debt -10 gives 40 to collect. A positive debt is left out here
			// and shown separately in the print prompt.
			if (NumOrZero(b) > 0.0 || __main_lefts(var__main_fkind, "1").ToUpper(cul) == "Z")
			{
				d = var__main_kw1;
			}
			else
			{
				d = (NumOrZero(var__main_kw1) + NumOrZero(b)).ToString(cul);
			}
			var__main_fkinkas = __main_fix(d, "2", "9");
			var__main_fkstatus = "1";
			__main_fkupdate();
			// Kind "N" only shows the amount to pay. No invoice is printed on this device.
			if (__main_lefts(var__main_fkind, "1") == "N")
			{
				__main_info(string.Concat(
					new String[] {
						"FV wystawi AlmeVik",
						'\r'.ToString(),
						"Kwota do zapłaty:",
						var__main_fkinkas,
						" zł"}));
				return "";
			}
			// Kind "Z" first scans records 1 to `var__main_fkcount` for one whose
			// `var__main_fknrew` starts with the same five characters and whose status is "0". It
			// sets `m` to the count to end the loop early.
			if (__main_lefts(var__main_fkind, "1").ToUpper(cul) == "Z")
			{
				MessageBox.Show(string.Concat(
					new String[] {
						"Można wystawić FZV",
						var__main_cr,
						"Kwota pozycji:",
						var__main_fkkwota,
						" zł"}),
					"      Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				e = __main_lefts(var__main_fknrew, "5");
				g = var__main_fkpos;
				i = "0";
				m = "0";
				while (NumOrZero(m) < NumOrZero(var__main_fkcount))
				{
					m = (NumOrZero(m) + 1.0).ToString(cul);
					var__main_fkpos = m;
					__main_fkmove2("0");
					__main_infox(m);
					if (var__main_fknrew.IndexOf(e, 0) == 0 && LCompareEqual(var__main_fkstatus, "0"))
					{
						i = "1";
						m = var__main_fkcount;
					}
				}
				// When such a record is found, `var__main_fkpos` is left at its position and the
				// form returns focus to the reading button without issuing anything.
				if (LCompareEqual(i, "1"))
				{
					__main_fkmove0();
					__main_ustawekran();
					__main_bodcz.Focus();
					return "";
				}
				var__main_fkpos = g;
				__main_fkmove0();
				// After confirmation, the second scan stops at the first record with the same
				// prefix whose status starts above "0" (character code 48). Then `var__main_m0` is
				// set and `__main_zb` is called.
				if (__main_taknie("Wystawić FV?") == "1")
				{
					__main_testdat();
					var__main_fkpos = g;
					__main_fkmove0();
					m = "0";
					while (NumOrZero(m) < NumOrZero(var__main_fkcount))
					{
						m = (NumOrZero(m) + 1.0).ToString(cul);
						var__main_fkpos = m;
						__main_fkmove2("0");
						if (var__main_fknrew.IndexOf(e, 0) == 0 && var__main_fkstatus[0] > 48)
						{
							m = var__main_fkcount;
						}
					}
					__main_fkmove0();
					var__main_m0 = "1";
					__main_zb();
				}
				return "";
			}
			// A "0" in `var__main_czyrach`, set by the sub-meter checks above, ends processing
			// before any print prompt.
			if (LCompareEqual(var__main_czyrach, "0"))
			{
				return "";
			}
			a = "Do zapłaty:" + var__main_fkinkas + '\r';
			if (NumOrZero(b) + NumOrZero(c) > 0.0)
			{
				a = a + "Dług+odsetki" + __main_fix((NumOrZero(b) + NumOrZero(c)).ToString(cul), "2", "8") + '\r';
				a = a + "Kwota razem:" + __main_fix((NumOrZero(b) + NumOrZero(c) + NumOrZero(var__main_fkinkas)).ToString(cul), "2", "8") + '\r';
			}
			if (__main_taknie(a + "Chcesz drukować FV na kwotę " + var__main_fkinkas + " zł?") == "1")
			{
				var__main_s = "3";
				// Status becomes "3", unless `var__main_czypobrac` is "1" and the kind is not "B".
				// In that case the status is whatever `__main_pobrac` returns for the amount, debt
				// and interest.
				if (LCompareEqual(var__main_czypobrac, "1"))
				{
					if (__main_lefts(var__main_fkind, "1")[0] != 'B')
					{
						var__main_s = __main_pobrac(var__main_fkinkas, b, c);
					}
				}
				var__main_fkstatus = var__main_s;
				var__main_s = "";
				// When the first character of `var__main_zaklad` has a code above 64, the invoice
				// number comes from a counter file. The file's first seven characters are read,
				// and its first five, plus one, are written back at offset 0. The number used is
				// the value before incrementing: its five digits plus the last character read.
				// That value is appended to the first two characters of `var__main_fkind`.
				if (var__main_zaklad[0] > 64)
				{
					htStreams.Add("_main_ccc", new CStreamRandom(Path.Combine(b4pdir, var__main_kat + "nrrach.odb"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
					var__main_s = this.Other.GetString((FileStream)htStreams["_main_ccc"], 0L, 7);
					this.Other.Put((FileStream)htStreams["_main_ccc"], 0L, __main_fix((double.Parse(__main_lefts(var__main_s, "5"), cul) + 1.0).ToString(cul), "0", "5"));
					// The counter file is closed and removed from `htStreams` at once. The catch
					// block closes it too, so a failure cannot leave the "_main_ccc" key
					// registered for the next `Add`.
					if (htStreams.Contains("_main_ccc")) { ((IStream) (htStreams["_main_ccc"])).Close();htStreams.Remove("_main_ccc"); GC.Collect();}
					var__main_s = __main_lefts(var__main_s, "5") + __main_rights(var__main_s, "1");
					var__main_fkind = __main_lefts(var__main_fkind, "2") + var__main_s;
				}
				__main_godz();
				__main_fkupdate();
				__main_rachzb(var__main_fknrew);
			}
			else
			{
				__main_fkmove("0");
				__main_ustawekran();
			}
		}
		catch (Exception obj)
		{
			if (htStreams.Contains("_main_ccc")) { ((IStream) (htStreams["_main_ccc"])).Close();htStreams.Remove("_main_ccc"); GC.Collect();}
			ShowError(obj, "_main_inkas2");
		}
		return "";
	}
	/// <summary>
	/// Cancels reading entry. It restores reading mode ("1" in `var__main_odckor`), closes the
	/// form, sets the active-form code back to "2" and refreshes the record list.
	/// </summary>
	private String __main_odczesc_click()
    {
		try
		{
			var__main_odckor = "1";
			var__main_inkasin = "1";
			__main_frmodcz.close();
			var__main_nrform = "2";
			__main_ustawfocus();
			__main_zapiszlog("Wpr odczytu - rezygnacja");
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_odczesc_click");
		}
		return "";
	}
	/// <summary>
	/// Validates the typed reading and, in reading mode, computes consumption and hands over to
	/// `__main_inkas2`. In correction mode it only saves the value as `var__main_fkkorekta`.
	/// </summary>
	private String __main_odczok_click()
    {
		String a = "";
		String b = "";
		try
		{
			// A trailing decimal point is dropped before rounding, so an entry such as "123." is
			// treated as "123".
			if (__main_rights(__main_tbedytuj.Text, "1") == ".")
			{
				__main_tbedytuj.Text = __main_lefts(__main_tbedytuj.Text, (__main_tbedytuj.Text.Length - 1.0).ToString(cul));
			}
			__main_tbedytuj.Text = __main_round0(__main_tbedytuj.Text, "1");
			a = __main_tbedytuj.Text;
			if (this.Other.IsNumber(a) == "false")
			{
				__main_ustawfocus();
				return "";
			}
			__main_zapiszlog("Wpr odczytu - OK " + a);
			if (LCompareEqual(var__main_odckor, "0"))
			{
				if (__main_taknie("Zapisać korektę " + a) == "0")
				{
					return "";
				}
				var__main_fkkorekta = __main_fix(a, "1", "7");
				__main_fkupdate();
				var__main_odckor = "1";
				__main_frmodcz.close();
				var__main_nrform = "2";
				return "";
			}
			if (__main_taknie("Prawidłowy odczyt  " + a) == "0")
			{
				__main_wprodczyt();
				return "";
			}
			// For groups with "W" at `SubString(var__main_fkgrupa, 3, 1)`, doubled metered usage
			// is compared with the average scaled by elapsed days over 30.5. Example: average 3,
			// 61 days gives 6. A lower usage asks before saving.
			if (NumOrZero(var__main_fkstan1) <= NumOrZero(a) && this.Other.SubString(var__main_fkgrupa, 3, 1) == "W")
			{
				var__main_m9 = __main_round0((NumOrZero(var__main_fkwiw) * (NumOrZero(a) - NumOrZero(var__main_fkstan1)) * 2.0).ToString(cul), "1");
				var__main_m8 = (NumOrZero(var__main_fksrednia) * double.Parse(__main_datediff(var__main_datas, var__main_fkdata1), cul) / 30.5).ToString(cul);
				if (NumOrZero(var__main_m9) < NumOrZero(var__main_m8) && __main_taknie("Niskie zużycie. Zapisać odczyt?") == "0")
				{
					__main_wprodczyt();
					return "";
				}
			}
			// A reading below the previous one is taken as a counter rollover, and consumption
			// becomes `var__main_fkwiw` × 10^digit − previous + new. The digit is taken from
			// `var__main_fkind`, and `var__main_fkwiw` multiplies only the power. Example: factor
			// 1, digit 5, previous 99990, new 15 gives 25.
			if (NumOrZero(var__main_fkstan1) > NumOrZero(a))
			{
				if (__main_taknie("Przekrecenie wodomierza " + a) == "0")
				{
					return "";
				}
				var__main_fkzuzycie = __main_fix(__main_round0((NumOrZero(var__main_fkwiw) * System.Math.Pow(10.0, double.Parse(this.Other.SubString(var__main_fkind, 1, 1), cul)) - NumOrZero(var__main_fkstan1) + NumOrZero(a)).ToString(cul), "1"), var__main_zaokr, "8");
			}
			else
			{
				var__main_fkzuzycie = __main_fix(__main_round0((NumOrZero(var__main_fkwiw) * (NumOrZero(a) - NumOrZero(var__main_fkstan1))).ToString(cul), "1"), var__main_zaokr, "8");
			}
			__main_frmodcz.close();
			var__main_nrform = "2";
			var__main_fkstatus = "1";
			var__main_fkdata2 = var__main_datas;
			var__main_fkstan2 = __main_fix(a, var__main_zaokr, "8");
			__main_godz();
			b = var__main_fkkorekta;
			// A correction containing "-" anywhere is parsed with the sign turned into a space and
			// then negated. So a trailing form like "2.5-" becomes -2.5.
			if (b.IndexOf("-", 0) > -1)
			{
				b = (double.Parse(b.Replace("-", " "), cul) * -1.0).ToString(cul);
			}
			var__main_fkkwota = __main_fix(__main_oblicz((NumOrZero(var__main_fkzuzycie) - NumOrZero(b)).ToString(cul), "0"), "2", "9");
			__main_fkupdate();
			__main_inkas2();
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_odczok_click");
		}
		return "";
	}
	/// <summary>
	/// Starts reading entry for the current record. It sets `var__main_inkasin` to "0" and clears
	/// the search text and `var__main_m7` before `__main_inkas1` runs.
	/// </summary>
	private String __main_bodcz_click()
    {
		try
		{
			var__main_inkasin = "0";
			__main_zapiszlog("Wpr odczytu " + var__main_fknrew);
			var__main_fkszukaj = "";
			var__main_m7 = "0";
			__main_inkas1();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_bodcz_click");
		}
		return "";
	}
	/// <summary>
	/// Answering No sets `cancelClose` so the main form stays open. Otherwise "inkas.tmp" in the
	/// working folder is deleted and the exit is logged.
	/// </summary>
	private String __main_form1_close()
    {
		try
		{
			if (__main_taknie("Zakończyć program INKAS?") == "0")
			{
				__main_form1.cancelClose = true;
			}
			else
			{
				File.Delete(Path.Combine(b4pdir, var__main_kat + "inkas.tmp"));
				__main_zapiszlog("INKASCE Exit");
			}
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_form1_close");
		}
		return "";
	}
	/// <summary>
	/// Keys A–C select the report radio buttons, and D toggles the name-and-address box. Digits
	/// build up to two characters in `__main_tbdata1`. Backspace (8) and Delete (127) remove the
	/// last character, and Escape (27) closes the form.
	/// </summary>
	private String __main_braportok_keypress(String var__main_key)
	{
		String s;
		try
		{
			if (var__main_key.ToUpper(cul) == "A")
			{
				__main_rb1.Checked = true;
			}
			if (var__main_key.ToUpper(cul) == "B")
			{
				__main_rb2.Checked = true;
			}
			if (var__main_key.ToUpper(cul) == "C")
			{
				__main_rb3.Checked = true;
			}
			if (var__main_key.ToUpper(cul) == "D")
			{
				__main_cbnazwaiadres.Checked = System.Convert.ToBoolean(__main_iif(System.Convert.ToString(__main_cbnazwaiadres.Checked,cul).ToLower(cul), "true", "false", "true").ToLower(cul));
			}
			// Codes 48–57 are the digits "0"–"9".
			if (var__main_key[0] > 47 && var__main_key[0] < 58 && __main_tbdata1.Text.Length < 2)
			{
				__main_tbdata1.Text = __main_tbdata1.Text + var__main_key;
			}
			if (var__main_key[0] == 8 || var__main_key[0] == 127)
			{
				__main_tbdata1.Text = __main_lefts(__main_tbdata1.Text, (__main_tbdata1.Text.Length - 1.0).ToString(cul));
			}
			if (var__main_key[0] == 27)
			{
				__main_frmraport.close();
			}
			s = "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_braportok_keypress");
			s = "";
		}
		return s;
	}

	/// <summary>
	/// Keys "1" to "7" choose the control named KS plus that key. If its text is non-empty and
	/// starts with a code above 40, characters from its fourth position build a file name
	/// "ks????.odb". "0" or Escape saves settings and closes the form.
	/// </summary>
	private String __main_tbks1_keypress(String var__main_key)
	{
		try
		{
			if (var__main_key[0] > 48 && var__main_key[0] < 56)
			{
				var__main_s = ((IText)htControls["_" + Telnorel.Other.FixRuntimeControlName("KS" + var__main_key, "main").ToLower(cul)]).Text;
				if (var__main_s.Length > 0 && var__main_s[0] > 40)
				{
					// A file shorter than `var__main_fkrec` bytes is reported as holding no items
					// and is not selected.
					if (new FileInfo(Path.Combine(b4pdir, "ks" + this.Other.SubString(var__main_s, 3, 4) + ".odb")).Length < NumOrZero(var__main_fkrec))
					{
						__main_info("Książka nie zawiera żadnej pozycji!");
						return "";
					}
					var__main_pnrks = "ks" + this.Other.SubString(var__main_s, 3, 4) + ".odb";
					__main_kswybor.Text = "Wybrano:  " + this.Other.SubString(var__main_pnrks, 2, 4);
					__main_zapiszlog("Wybrano KS: " + this.Other.SubString(var__main_pnrks, 2, 4));
				}
			}
			if (LCompareEqual(var__main_key, "0") || LCompareEqual(var__main_key, "\u001B"))
			{
				__main_ustawienia("1");
				__main_frmks.close();
			}
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_tbks1_keypress");
		}
		return "";
	}

	/// <summary>
	/// Takes the sender's property name without its first character and passes the third character
	/// of the unfixed name to the key handler. For a control named like KS3 that character is its
	/// digit, so clicks and key presses share one path.
	/// </summary>
	private String __main_ksx_click()
    {
		String s;
		try
		{
			__main_tbks1_keypress(Telnorel.Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1, ((IEnhancedControl)htControls[sender]).propName.Length - 1))[2].ToString());
			s = "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_ksx_click");
			s = "";
		}
		return s;
	}

	/// <summary>
	/// Digits 1–4 move focus to the printer fields. 6 and 7 toggle bold and small print, 8 runs a
	/// test print and 9 saves. "0" and Escape close the form.
	/// </summary>
	private String __main_bzapiszdruk_keypress(String var__main_key)
    {
		String s;
		try
		{
			if (LCompareEqual(var__main_key, "1"))
			{
				__main_cbdruk.Focus();
			}
			if (LCompareEqual(var__main_key, "2"))
			{
				__main_cbplznaki.Focus();
			}
			if (LCompareEqual(var__main_key, "3"))
			{
				__main_cbport.Focus();
			}
			if (LCompareEqual(var__main_key, "4"))
			{
				__main_cbbaud.Focus();
			}
			if (LCompareEqual(var__main_key, "0"))
			{
				__main_frmdrukarka.close();
			}
			if (LCompareEqual(var__main_key, "6"))
			{
				if (System.Convert.ToString(__main_cbbold.Checked,cul).ToLower(cul) == "true")
				{
					__main_cbbold.Checked = false;
				}
				else
				{
					__main_cbbold.Checked = true;
				}
			}
			if (LCompareEqual(var__main_key, "7"))
			{
				if (System.Convert.ToString(__main_cbdrobny.Checked,cul).ToLower(cul) == "true")
				{
					__main_cbdrobny.Checked = false;
				}
				else
				{
					__main_cbdrobny.Checked = true;
				}
			}
			if (LCompareEqual(var__main_key, "8"))
			{
				__main_btestdruk_click();
			}
			if (LCompareEqual(var__main_key, "9"))
			{
				__main_bzapiszdruk_click();
			}
			if (LCompareEqual(var__main_key, "\u001B"))
			{
				__main_frmdrukarka.close();
			}
			s = "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_bzapiszdruk_keypress");
			s = "";
		}
		return s;
	}
	/// <summary>
	/// The codes map to forms as set by the show handlers: 1 main, 2 readings, 3 report, 4 printer,
	/// 5 reading entry, 6 area choice. Code "2" also reloads and redraws the current record.
	/// </summary>
	private String __main_ustawfocus()
    {
		try
		{
			if (LCompareEqual(var__main_nrform, "1"))
			{
				__main_bink.Focus();
			}
			if (LCompareEqual(var__main_nrform, "2"))
			{
				__main_bodcz.Focus();
				__main_fkmove("0");
				__main_ustawekran();
			}
			if (LCompareEqual(var__main_nrform, "3"))
			{
				__main_braportok.Focus();
			}
			if (LCompareEqual(var__main_nrform, "4"))
			{
				__main_bzapiszdruk.Focus();
			}
			if (LCompareEqual(var__main_nrform, "5"))
			{
				__main_tbedytuj.Focus();
			}
			if (LCompareEqual(var__main_nrform, "6"))
			{
				__main_tbks1.Focus();
			}
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_ustawfocus");
		}
		return "";
	}
	private String __main_frmdrukarka_show()
    {
		try
		{
			var__main_nrform = "4";
			__main_frmdrukarka.Text = "Drukarki";
			__main_ustawfocus();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_frmdrukarka_show");
		}
		return "";
	}
	private String __main_frmraport_show()
    {
		try
		{
			var__main_nrform = "3";
			__main_frmraport.Text = "Raport inkasenta";
			__main_ustawfocus();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_frmraport_show");
		}
		return "";
	}
	/// <summary>
	/// Turns the timer off and creates an empty "inkas1.tmp": the writer is opened without append
	/// and closed immediately. `__main_form1_show` deletes that file, so it exists only while the
	/// readings form has been shown since the main form.
	/// </summary>
	private String __main_frminkas_show()
    {
		try
		{
			var__main_nrform = "2";
			__main_timer1.Enabled = false;
			__main_frminkas.Text = "Odbiorcy";
			var__main_fkszukaj = "";
			__main_ustawfocus();
			htStreams.Add("_main_ccc", new CStreamWriter(Path.Combine(b4pdir, var__main_kat + "inkas1.tmp"), false, Encoding.UTF8));
			if (htStreams.Contains("_main_ccc")) { ((IStream) (htStreams["_main_ccc"])).Close();htStreams.Remove("_main_ccc"); GC.Collect();}
			__main_bodcz.Focus();
			return "";
		}
		catch (Exception obj)
		{
			if (htStreams.Contains("_main_ccc")) { ((IStream) (htStreams["_main_ccc"])).Close();htStreams.Remove("_main_ccc"); GC.Collect();}
			ShowError(obj, "_main_frminkas_show");
		}
		return "";
	}
	private String __main_form1_show()
    {
		try
		{
			var__main_nrform = "1";
			__main_timer1.Enabled = true;
			__main_form1.Text = "INKAS " + var__main_aut;
			__main_ustawfocus();
			File.Delete(Path.Combine(b4pdir, var__main_kat + "inkas1.tmp"));
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_form1_show");
		}
		return "";
	}
	private String __main_frmodcz_show()
    {
		try
		{
			var__main_nrform = "5";
			__main_frmodcz.Text = "Wprowadź " + __main_iif(var__main_odckor, "1", "odczyt", "korektę");
			__main_ustawfocus();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_frmodcz_show");
		}
		return "";
	}
	private String __main_frmks_show()
    {
		try
		{
			var__main_nrform = "6";
			__main_frmks.Text = "Wybierz rejon";
			__main_ustawfocus();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_frmks_show");
		}
		return "";
	}
	/// <summary>
	/// Closes the "_main_ffk" stream, if it is registered, before returning to the main form.
	/// </summary>
	private String __main_frminkas_close()
    {
		try
		{
			if (htStreams.Contains("_main_ffk")) { ((IStream) (htStreams["_main_ffk"])).Close();htStreams.Remove("_main_ffk"); GC.Collect();}
			__main_form1.show();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_frminkas_close");
		}
		return "";
	}
	/// <summary>
	/// Saves settings before showing the main form again.
	/// </summary>
	private String __main_frminfo_close()
    {
		try
		{
			__main_ustawienia("1");
			__main_form1.show();
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_frminfo_close");
		}
		return "";
	}
	/// <summary>
	/// An empty argument shows the form matching `var__main_nrform`. Any other text becomes that
	/// form's caption, which the "Z" scan in `__main_inkas2` uses to display the record counter.
	/// </summary>
	private String __main_infox(String var__main_sxy)
    {
		try
		{
			if (LCompareEqual(var__main_sxy, ""))
			{
				if (LCompareEqual(var__main_nrform, "4"))
				{
					__main_frmdrukarka.show();
				}
				if (LCompareEqual(var__main_nrform, "3"))
				{
					__main_frmraport.show();
				}
				if (LCompareEqual(var__main_nrform, "2"))
				{
					__main_frminkas.show();
				}
				if (LCompareEqual(var__main_nrform, "1"))
				{
					__main_form1.show();
				}
				if (LCompareEqual(var__main_nrform, "5"))
				{
					__main_frmodcz.show();
				}
				if (LCompareEqual(var__main_nrform, "6"))
				{
					__main_frmks.show();
				}
			}
			else
			{
				if (LCompareEqual(var__main_nrform, "4"))
				{
					__main_frmdrukarka.Text = var__main_sxy;
				}
				if (LCompareEqual(var__main_nrform, "3"))
				{
					__main_frmraport.Text = var__main_sxy;
				}
				if (LCompareEqual(var__main_nrform, "2"))
				{
					__main_frminkas.Text = var__main_sxy;
				}
				if (LCompareEqual(var__main_nrform, "1"))
				{
					__main_form1.Text = var__main_sxy;
				}
				if (LCompareEqual(var__main_nrform, "5"))
				{
					__main_frmodcz.Text = var__main_sxy;
				}
				if (LCompareEqual(var__main_nrform, "6"))
				{
					__main_frmks.Text = var__main_sxy;
				}
			}
			return "";
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_infox");
		}
		return "";
	}

	/// <summary>
	/// Yes/No prompt. `MessageBox` returns `DialogResult.No` as 7, which maps to "0". Yes maps to
	/// "1", and a thrown exception gives "", which matches neither.
	/// </summary>
	private String __main_taknie(String var__main_sxy)
	{
		String a = "";
		String b = "";
		String s;
		try
		{
			a = ((int)MessageBox.Show(var__main_sxy, "  Wybierz:", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
			if (LCompareEqual(a, "7"))
			{
				b = "0";
			}
			else
			{
				b = "1";
			}
			s = b;
		}
		catch (Exception obj)
		{
			ShowError(obj, "_main_taknie");
			s = "";
		}
		return s;
	}
}
}
