/*
 * Prepares, totals, saves and prints bills for every record in a block whose var__main_fknrew
 * starts with the current record's prefix, and handles entering readings or flat-rate usage for
 * one record. All methods share the var__main_ fields of the partial class. A record is selected
 * by setting var__main_fkpos and calling __main_fkmove2 or __main_fkmove0, and var__main_fk*
 * fields then hold its values until __main_fkupdate writes them back. __main_zb walks the block in
 * several full passes, in a fixed order: read check, optional lock, sub-meter correction, total,
 * save. It always moves the cursor back to the record it started on. __main_inkas1 decides, from
 * the record's status and group, whether to open the reading form through __main_wprodczyt or to
 * compute usage itself before calling __main_inkas2.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Telnorel.EnhancedControls;
using Telnorel;
using System.IO;

namespace Telnorel {
	public partial class b4p {
		#region Functions

		/// <summary>
		/// Each pass visits positions 1 to var__main_fkcount, and every pass after the first
		/// considers only records with status "1", so the order of the passes matters. Any
		/// exception closes the counter file if it is open, then reports the error.
		/// </summary>
		private string __main_zb()
		{
			string result = "";
			string accountPrefix = "";
			string savedPos = "";
			string pos = "";
			string debt = "";
			string interest = "";
			string message = "";
			double lockCount, lockIndex, subCount, subIndex, sumCount, sumIndex, saveCount, saveIndex;
			try
			{
				// The prefix is the record number cut by __main_lefts to its length minus three; a
				// record belongs to the block when IndexOf returns 0, meaning its number starts
				// with this prefix.
				accountPrefix = __main_lefts(var__main_fknrew, (var__main_fknrew.Length - 3).ToString(cul));
				// A status character above '1' means the block is already past preparation, so
				// only printing is offered and nothing is recalculated.
				if ((var__main_fkstatus[0] > "1"[0])) 
				{
					if (__main_taknie("Drukować FZV?") == "1")
					{
						__main_rachzb(accountPrefix);
					}
					return "";
				}
				if (__main_taknie("Przygotować FZV?") == "0")
				{
					return "";
				}
				__main_infox("Spr. odczyty");
				savedPos = var__main_fkpos;
				var__main_czyrach = "1";
				pos = "0";
				// pos is incremented before use, so this loop visits 1..fkcount. Setting pos to
				// fkcount on the first block record still at status "0" ends the loop early.
				while ((pos == "" ? 0 : double.Parse(pos, cul)) < (var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul)))
				{
					{
						double next = (pos == "" ? 0 : double.Parse(pos, cul)) + 1;
						pos = next.ToString(cul);
					}
					var__main_fkpos = pos;
					__main_fkmove2("0");
					if (LCompareEqual(var__main_fkstatus,"0"))
					{
						if ((var__main_fknrew.IndexOf(accountPrefix, 0).ToString(cul) == "0"))
						{
							__main_info(var__main_fknrew + '\n'.ToString(cul) + "brak odczytu!");
							var__main_czyrach = "0";
							pos = var__main_fkcount;
						}
					}
				}
				// var__main_czyrach was reset to "0" above, which means at least one record in the
				// block has no reading.
				if (LCompareEqual(var__main_czyrach,"0"))
				{
					if (__main_taknie("Zablokować konta?") == "0")
					{
						// Declining puts the cursor back on the starting record before leaving, so
						// the caller sees the same record.
						var__main_fkpos = savedPos;
						__main_fkmove("0");
						return "";
					}
					__main_infox("Trwa blokada kont!");
					pos = "1";
					lockCount = (var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul));
					lockIndex = (pos == "" ? 0 : double.Parse(pos, cul));
					while(lockIndex <= lockCount)
					{
						var__main_fkpos = pos;
						__main_fkmove2("0");
						if (LCompareEqual(var__main_fkstatus,"0"))
						{
							if ((var__main_fknrew.IndexOf(accountPrefix, 0).ToString(cul) == "0"))
							{
								// Locked records get status "/", so the later passes, which need
								// status "1", skip them; processing then goes on for the rest of
								// the block.
								__main_fkmove0();
								var__main_fkstatus = "/";
								__main_fkupdate();
							}
						}
						{
							double next = lockIndex = lockIndex + 1;
							pos = next.ToString(cul);
						}
					}
				}
				__main_infox("Spr. podliczniki");
				pos = "1";
				subCount = (var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul));
				subIndex = (pos == "" ? 0 : double.Parse(pos, cul));
				while(subIndex <= subCount)
				{
					var__main_fkpos = pos;
					__main_fkmove2("0");
					// Only block records whose var__main_fkpodl starts with "G" and whose status
					// is "1" get their correction recomputed here.
					if ((var__main_fknrew.IndexOf(accountPrefix, 0).ToString(cul) == "0" && __main_lefts(var__main_fkpodl,"1") == "G" && LCompareEqual(var__main_fkstatus,"1")))
					{
						var__main_kw1 = __main_liczuz("0");
						__main_fkmove0();
						// The product kw1 × fkwiw is compared as text with the stored correction.
						// Only when they differ are the correction and the amount rewritten.
						if (!CompareEqual(System.Convert.ToString((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) * (var__main_fkwiw == "" ? 0 : double.Parse(var__main_fkwiw, cul)), cul), var__main_fkkorekta))
						{
							var__main_fkkorekta = __main_fix(__main_round0(System.Convert.ToString((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) * (var__main_fkwiw == "" ? 0 : double.Parse(var__main_fkwiw, cul)), cul), "1"), "1", "7");
							__main_fkupdate();
							// A correction larger than the usage would give negative net usage, so
							// the usage is raised through __main_podwg or the correction is cut
							// down.
							if ((var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)) < (var__main_fkkorekta == "" ? 0 : double.Parse(var__main_fkkorekta, cul)))
							{
								__main_info(" Zużycie na WG < 0 ");
								// When var__main_m6 is smaller than the shortfall (correction
								// minus usage), the raise happens without asking. Otherwise the
								// user chooses.
								if ((var__main_m6 == "" ? 0 : double.Parse(var__main_m6, cul)) < (var__main_fkkorekta == "" ? 0 : double.Parse(var__main_fkkorekta, cul)) - (var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)))
								{
									__main_info("Podwyższam stan WG !");
									__main_podwg();
								}
								else
								{
									if (__main_taknie("Podwyższyć stan WG?") == "1")
									{
										__main_podwg();
									}
									else
									{
										// var__main_m7 keeps the shortfall, and the correction is
										// capped at the usage, so net usage becomes zero.
										var__main_m7 = System.Convert.ToString((var__main_fkkorekta == "" ? 0 : double.Parse(var__main_fkkorekta, cul)) - (var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)), cul);
										var__main_fkkorekta = __main_fix(var__main_fkzuzycie, var__main_zaokr, "7");
										__main_liczuz("4");
									}
								}
							}
							// The amount comes from net usage (usage minus correction) through
							// __main_oblicz. The amount to collect starts equal to it.
							var__main_fkkwota = __main_fix(__main_oblicz(System.Convert.ToString((var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)) - (var__main_fkkorekta == "" ? 0 : double.Parse(var__main_fkkorekta, cul)), cul), "0"), "2", "9");
							var__main_fkinkas = var__main_fkkwota;
							__main_fkupdate();
						}
					}
					{
						double next = subIndex = subIndex + 1;
						pos = next.ToString(cul);
					}
				}
				__main_infox("Obliczam kwote FV");
				var__main_kw1 = "0";
				pos = "1";
				sumCount = (var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul));
				sumIndex = (pos == "" ? 0 : double.Parse(pos, cul));
				while(sumIndex <= sumCount)
				{
					var__main_fkpos = pos;
					__main_fkmove2("2");
					if ((var__main_fknrew.IndexOf(accountPrefix, 0).ToString(cul) == "0" && LCompareEqual(var__main_fkstatus,"1")))
					{
						var__main_kw1 = System.Convert.ToString((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) + (var__main_fkkwota == "" ? 0 : double.Parse(var__main_fkkwota, cul)), cul);
						// Debt and interest are overwritten rather than summed, so they come from
						// the last matching record in the block.
						debt = var__main_fkdlug;
						interest = var__main_fkods;
					}
					{
						double next = sumIndex = sumIndex + 1;
						pos = next.ToString(cul);
					}
				}
				var__main_fkpos = savedPos;
				__main_fkmove0();
				message = "Do zaplaty:" + __main_fix(var__main_kw1, "2", (-9).ToString(cul));
				// Example: kw1 50, debt 20, interest 5 adds lines showing 25 and a total of 75.
				if (System.Math.Abs((debt == "" ? 0 : double.Parse(debt, cul)) + (interest == "" ? 0 : double.Parse(interest, cul))) > 0)
				{
					message = message + '\n'.ToString(cul) + "Dług+odsetki" + __main_fix(System.Convert.ToString((debt == "" ? 0 : double.Parse(debt, cul)) + (interest == "" ? 0 : double.Parse(interest, cul)), cul), "2", "8");
					message = message + '\n'.ToString(cul) + "Kwota razem:" + __main_fix(System.Convert.ToString((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) + (debt == "" ? 0 : double.Parse(debt, cul)) + (interest == "" ? 0 : double.Parse(interest, cul)), cul), "2", "8");
				}
				// Example: kw1 50, debt -80, interest 0 gives -30, and the whole message is
				// replaced by "Nadpłata !".
				if ((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) + (debt == "" ? 0 : double.Parse(debt, cul)) + (interest == "" ? 0 : double.Parse(interest, cul)) < 0)
				{
					message = "Nadpłata !";
				}
				message = message + '\x0d'.ToString(cul) + '\x0d'.ToString(cul);
				// Declining here leaves the block at status "1", although any lock and sub-meter
				// updates above are already saved.
				if (__main_taknie(message + "Drukować FV?") == "0")
				{
					return "";
				}
				var__main_s = "3";
				// Status starts at "3". __main_pobrac is consulted only for a positive total when
				// var__main_czypobrac is "1" and fkind does not start with lowercase 'z'.
				if ((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) + (debt == "" ? 0 : double.Parse(debt, cul)) + (interest == "" ? 0 : double.Parse(interest, cul)) > 0 && LCompareEqual(var__main_czypobrac,"1"))
				{
					if (System.Convert.ToString(__main_lefts(var__main_fkind, "1")[0], cul) != System.Convert.ToString("z"[0], cul))
					{
						var__main_s = __main_pobrac(var__main_kw1, debt, interest);
					}
				}
				__main_infox("Zapis danych");
				// For a var__main_zaklad starting above '@' in character order, the next number is
				// taken from the shared counter file nrrach.odb.
				if (var__main_zaklad[0] > "@"[0])
				{
					// The stream is kept in htStreams under "_main_ccc" so that the catch block
					// can close it if anything below fails.
					htStreams.Add("_main_ccc",new CStreamRandom(System.IO.Path.Combine(b4pdir,var__main_kat + "nrrach.odb"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
					var__main_s1 = Other.GetString((System.IO.FileStream)htStreams["_main_ccc"], 0, 7);
					// The first five of the seven characters read are parsed and incremented. If
					// they read "00041", the value 42 is written back through __main_fix, while
					// var__main_s1 keeps the old number.
					Other.Put((System.IO.FileStream)htStreams["_main_ccc"], 0, __main_fix(System.Convert.ToString(double.Parse(__main_lefts(var__main_s1, "5"), cul) + 1, cul), "0", "5"));
					if (htStreams.Contains("_main_ccc"))
					{
						((IStream)htStreams["_main_ccc"]).Close();
						htStreams.Remove("_main_ccc");
						GC.Collect();
					}
					// var__main_s1 becomes the old five-character number plus the seventh
					// character, and it is later stamped into each saved record's fkind.
					var__main_s1 = __main_lefts(var__main_s1, "5") + __main_rights(var__main_s1, "1");
				}
				pos = "1";
				saveCount = (var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul));
				saveIndex = (pos == "" ? 0 : double.Parse(pos, cul));
				while(saveIndex <= saveCount)
				{
					var__main_fkpos = pos;
					__main_fkmove2("0");
					if ((var__main_fknrew.IndexOf(accountPrefix, 0).ToString(cul) == "0" && LCompareEqual(var__main_fkstatus,"1")))
					{
						__main_fkmove0();
						var__main_fkstatus = var__main_s;
						var__main_fkinkas = var__main_fkkwota;
						// A negative debt (credit) is used up across records in order. Example:
						// debt -30 with amounts 20 then 50 gives 0 and debt -10, then 40 and debt
						// 0.
						if ((debt == "" ? 0 : double.Parse(debt, cul)) < 0)
						{
							if ((var__main_fkinkas == "" ? 0 : double.Parse(var__main_fkinkas, cul)) >= System.Math.Abs((debt == "" ? 0 : double.Parse(debt, cul))))
							{
								var__main_fkinkas = __main_fix(System.Convert.ToString((var__main_fkinkas == "" ? 0 : double.Parse(var__main_fkinkas, cul)) + (debt == "" ? 0 : double.Parse(debt, cul)), cul), "2", "9");
								debt = "0";
							}
							else
							{
								debt = System.Convert.ToString((debt == "" ? 0 : double.Parse(debt, cul)) + (var__main_fkinkas == "" ? 0 : double.Parse(var__main_fkinkas, cul)), cul);
								var__main_fkinkas = __main_fix("0", "2", "9");
							}
						}
						if (var__main_zaklad[0] > "@"[0])
						{
							var__main_fkind = __main_lefts(var__main_fkind, "2") + var__main_s1;
						}
						__main_godz();
						__main_fkupdate();
						// Only the first saved record gets the status from __main_pobrac. After
						// it, status above '7' becomes "7" and '4'–'6' become "3". Example: "9"
						// then "7" for the others; "5" then "3".
						if (var__main_s[0] > "7"[0])
						{
							var__main_s = "7";
						}
						if ((var__main_s[0] > "3"[0] && var__main_s[0] < "7"[0]))
						{
							var__main_s = "3";
						}
					}
					{
						double next = saveIndex = saveIndex + 1;
						pos = next.ToString(cul);
					}
				}
				// The cursor returns to the starting record before the bill is printed for the
				// whole prefix.
				var__main_fkpos = savedPos;
				__main_fkmove0();
				__main_rachzb(accountPrefix);
				result ="";
			}
			catch (System.Exception ex)
			{
				if (htStreams.Contains("_main_ccc"))
				{
					((IStream)htStreams["_main_ccc"]).Close();
					htStreams.Remove("_main_ccc");
					GC.Collect();
				}
				ShowError(ex, "_main_zb");
				result ="";
			}
			return result;
		}

		/// <summary>
		/// With collection on and status "3", a record whose fkind starts above 'W' goes to
		/// __main_zb7, and any other record goes to __main_ink7. The method always returns an empty
		/// string.
		/// </summary>
		private string __main_inkastab()
		{
			try
			{
				if (LCompareEqual(var__main_czypobrac,"1") && LCompareEqual(var__main_fkstatus,"3"))
				{
					if (var__main_fkind[0] > "W"[0])
					{
						__main_zb7();
					}
					else
					{
						__main_ink7();
					}
				}
				else if ((var__main_fkstatus == "" ? 0 : double.Parse(var__main_fkstatus, cul)) < 3)
				{
					LCompareEqual(var__main_korekta,"1");
				}
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_main_inkastab");
				return "";
			}
		}

		private string __main_wprodczyt()
		{
			try
			{
				// The forecast is the monthly average times the elapsed months (days / 30.5) plus
				// the previous reading. Example: average 6, 61 days, reading 100 gives 112.
				var__main_m8 = System.Convert.ToString((var__main_fksrednia == "" ? 0 : double.Parse(var__main_fksrednia, cul)) * double.Parse(__main_datediff(var__main_datas,var__main_fkdata1), cul) / 30.5 + (var__main_fkstan1 == "" ? 0 : double.Parse(var__main_fkstan1, cul)), cul);
				// var__main_odckor "1" sets the form up for entering a second reading with the
				// forecast. Any other value sets it up for entering a correction.
				if (LCompareEqual(var__main_odckor,"1"))
				{
					__main_labedytuj.Text = "     Data 1: " + __main_dateinc(var__main_fkdata1,var__main_rr) + var__main_lf + "  Odczyt 1: " + var__main_fkstan1 + var__main_lf + "Prognoza: " + __main_fix(var__main_m8, "0", "9");
					__main_labedytuj2.Text = "Odczyt 2:";
					__main_bp.Visible = true;
					__main_bm.Visible = false;
				}
				else
				{
					__main_labedytuj.Text = "";
					__main_labedytuj2.Text = "Korekta:";
					__main_bp.Visible = false;
					__main_bm.Visible = true;
				}
				__main_tbedytuj.Text = "";
				__main_frmodcz.show();
				__main_tbedytuj.Focus();
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_main_wprodczyt");
				return "";
			}
		}

		/// <summary>
		/// Both status '0' and status '1' records continue past the status checks. Every other
		/// status only offers printing.
		/// </summary>
		private string __main_inkas1()
		{
			string interest = "";
			string message = "";
			string decimals = "";
			string months = "";
			try
			{
				var__main_czyrach = "1";
				// Today is built as year, month and day digits, so the numeric comparison with
				// fkdata2 orders dates correctly.
				var__main_datas = __main_fill0(__main_fix(System.Convert.ToString(System.DateTime.Now.Year, cul), "0", "4") + __main_fix(System.Convert.ToString(System.DateTime.Now.Month, cul), "0", "2") + __main_fix(System.Convert.ToString(System.DateTime.Now.Day, cul), "0", "2"));
				if ((var__main_datas == "" ? 0 : double.Parse(var__main_datas, cul)) < (var__main_fkdata2 == "" ? 0 : double.Parse(var__main_fkdata2, cul)))
				{
					__main_info("Ustaw datę - jest " + var__main_datas + " !");
					__main_ustawfocus();
					return "";
				}
				// Characters 4–5 of the date string are the month, so this warns when today's
				// month differs from the stored date's month.
				if (Other.SubString(var__main_datas,4,2) != Other.SubString(var__main_fkdata2,4,2))
				{
					__main_info("DANE-INNY M-C !!!");
				}
				var__main_czylg = __main_iif(var__main_fklg, "!", "1", "0");
				if (LCompareEqual(var__main_czylg,"1"))
				{
					__main_info("Minął termin legalizacji wodomierza!");
				}
				int statusChar = var__main_fkstatus[0];
				string statusCode = statusChar.ToString(cul);
				// The status character is compared by its code: 49 is '1' and 48 is '0'.
				if (statusCode == "49")
				{
					if (!CompareEqual(var__main_datas, var__main_fkdata2) && var__main_fkpodl[0] > "A"[0])
					{
						__main_info("Nie mogę dokonać zmian dla podlicznika/WG z inna datą niż " + var__main_fkdata2);
						return "";
					}
					if (Other.SubString(var__main_fkgrupa, 3, 1) == "W" || LCompareEqual(var__main_fknrfabr, "0"))
					{
						// Any answer other than "1" sends the record straight to __main_inkas2.
						// "1" falls through to re-entering the reading.
						if (__main_taknie("Poprawiasz odczyt " + var__main_fkstan2) != "1")
						{
							__main_inkas2();
							return "";
						}
					}
					else if (!CompareEqual(var__main_datas, var__main_fkdata2) && Other.SubString(var__main_fkgrupa, 4, 1) != "R")
					{
						// Outside the 'R' group, the date is moved to today and the amount is
						// recalculated and saved before the normal flow continues.
						var__main_fkdata2 = var__main_datas;
						var__main_fkkwota = __main_fix(__main_oblicz(System.Convert.ToString((var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)) - (var__main_fkkorekta == "" ? 0 : double.Parse(var__main_fkkorekta, cul)), cul), "0"), "2", (-9).ToString(cul));
						var__main_fkinkas = var__main_fkkwota;
						__main_fkupdate();
					}
				}
				else if (statusCode != "48")
				{
					if (__main_taknie("Wydruk faktury?") == "1")
					{
						// For fkind starting with 'Z' in either case, the bill is printed for the
						// first five characters of the record number instead of the full number.
						if (__main_lefts(var__main_fkind, "1").ToUpper(cul) == "Z")
						{
							__main_rachzb(__main_lefts(var__main_fknrew, "5"));
						}
						else
						{
							__main_rachzb(var__main_fknrew);
						}
					}
					return "";
				}
				var__main_m6 = "0";
				var__main_m7 = "0";
				var__main_m8 = "0";
				var__main_m9 = "0";
				// With cPPC set, readings more than 14 days after fkdata2 are refused.
				if (cPPC == "true" && double.Parse(__main_datediff(var__main_datas, var__main_fkdata2), cul) > 14)
				{
					__main_info("Minął termin wykonania odczytów(14 dni)!");
					return "";
				}
				if (__main_lefts(var__main_fkpodl, "1") == "G")
				{
					__main_info(" UWAGA!  Wodomierz główny!");
				}
				// Adding 0 turns the field into a number and back, so an empty debt or interest
				// becomes "0".
				var__main_kw1 = System.Convert.ToString((var__main_fkdlug == "" ? 0 : double.Parse(var__main_fkdlug, cul)) + 0, cul);
				interest = System.Convert.ToString((var__main_fkods == "" ? 0 : double.Parse(var__main_fkods, cul)) + 0, cul);
				if (!LCompareEqual(System.Convert.ToString((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) + (interest == "" ? 0 : double.Parse(interest, cul)), cul), "0"))
				{
					if (__main_lefts(var__main_fkind, "1")[0] != "N"[0])
					{
						message = "Uwaga! Rozliczenie" + '\x0d'.ToString(cul) + "   Saldo:" + var__main_fkdlug + '\x0d'.ToString(cul) + "Odsetki:" + var__main_fkods + '\x0d'.ToString(cul);
						__main_info(message + " Razem:" + __main_fix(System.Convert.ToString((var__main_kw1 == "" ? 0 : double.Parse(var__main_kw1, cul)) + (interest == "" ? 0 : double.Parse(interest, cul)), cul), "2", "10"));
					}
				}
				// Group character 3 'W' or fknrfabr "0" means a metered record, which opens the
				// reading form. Otherwise fknrfabr is used as the flat rate.
				if (Other.SubString(var__main_fkgrupa, 3, 1) == "W" || LCompareEqual(var__main_fknrfabr, "0"))
				{
					__main_wprodczyt();
					return "";
				}
				message = "Ryczałt ";
				if (__main_lefts(var__main_fkgrupa, "1") == "X")
				{
					message += __main_fix(System.Convert.ToString((var__main_fknrfabr == "" ? 0 : double.Parse(var__main_fknrfabr, cul)) * 0.1, cul), "3", "8");
				}
				else
				{
					message += __main_fix(var__main_fknrfabr, "2", "8");
				}
				if (__main_lefts(var__main_fkgrupa, "1")[0] >= "V"[0])
				{
					message = message + " " + __main_jednrycz(__main_lefts(var__main_fkgrupa, "1"));
				}
				else
				{
					message += " m3/m-c";
				}
				message = message + '\x0d'.ToString(cul) + "Data pop: " + __main_dateinc(var__main_fkdata1, var__main_rr);
				if (__main_taknie(message + '\x0d'.ToString(cul) + '\x0d'.ToString(cul) + "Naliczyć zużycie ?") == "0")
				{
					return "";
				}
				var__main_fkstatus = "1";
				var__main_fkdata2 = var__main_datas;
				__main_godz();
				// Group 'X' scales by 10 before __main_round0 and divides after, and it uses 2
				// decimals. Other groups use var__main_zaokr and scale 1.
				if (var__main_fkgrupa[0] == "X"[0])
				{
					decimals = "2";
					var__main_l = "10";
				}
				else
				{
					decimals = var__main_zaokr;
					var__main_l = "1";
				}
				// Usage is (days + 1) / 30.5 months times the rate. Example: 60 days at rate 3
				// gives 61 / 30.5 = 2 months, so 6.
				var__main_fkzuzycie = __main_fix(System.Convert.ToString(double.Parse(__main_round0(System.Convert.ToString(((double.Parse(__main_datediff(var__main_datas, var__main_fkdata1), cul) + 1) / 30.5 * (var__main_fknrfabr == "" ? 0 : double.Parse(var__main_fknrfabr, cul)) * (var__main_l == "" ? 0 : double.Parse(var__main_l, cul))), cul), "1"), cul) / (var__main_l == "" ? 0 : double.Parse(var__main_l, cul)), cul), decimals, "8");
				if ((var__main_ryczmc == "" ? 0 : double.Parse(var__main_ryczmc, cul)) > 0 && var__main_fkpodl[0] < "1"[0])
				{
					if (System.Convert.ToString(double.Parse(Other.SubString(var__main_fkdata1,6,2), cul) + 0, cul) == "1")
					{
						months = Other.SubString(var__main_fkdata2,4,2);
						// ryczmc "2" moves the month up to its quarter end: 1–3→3, 4–6→6, 7–9→9,
						// 10–12→12.
						if (LCompareEqual(var__main_ryczmc, "2"))
						{
							if ((months == "" ? 0 : double.Parse(months, cul)) < 4)
							{
								months = "3";
							}
							if ((months == "" ? 0 : double.Parse(months, cul)) > 3 && (months == "" ? 0 : double.Parse(months, cul)) < 7)
							{
								months = "6";
							}
							if ((months == "" ? 0 : double.Parse(months, cul)) > 6 && (months == "" ? 0 : double.Parse(months, cul)) < 10)
							{
								months = "9";
							}
							if ((months == "" ? 0 : double.Parse(months, cul)) > 9)
							{
								months = "12";
							}
						}
						// ryczmc "4" moves the month down to the previous quarter end: 1–3→0,
						// 4–6→3, 7–9→6, 10–12→9.
						if (LCompareEqual(var__main_ryczmc, "4"))
						{
							if ((months == "" ? 0 : double.Parse(months, cul)) < 4)
							{
								months = "0";
							}
							if ((months == "" ? 0 : double.Parse(months, cul)) > 3 && (months == "" ? 0 : double.Parse(months, cul)) < 7)
							{
								months = "3";
							}
							if ((months == "" ? 0 : double.Parse(months, cul)) > 6 && (months == "" ? 0 : double.Parse(months, cul)) < 10)
							{
								months = "6";
							}
							if ((months == "" ? 0 : double.Parse(months, cul)) > 9)
							{
								months = "9";
							}
						}
						// The month count is (year2 × 12 + month2) − (year1 × 12 + month1) + 1.
						// Example: start month 4, end month 8 under ryczmc "2" becomes 9, and 9 −
						// 4 + 1 = 6 months.
						months = System.Convert.ToString((months == "" ? 0 : double.Parse(months, cul)) + double.Parse(Other.SubString(var__main_fkdata2,0,4), cul) * 12, cul);
						months = System.Convert.ToString((months == "" ? 0 : double.Parse(months, cul)) - double.Parse(Other.SubString(var__main_fkdata1,0,4), cul) * 12 - double.Parse(Other.SubString(var__main_fkdata1,4,2), cul) + 1, cul);
						var__main_fkzuzycie = __main_fix(System.Convert.ToString(double.Parse(__main_round0(System.Convert.ToString(((months == "" ? 0 : double.Parse(months, cul)) * (var__main_fknrfabr == "" ? 0 : double.Parse(var__main_fknrfabr, cul)) * (var__main_l == "" ? 0 : double.Parse(var__main_l, cul))), cul), "1"), cul) / (var__main_l == "" ? 0 : double.Parse(var__main_l, cul)), cul), decimals, "8");
					}
					else
					{
						// When the previous date is not the first of a month, usage counts days up
						// to the date returned by __main_ostdz instead.
						var__main_fkzuzycie = __main_fix(System.Convert.ToString(double.Parse(__main_round0(System.Convert.ToString(((double.Parse(__main_datediff(__main_ostdz(), var__main_fkdata1), cul) + 1) / 30.5 * (var__main_fknrfabr == "" ? 0 : double.Parse(var__main_fknrfabr, cul)) * (var__main_l == "" ? 0 : double.Parse(var__main_l, cul))), cul), "1"), cul) / (var__main_l == "" ? 0 : double.Parse(var__main_l, cul)), cul), decimals, "8");
					}
				}
				__main_inkas2();
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_main_inkas1");
				return "";
			}
		}
		#endregion;
	}
}
