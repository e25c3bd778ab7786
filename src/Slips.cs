/*
 * Lays out a printed payment slip line by line and summarises consumption across linked meter
 * records, all through shared class fields. __main_drukodc loads a slip with __main_odcopis and
 * picks a header with __main_firma. It then prints the account block via __main_drukiban, the
 * amount and its spelling, optional code lines, the payer, the payment title, the due date and a
 * fixed stamp box. __main_liczuz walks every record whose fkpodl matches a derived key and returns
 * their summed consumption, updating records in some modes. __main_otwrap opens print.txt under
 * the "_main_f1" stream with "1"; any other argument flushes, optionally sends to the serial port,
 * and closes it, so "1" must come first.
 */
namespace Telnorel
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telnorel.EnhancedControls;
using Serial;


	public partial class b4p {

		/// <summary>
		/// Prints the account number block from var__main_iban, or from var__main_nr2k when iban is
		/// not positive. A non-numeric iban makes double.Parse throw, and the catch only reports
		/// it. The method always returns an empty string.
		/// </summary>
		string __main_drukiban() {
			string __main_drukiban = "";
			try
			{
				string s = "";
				if((var__main_iban == "" ? 0 : double.Parse(var__main_iban, cul)) + 0 > 0.0)
				{
					// A long iban is padded so that iban, spaces and the fknrew prefix share 24
					// characters. A short one gets c2rach and "00" appended instead.
					if(var__main_iban.Length >= 13)
					{
						s = var__main_iban +__main_sp(((24) - (var__main_iban.Length) - (var__main_fknrew.Length)).ToString(cul)) +__main_lefts(var__main_fknrew, ((var__main_fknrew.Length) - (3)).ToString(cul));
					}
					else
					{
						s = var__main_iban + var__main_c2rach + "00";
					}
					if(LCompareEqual(var__main_zaklad, "R"))
					{
						// For zaklad "R" both earlier results are discarded and the number is
						// rebuilt from fknazwa and two slices of fkind.
						s = var__main_iban +__main_lefts(var__main_fknazwa, "6") + Other.SubString(var__main_fkind, 7, 2) +__main_fill0(Other.SubString(var__main_fkind, 2, 5));
					}
					s =__main_fill0(__main_lefts(s, "24"));
					// The body is cut to 24 characters and zero-filled, and whatever __main_ibanck
					// returns for it is placed in front.
					s =__main_ibanck(s) + s;
					__main_mlinia("  NRB: " +__main_drukkod(s));
					__main_mlinia(var__main_reset);
					// Only the first three characters of prnw1 are emitted before the split
					// number, and prnw0 closes the line.
					__main_mlinialn(__main_lefts(var__main_prnw1, "3") +__main_rozbij(s) + var__main_prnw0);
				}
				else if((var__main_nr2k == "" ? 0 : double.Parse(var__main_nr2k, cul)) + 0 > 0.0)
				{
					__main_mlinia("  NRB: " +__main_drukkod(var__main_nr2k));
					__main_mlinia(var__main_reset);
					__main_mlinialn(__main_lefts(var__main_prnw1, "3") +__main_rozbij(var__main_nr2k) + var__main_prnw0);
				}
			}
			catch(Exception __ex__)
			{
				ShowError(__ex__, "_main_drukiban");
			}
			return __main_drukiban;
		}

		/// <summary>
		/// Prints one whole slip for argument var__main_i, which __main_odcopis uses to load
		/// fields. An empty fkopst throws on [0] and aborts the whole slip into ShowError.
		/// </summary>
		string __main_drukodc(string var__main_i) {
			string __main_drukodc = "";
			string s1 = "";
			try
			{
				string s = "";

				__main_odcopis(var__main_i);

				// "X" selects header "42" and anything from "Y" upward selects "52". If dfirma
				// then reads "0", header "2" is printed as well. All other values print only "2".
				if(LCompareEqual(var__main_fkopst, "X"))
				{
				__main_firma("42");
				if(LCompareEqual(var__main_dfirma, "0"))
				{
				__main_firma("2");
				}
				}
				else if((double)var__main_fkopst[0]>=(double)"Y"[0])
				{
				__main_firma("52");
				if(LCompareEqual(var__main_dfirma, "0"))
				{
				__main_firma("2");
				}
				}
				else
				{
				__main_firma("2");
				}
				__main_drukiban();
				__main_linia67();
				// The amount cell uses r1 with two decimals in a field of width 9, and the line
				// after it spells out the same r1.
				__main_mlinialn(var__main_prnw1 + var__main_prnsp + "  | W | PLN | " +__main_fix(var__main_r1, "2", "9") + var__main_prnw0);
				__main_linia67();
				__main_lprintm("Słownie:" +__main_slownie(var__main_r1));
				__main_linia67();

		
if(LCompareEqual(var__main_zaklad, "R"))
{
// Reading iban[0] throws on an empty iban. A leading "0" falls through to the pkod branch below.
if((double) var__main_iban[0].ToString(cul)[0]>(double)"0"[0])
{
if(LCompareEqual(var__main_i, "2"))
{
// Amounts become hundredths before formatting with zero decimals, so r1 of 150.00 becomes 15000.
s +=__main_lefts(var__main_fkdata2, "4") +__main_fill0(__main_fix((NumOrZero(var__main_r1) * (100)).ToString(cul), "0", "-8"));
__main_mlinia(__main_drukkod(s));
__main_lprintm(var__main_reset + "     " +__main_rozbij(s));
}
}
else if(LCompareEqual(var__main_i, "2") && LCompareEqual(var__main_pkod, "1"))
{
// The first amount is r1 minus od. With r1 150.00 and od 20.00 it gives 13000, and od appends 2000
// only when it is positive.
var__main_sx = var__main_c2rach +__main_lefts(var__main_fkdata2, "4") +__main_fill0(__main_fix((((var__main_r1 == "" ? 0 : double.Parse(var__main_r1, cul)) - (var__main_od == "" ? 0 : double.Parse(var__main_od, cul))) * (100)).ToString(cul), "0", "-9"));
if((var__main_od == "" ? 0 : double.Parse(var__main_od, cul)) > 0.0)
{
var__main_sx = var__main_sx +__main_fill0(__main_fix((NumOrZero(var__main_od) * (100)).ToString(cul), "0", "-8"));
}
__main_drukkod(var__main_sx);
__main_lprintm(var__main_reset + "     " + var__main_sx);
}
}
				// Always called with "0" before the payer block.
				__main_nabyw("0");

				// The payer block prints only when dfirma is "0", and its name format depends on
				// zaklad.
				if(LCompareEqual(var__main_dfirma, "0"))
				{
				if(LCompareEqual(var__main_zaklad, "R"))
				{
				var__main_s1 =__main_lefts(var__main_fknazwa, "6") + ", " + Other.SubString(var__main_fknazwa, 6, 40);
				}
				else
				{
				var__main_s1 =__main_lefts(var__main_fknrew, ((var__main_fknrew.Length) - (3)).ToString(cul)) + ", " + var__main_fknazwa;
				}
				__main_lprintm("Wpłacający: " + var__main_s1);
				__main_lprintm(__main_lefts(var__main_fkadres, "43"));
				__main_linia67();
				}
				if(LCompareEqual(var__main_zaklad, "R"))
				{
				// For zaklad "R" the title always shows the net amount and od, even when od is
				// zero.
				__main_lprintm("Tytułem: Faktura " + var__main_crach + __main_fix(((var__main_r1 == "" ? 0 : double.Parse(var__main_r1, cul)) - (var__main_od == "" ? 0 : double.Parse(var__main_od, cul))).ToString(cul), "2", "-9") +__main_fix(var__main_od, "2", "-7"));
				}
				else if(LCompareEqual(var__main_blank, ""))
				{
				if(LCompareEqual(var__main_pkod, "1"))
				{
				if(LCompareEqual(var__main_ktr, "1"))
				{
					// Only a first occurrence of "9910" starting at index 8 of iban selects the
					// "99100" prefix. Absence gives -1, and an earlier match also falls to
					// "00000".
					int curs = var__main_iban.IndexOf("9910", 0);
				if(curs.ToString(cul) == "8")
				{
				var__main_sx = "99100";
				}
				else
				{
				var__main_sx = "00000";
				}
				var__main_sx = var__main_sx + Other.SubString(var__main_c2rach, 5, 6) + "0";
				var__main_sx =__main_fill0(var__main_sx +__main_fix((((var__main_r1 == "" ? 0 : double.Parse(var__main_r1, cul)) - (var__main_od == "" ? 0 : double.Parse(var__main_od, cul))) * (100)).ToString(cul), "0", "8") +__main_fix((NumOrZero(var__main_od) * (100)).ToString(cul), "0", "6"));
				// The __main_ck26 result is computed on the zero-filled body before "/KTR/" is
				// prepended.
				var__main_sx = "/KTR/" + var__main_sx +__main_ck26(var__main_sx);
				// The string is split into one 9-character group, which holds "/KTR/" plus four
				// characters, followed by six groups of four.
				s1 = Other.SubString(var__main_sx, 0, 9) + " " + Other.SubString(var__main_sx, 9, 4) + " " + Other.SubString(var__main_sx, 13, 4) + " " + Other.SubString(var__main_sx, 17, 4);
				s1 = s1 + " " + Other.SubString(var__main_sx, 21, 4) + " " + Other.SubString(var__main_sx, 25, 4) + " " + Other.SubString(var__main_sx, 29, 4);
				__main_lprintm("Tytułem: " + s1);
				// The code line skips the five-character "/KTR/" prefix and puts "1" and the
				// zero-filled first five characters of c2rach in front.
				__main_mlinia(__main_drukkod("1" +__main_fill0(Other.SubString(var__main_c2rach, 0, 5)) + Other.SubString(var__main_sx, 5, 28)));
				}
				else
				{
				var__main_sx = var__main_c2rach +__main_fill0(__main_fix((((var__main_r1 == "" ? 0 : double.Parse(var__main_r1, cul)) - (var__main_od == "" ? 0 : double.Parse(var__main_od, cul))) * (100)).ToString(cul), "0", "9") +__main_fix((NumOrZero(var__main_od) * (100)).ToString(cul), "0", "6"));
				__main_lprintm("Tytułem: " +__main_rozbij(var__main_sx));
				__main_mlinia(__main_drukkod(var__main_sx));
				}
				__main_mlinia(var__main_reset);
				}
				else
				{
				// Without a positive od the invoice title carries no amounts at all.
				if((var__main_od == "" ? 0 : double.Parse(var__main_od, cul)) > 0.0)
				{
				var__main_s1 = __main_fix(((var__main_r1 == "" ? 0 : double.Parse(var__main_r1, cul)) - (var__main_od == "" ? 0 : double.Parse(var__main_od, cul))).ToString(cul), "2", "8") +__main_fix(var__main_od, "2", "7");
				}
				else
				{
				var__main_s1 = "";
				}
				__main_lprintm("Tytułem: Faktura " + var__main_crach + var__main_s1);
				}
				// The due date is derived from fkdata2 and pterm by __main_sprtp, and a
				// non-numeric pterm throws.
				__main_lprintm("Termin płatności: " +__main_sprtp(var__main_fkdata2, (var__main_pterm == "" ? 0 : double.Parse(var__main_pterm, cul))));
				}
				else
				{
				// A non-empty blank replaces the whole title section with its own text and xxdni.
				__main_lprintm(var__main_blank);
				__main_lprintm("Termin płatności: " + var__main_xxdni);
				}
				__main_linia67();
				// This fixed box is printed for every slip regardless of the branches above.
				__main_mlinialn("|                             |            |               |  06  |");
				__main_mlinialn("|                             |------------|               |------|");
				__main_mlinialn("|                             |    opłata  |    Datownik   |      |");
				__main_mlinialn("|                             |            |               |      |");
				__main_mlinialn("| pieczęć, data i podpis(y)   |            |               |      |");
				__main_mlinialn("|       zleceniodawcy         |            |               |      |");
				__main_linia67();
				__main_mlinialn("");
			}
			catch(Exception __ex__)
			{
				ShowError(__ex__, "_main_drukodc");
			}
			return __main_drukodc;
		}

		/// <summary>
		/// Sums fkzuzycie over records 1..fkcount whose fkpodl equals "P" plus characters 1–4 of
		/// the current fkpodl. var__main_lxy picks the extra work: "1" marks status "0" records,
		/// "2" lists them, "4" deducts the m7 allowance. m9 becomes "1" if any matched record has
		/// status "0". m6 collects the consumption of "R" group records that are not deducted.
		/// </summary>
		string __main_liczuz(string var__main_lxy) {
			try
			{
				string g8 = "0";

				string pos = "";

				pos = var__main_fkpos;

				var__main_m9 = "0";

				g8 = "0";

				var__main_m6 = "0";

		
// Records whose fkpodl starts below "A" return "0" at once, before fkpos is changed.
if(var__main_fkpodl[0] < "A"[0])
{
return "0";
}

var__main_s = "P" + Other.SubString(var__main_fkpodl, 1, 4);


if(LCompareEqual(var__main_lxy, "2"))
{
__main_lprintm("Korekta" +__main_fix(var__main_fkkorekta, "1", "-9") + " m3 składa się z poboru następujących punktów:");
}


double count = (var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul));
// The counter is kept as a string and parsed again on each pass, and a zero fkcount skips the
// loop.
for(string i = "1"; (i == "" ? 0 : double.Parse(i, cul)) <= count; i = ((i == "" ? 0 : double.Parse(i, cul)) + (1)).ToString(cul))
{
var__main_fkpos = i;


__main_fkmove2("0");

if(CompareEqual(var__main_fkpodl, var__main_s))
{


__main_fkmove0();


// g8 is added before any m7 deduction, so the return value reflects the undeducted consumption.
g8 =__main_round0(((g8 == "" ? 0 : double.Parse(g8, cul)) + (var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul))).ToString(cul), "2");


if(LCompareEqual(var__main_fkstatus, "0"))
{
var__main_m9 = "1";
}

		
// The check applies to records with "R" at index 3 of fkgrupa and status "1" or "2".
if(Other.SubString(var__main_fkgrupa, 3, 1) == "R" && (double) var__main_fkstatus[0]>(double)"0"[0] && (double) var__main_fkstatus[0]<(double)"3"[0])
{
if(LCompareEqual(var__main_lxy, "4") && (var__main_m7 == "" ? 0 : double.Parse(var__main_m7, cul)) > 0.0)
{
// With m7 of 8 and consumption 5, m7 becomes 3 and the record 0. A following record of 10 then
// becomes 7 and m7 0. fkkwota is recomputed and saved.
if((var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)) >= (var__main_m7 == "" ? 0 : double.Parse(var__main_m7, cul)))
{
var__main_fkzuzycie = __main_fix(((var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)) - (var__main_m7 == "" ? 0 : double.Parse(var__main_m7, cul))).ToString(cul), var__main_zaokr, "8");
var__main_m7 = "0";
}
else
{
var__main_m7 = ((var__main_m7 == "" ? 0 : double.Parse(var__main_m7, cul)) - (var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul))).ToString(cul);
var__main_fkzuzycie =__main_fix("0", var__main_zaokr, "8");
}
var__main_fkkwota =__main_fix(__main_oblicz(((var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul)) - (var__main_fkkorekta == "" ? 0 : double.Parse(var__main_fkkorekta, cul))).ToString(cul), "0"), "2", "9");
__main_fkupdate();
}
else
{
var__main_m6 = ((var__main_m6 == "" ? 0 : double.Parse(var__main_m6, cul)) + (var__main_fkzuzycie == "" ? 0 : double.Parse(var__main_fkzuzycie, cul))).ToString(cul);
}
}


if(LCompareEqual(var__main_lxy, "1") && LCompareEqual(var__main_fkstatus, "0"))
{
// "/" is character 47, below "0", so later status checks of the form > "0" skip these records.
var__main_fkstatus = "/";
__main_fkupdate();
}


if(LCompareEqual(var__main_lxy, "2") && var__main_fkstatus[0] > 48)
{
__main_lprintm(var__main_fknrew + " " + var__main_fknazwa + var__main_fkzuzycie);
}
}
}


// Restores the caller's position and reloads that record so shared fields match it again.
var__main_fkpos = pos;


__main_fkmove0();


return g8;
			}
			catch(Exception __ex__)
			{
				ShowError(__ex__, "_main_liczuz");
				return "";
			}
		}

		/// <summary>
		/// Opens the print file with "1"; any other value finishes the job. Without a prior "1"
		/// call there is no "_main_f1" stream to write.
		/// </summary>
		string __main_otwrap(string var__main_dd) {
			string __main_otwrap = "";
			try
			{
		
if(LCompareEqual(var__main_dd, "1"))
{
if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "print.txt")))
{
System.IO.File.Delete(System.IO.Path.Combine(b4pdir, "print.txt"));
}
// The file is deleted first and then written as UTF-8 without appending, so each print job starts
// empty.
htStreams.Add("_main_f1",new CStreamWriter(System.IO.Path.Combine(b4pdir, "print.txt"), false, System.Text.Encoding.UTF8));
if(__main_cbauto.Checked)
{
__main_oport("1");
}
}
else
{
if(var__main_liniaprn.Length > 0)
{
((StreamWriter)(htStreams["_main_f1"])).WriteLine(var__main_liniaprn);
}
var__main_s = "\r\n";
// Printer choice index 7 gets three extra line breaks as trailing feed.
if(__main_cbdruk.SelectedIndex.ToString(cul) == "7")
{
var__main_s = var__main_s + "\r\n\r\n\r\n";
}
((StreamWriter)(htStreams["_main_f1"])).WriteLine(var__main_s);
if(__main_cbauto.Checked)
{
if(__main_myserial.PortOpen)
{
__main_myserial.Output(var__main_s);
}
__main_oport("0");
}
// The stream is removed after closing so that the next "1" call can register the key again.
if(htStreams.Contains("_main_f1"))
{
((IStream)(htStreams["_main_f1"])).Close();
htStreams.Remove("_main_f1");
System.GC.Collect();
}
var__main_liniaprn = "";
}
			}
			catch(Exception __ex__)
			{
				ShowError(__ex__, "_main_otwrap");
			}
			
			return __main_otwrap;
		}
	}
}
