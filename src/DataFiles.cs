/*
 * Reads fixed-layout ODB record files from b4pdir into the form's string fields, and writes
 * collector printouts and a printer test page. Every file name is prefixed with var__main_kat.
 * Each stream is added to htStreams under a key such as "_main_fxx", read by absolute byte offset,
 * then closed and removed, so the same key can be opened again by the next read. __main_infoodb
 * chains __main_firma calls into one printout, while __main_open0 must run first to fill the
 * settings the other code reads. Every method catches all exceptions, reports them through
 * ShowError and returns "".
 */
using System;
using System.Windows.Forms;
using System.IO;

using Telnorel.EnhancedControls;

namespace Telnorel
{
    public partial class b4p
    {
        #region "MAIN"

        #region PROCEDURES
		/// <summary>
		/// Returns "0" when INKASENT.ODB is missing, "-1" after a successful load and "" after an
		/// error. CENNIK.ODB is decoded only while var__main_czytp is "0", and czytp is then set to
		/// "1" so later calls skip the decoding.
		/// </summary>
		private String __main_open0()
		{
			// Offsets and counters are kept as culture-formatted strings and converted with Num at
			// each use; s doubles as the return value.
			String s = "", idx = "", di = "", dm = "", va = "", vo = "", vk = "", dxxx = "";
			// Num turns an empty string into 0 instead of letting double.Parse throw.
			Func<String, double> Num = x => x == "" ? 0d : double.Parse(x, cul);
			try
			{
				// Builds a yyyymmdd date by zero-padding the year to 4 digits and the month and
				// day to 2 digits before passing it to __main_fill0.
				var__main_datas = __main_fill0(__main_fix(DateTime.Now.Year.ToString(cul), "0","4") +__main_fix(DateTime.Now.Month.ToString(cul), "0","2") +__main_fix(DateTime.Now.Day.ToString(cul), "0","2"));
				
				if (File.Exists(Path.Combine(b4pdir,var__main_kat + "INKASENT.ODB")))
				{
				  htStreams.Add("_main_fxx"
  				  ,new CStreamRandom(Path.Combine(b4pdir,var__main_kat + "INKASENT.ODB")
				  ,FileMode.OpenOrCreate
				  ,FileAccess.ReadWrite));
					
					// Decodes bytes 0 to 15 (16 bytes) one at a time through __main_zamienutf into
					// the collector name.
					s="0";
					var__main_inkasen="";
					do
					{
						var__main_inkasen+= __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(s)).ToString(cul));
						s=(Num(s) + 1).ToString(cul);
					}
					while (!(Num(s) >=16));
					
					
					// The field at offset 17 is 23 characters long; the field at offset 41 is 6
					// characters, right-padded with spaces and trimmed below.
					var__main_kodnip=Other.GetString((FileStream)htStreams["_main_fxx"], 17, 23);
					var__main_haslo=Other.GetString((FileStream)htStreams["_main_fxx"], 41, 6);
					{ if (htStreams.Contains("_main_fxx")) { ((IStream)htStreams["_main_fxx"]).Close(); htStreams.Remove("_main_fxx"); System.GC.Collect(); } }
					while (var__main_haslo.Length > 0 && var__main_haslo[var__main_haslo.Length - 1].ToString(cul) == " ")
					{
						var__main_haslo = Other.SubString(var__main_haslo, 0, var__main_haslo.Length - 1);
					}
					// The password box and its label are shown only when a non-blank password
					// remains after trimming, and the box is cleared each time.
					if (LCompareEqual(var__main_haslo, ""))
					{
						__main_thaslo.Visible =false;
						__main_lhaslo.Visible =false;
					}
					else
					{
						__main_thaslo.Visible =true;
						__main_lhaslo.Visible =true;
						__main_thaslo.Text="";
					}
				}
				else
				{
					__main_info( "Brak pliku INKASENT.ODB");
					return "0";
				}
				
				if (File.Exists(Path.Combine(b4pdir,var__main_kat + "CENNIK.ODB")))
				{
					if (LCompareEqual(var__main_czytp, "0"))
					{
						
						  htStreams.Add("_main_fxx"
  				  ,new CStreamRandom(Path.Combine(b4pdir,var__main_kat + "CENNIK.ODB")
				  ,FileMode.OpenOrCreate
				  ,FileAccess.ReadWrite));
						
						// The settings block sits 373 bytes before the end of the file. For a
						// 1000-byte file, s is 627, va spans 627..765, sciek spans bytes 702..707
						// and ryczmc is taken from byte 709.
						s=(new FileInfo(Path.Combine(b4pdir,var__main_kat + "CENNIK.ODB")).Length - 373).ToString(cul);
						va= Other.GetString((FileStream)htStreams["_main_fxx"],(long)Num(s), 139);
						idx=(Num(s) + 75).ToString(cul);
						var__main_sciek="";
						do
						{
							var__main_sciek=var__main_sciek +  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 81)));
						
						
						// Subtracting 48 from the byte turns an ASCII digit into its numeric
						// value.
						var__main_ryczmc= (Other.GetByte((FileStream)htStreams["_main_fxx"], (long)(Num(s) + 82)) - 48).ToString(cul);
						// s moves past the 139-byte va block. The next eight text fields are each
						// 26 bytes long and start 27 bytes apart, at s+3, s+30, ..., s+192, with
						// one separator byte between them.
						s=(Num(s) + 139).ToString(cul);
						
						idx=(Num(s) + 3).ToString(cul);
						var__main_ostxt="";
						do
						{
							var__main_ostxt+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 29)));
						
						idx=(Num(s) + 30).ToString(cul);
						var__main_osgw="";
						do
						{
							var__main_osgw+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 56)));
						
						idx=(Num(s) + 57).ToString(cul);
						var__main_osgs="";
						do
						{
							var__main_osgs+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 83)));
						
						idx=(Num(s) + 84).ToString(cul);
						var__main_oscw="";
						do
						{
							var__main_oscw+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 110)));
						
						idx=(Num(s) + 111).ToString(cul);
						var__main_ostxt8="";
						do
						{
							var__main_ostxt8+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 137)));
						
						idx=(Num(s) + 138).ToString(cul);
						var__main_osgw8="";
						do
						{
							var__main_osgw8+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 164)));
						
						idx=(Num(s) + 165).ToString(cul);
						var__main_osgs8="";
						do
						{
							var__main_osgs8+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 191)));
						
						idx=(Num(s) + 192).ToString(cul);
						var__main_oscw8="";
						do
						{
							var__main_oscw8+=  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxx"], (long)Num(idx)).ToString(cul));
							idx=(Num(idx) + 1).ToString(cul);
						}
						while (!(Num(idx) >=(Num(s) + 218)));
						
						{ if (htStreams.Contains("_main_fxx")) { ((IStream)htStreams["_main_fxx"]).Close(); htStreams.Remove("_main_fxx"); System.GC.Collect(); } }
						 
						// va is split into 8-character flag groups starting at offsets 3, 12, 21,
						// ... (9 apart). Each group below is read by character position, and most
						// flags become "1" or "0".
						dxxx= Other.SubString(va, 3, 8);
						dm= Other.SubString(va, 12, 8);
						di= Other.SubString(va, 21, 8);
						var__main_kwiu= Other.SubString(va, 30, 8);
						var__main_swww= Other.SubString(va, 39, 8);
						var__main_swws= Other.SubString(va, 48, 8);
						var__main_swwx= Other.SubString(va, 57, 8);
						vk= Other.SubString(va, 66, 8);
						var__main_zmgr= Other.SubString(va, 81, 1);
						var__main_swww8= Other.SubString(va, 102, 8);
						var__main_swws8= Other.SubString(va, 111, 8);
						var__main_swwx8= Other.SubString(va, 120, 8);
						var__main_param= Other.SubString(va, 129, 8);
						vo= Other.SubString(va, 93, 8);
						
						if (__main_lefts(dxxx, "1") == "T")
						{
							var__main_pkod = "1";
						}
						else
						{
							var__main_pkod = "0";
						}
						
						// The second flag character is a digit count; values above 3 are split
						// further after this block.
						var__main_pilr= (dxxx[1].ToString(cul)[0] - 48).ToString(cul);
						if (dxxx[2].ToString(cul) =="N")
						{
							var__main_ppotw = "0";
						}
						else
						{
							var__main_ppotw = "1";
						}
						if (dxxx[4].ToString(cul) =="T")
						{
							var__main_smieci = "1";
						}
						else
						{
							var__main_smieci = "0";
						}
						if (dxxx[5].ToString(cul) =="T")
						{
							var__main_p255 = "1";
						}
						else
						{
							var__main_p255 = "0";
						}
						
						var__main_zaklad = dxxx[6].ToString(cul);
						// opst keeps the character's numeric code, not the character itself; it is
						// mapped to 0..3 further down.
						var__main_opst= ((int)dxxx[7].ToString(cul)[0]).ToString(cul);
						
						if (dm[0].ToString(cul) !="N")
						{
							var__main_czypobrac = "1";
						}
						else
						{
							var__main_czypobrac = "0";
						}
						
						if (dm[1].ToString(cul) !="N")
						{
							var__main_nrewfv = "1";
						}
						else
						{
							var__main_nrewfv = "0";
						}
						
						if (dm[2].ToString(cul) !="N")
						{
							var__main_znetto = "1";
						}
						else
						{
							var__main_znetto = "0";
						}
						
						if (dm[3].ToString(cul) =="T")
						{
							var__main_tylkoq = "1";
						}
						else
						{
							var__main_tylkoq = "0";
						}
						
						if (dm[4].ToString(cul) =="T")
						{
							var__main_korekta = "1";
						}
						else
						{
							var__main_korekta = "0";
						}
						
						if (di[1].ToString(cul) =="T")
						{
							var__main_sumods = "1";
						}
						else
						{
							var__main_sumods = "0";
						}
						
						if (vk[0].ToString(cul) !="N")
						{
							var__main_wystfv = "1";
						}
						else
						{
							var__main_wystfv = "0";
						}
						
						if (vk[2].ToString(cul) =="0")
						{
							var__main_zaokr = "0";
						}
						else
						{
							var__main_zaokr = "1";
						}
						
						if (vk[3].ToString(cul) =="N")
						{
							var__main_vatk = "1";
						}
						else
						{
							var__main_vatk = "0";
						}
						
						if (vo[2].ToString(cul) =="T")
						{
							var__main_opstd = "1";
						}
						else
						{
							var__main_opstd = "0";
						}
						
						if (vo[3].ToString(cul) =="1")
						{
							var__main_grvopst = "0";
						}
						else
						{
							var__main_grvopst = "1";
						}
						
						// md takes a single digit, and a 0 is replaced by 2 just below.
						var__main_md=(double.Parse(dm[5].ToString(cul), cul) + 0d).ToString(cul);
						
						if (LCompareEqual(var__main_md, "0"))
						{
							var__main_md = "2";
						}
						
						var__main_pterm=(double.Parse(Other.SubString(dm, 6, 2), cul) + 0d).ToString(cul);
						var__main_typopst=(double.Parse(di[0].ToString(cul), cul) + 0d).ToString(cul);
						// Six digits scaled by 0.01, so "001250" gives 12.5.
						var__main_pods=((double.Parse(Other.SubString(di, 2, 6), cul) * 0.01)).ToString(cul);
						var__main_blil=(double.Parse(vk[4].ToString(cul), cul) + 0d).ToString(cul);
						var__main_blmc=vk[5].ToString(cul);
						var__main_blkw=(double.Parse(Other.SubString(vk, 6, 2), cul) + 0d).ToString(cul);
						var__main_ktr=(double.Parse(vo[0].ToString(cul), cul) + 0d).ToString(cul);
					}
					
					// A digit of 4 or more sets the copy flag and keeps the remainder. For
					// example, 6 gives pkopia "1" and pilr "2".
					if ((Num(var__main_pilr)) > 3)
					{
						var__main_pkopia = "1";
						var__main_pilr= ((Num(var__main_pilr)) - 4).ToString(cul);
					}
					else
					{
						var__main_pkopia = "0";
					}
					
					// Three specific character codes map to 1, 2 and 3. Any other code above 3
					// falls to 0 in the next check, and codes 0..3 are kept.
					if (LCompareEqual(var__main_opst, "84"))
					{
						var__main_opst = "1";
					}
					
					if (LCompareEqual(var__main_opst, "116"))
					{
						var__main_opst = "2";
					}
					
					if (LCompareEqual(var__main_opst, "77"))
					{
						var__main_opst = "3";
					}
					
					if ((Num(var__main_opst)) > 3)
					{
						var__main_opst = "0";
					}
					
					var__main_czytp = "1";
					var__main_dlnr = "8";
					var__main_cwsc = "0";
					
					// cwsc is "1" only for the "1" and "C" values of zaklad; "R" sets rr to "-1"
					// instead.
					if (LCompareEqual(var__main_zaklad, "1") || LCompareEqual(var__main_zaklad, "C"))
					{
						var__main_cwsc = "1";
					}
					
					if (LCompareEqual(var__main_zaklad, "R"))
					{
						var__main_rr = (-1).ToString(cul);
					}
				}
				s= (-1).ToString(cul);
			}
			catch (Exception ee)
			{
				{ if (htStreams.Contains("_main_fxx")) { ((IStream)htStreams["_main_fxx"]).Close(); htStreams.Remove("_main_fxx"); System.GC.Collect(); } }
				ShowError(ee, "_main_open0");
				s="";
			}
			return s;
		}

		/// <summary>
		/// Scans FIRMA.ODB as 72-byte records. Each record whose 2-character key matches
		/// var__main_kt has its text passed to __main_mlinialn. var__main_dfirma ends as "1" if any
		/// record matched, and the method returns "".
		/// </summary>
		private String __main_firma(String var__main_kt)
		{
			String s = "", id = "", ikod = "", k = "", tx = "";
			double iln, id1;
			Func<String, double> Num = x => x == "" ? 0d : double.Parse(x, cul);
			try
			{
				s= var__main_kt;
				var__main_dfirma="0";
				
				// A one-character key is padded with a space so it can match the 2-byte keys
				// stored in the file.
				if (s.Length.ToString(cul) =="1")
				{
					s+= " ";
				}
				
				htStreams.Add("_main_fxxx"
				,new CStreamRandom(Path.Combine(b4pdir,var__main_kat + "FIRMA.ODB")
				,FileMode.OpenOrCreate
				,FileAccess.ReadWrite));
				
				// The record count can be fractional. The loop runs while the counter is not above
				// it, so a 150-byte file (about 2.08 records) scans records 1 and 2.
				id= (new FileInfo(Path.Combine(b4pdir,var__main_kat + "FIRMA.ODB")).Length / 72d).ToString(cul);
				ikod="1";
				iln= Num(id);
				id1=Num(ikod);
				
				while (!(id1 >iln))
				{
					// The key sits at record offsets 68..69. For record 2 that is bytes 140 and
					// 141.
					k= Other.GetString((FileStream)htStreams["_main_fxxx"], (long)(Num(ikod) * 72 - 4), 2);
					
					if (CompareEqual(s, k))
					{
						id=(Num(ikod) * 72 - 72).ToString(cul);
						tx="";
						
						// Decodes the first 67 bytes of the record (record offsets 0..66), so for
						// record 2 that is bytes 72..138; offset 67 is left out.
						while (!(Num(id) >=(Num(ikod) * 72 - 5)))
						{
							tx=tx +  __main_zamienutf(Other.GetByte((FileStream)htStreams["_main_fxxx"], (long)Num(id)).ToString(cul));
							id=(Num(id) + 1).ToString(cul);
						}
						
						// For the "0 " key the text is printed only when the key's second
						// character equals the first character of var__main_fkgrupa or is a space.
						if (LCompareEqual(s, "0 "))
						{
							if (k[1].ToString(cul) == var__main_fkgrupa[0].ToString(cul) || k[1].ToString(cul) ==" ")
							{
								__main_mlinialn( tx);
							}
						}
						else
						{
							__main_mlinialn( tx);
						}
						
						var__main_dfirma = "1";
					}
					
					// id1 and ikod move together; ikod is the string form used for the offset
					// arithmetic above.
					ikod=(++id1).ToString(cul);
				}
				
				{ if (htStreams.Contains("_main_fxxx")) { ((IStream)htStreams["_main_fxxx"]).Close(); htStreams.Remove("_main_fxxx"); System.GC.Collect(); } }
				s="";
			}
			catch (Exception ee)
			{
				{ if (htStreams.Contains("_main_fxxx")) { ((IStream)htStreams["_main_fxxx"]).Close(); htStreams.Remove("_main_fxxx"); System.GC.Collect(); } }
				ShowError(ee, "_main_firma");
				s="";
			}
			return s;
		}

		/// <summary>
		/// Builds a customer information slip in var__main_liniaprn inside __main_otwrap("1") and
		/// __main_otwrap("0"). It writes the slip to the "_main_f1" stream, which must already be
		/// in htStreams when the WriteLine runs, and prints at once only when the auto checkbox is
		/// unchecked.
		/// </summary>
		private String __main_infoodb()
		{
			String s;
			Func<String, double> Num = x => x == "" ? 0d : double.Parse(x, cul);
			try
			{
				var__main_liniaprn = "";
				__main_otwrap( "1");
				__main_linia67();
				__main_firma( "3");
				__main_lprintm( "Data: " +  DateTime.Now.ToString(dateFormat, cul) 
				+ "  Czas: " +  DateTime.Now.ToString(timeFormat, cul) + "  Inkasent: " + var__main_inkasen);
				__main_linia67p();
				
				// Name, address and balance are printed only if the operator answers yes. The
				// balance block appears only when the debt or the interest is positive, and its
				// total is their sum.
				if ( __main_taknie( "Drukować nazwę, adres i saldo odbiorcy?") == "1")
				{
					__main_lprintm( "Odb. " + var__main_fknrew + "-" + __main_lefts(var__main_fknazwa, "30"));
					__main_lprintm( var__main_fkadres);
					
					if ((Num(var__main_fkdlug)) > 0 || (Num(var__main_fkods)) > 0)
					{
						__main_lprintm( "Saldo  :" + __main_fix(var__main_fkdlug, "2","9"));
						__main_lprintm( "Odsetki:" + __main_fix(var__main_fkods, "2","9"));
						__main_lprintm( "-----------------");
						__main_lprintm( "Razem  :" + __main_fix((Num(var__main_fkdlug) + Num(var__main_fkods)).ToString(cul), "2", "9"));
						__main_linia67p();
					}
				}
				
				__main_mlinia( "| Rozliczenie do dnia " + __main_dateinc(var__main_fkdata1, "0"));
				
				// The fourth character of the group selects the branch: "W" prints the meter
				// reading and the "3W" FIRMA records, and any other value prints the "3R" records.
				// Each branch prints its own notice when __main_firma found no matching record.
				if (Other.SubString(var__main_fkgrupa, 3, 1) == "W")
				{
					__main_mlinialn("       Stan " + var__main_fkstan1 + __main_sp("14") +  "|");
					__main_linia67p();
					__main_firma("3W");
					
					if (LCompareEqual(var__main_dfirma, "0"))
					{
						__main_lprintm( "Ze względu na brak możliwości dokonania odczytu prosimy podać");
						__main_lprintm( "aktualny stan wodomierza osobiście lub telefonicznie.");
					}
				}
				else
				{
					__main_mlinialn( __main_sp("34") +  "|");
					__main_linia67p();
					__main_firma( "3R");
					
					if (LCompareEqual(var__main_dfirma, "0"))
					{
						__main_lprintm( "Ze względu na brak możliwości dokonania rozliczenia za wodę");
						__main_lprintm( "prosimy zgłosić się pod w/w adres zakładu w terminie 14 dni.");
					}
				}
				
				__main_linia67();
				// Calling with "0" matches records keyed "0 ", and the next call matches "0"
				// followed by the group's first character.
				__main_firma( "0");
				__main_firma( "0" + __main_lefts( var__main_fkgrupa, "1"));
				((StreamWriter)htStreams["_main_f1"]).WriteLine(var__main_liniaprn + "\r\n");
				// liniaprn is cleared after the write so the next slip starts empty.
				var__main_liniaprn="";
				__main_otwrap( "0");
				
				if (LCompareEqual(__main_cbauto.Checked.ToString(cul).ToLower(cul), "false"))
				{
					__main_wydruk();
				}
				s="";
			}
			catch (Exception ee)
			{
				ShowError(ee, "_main_infoodb");
				s="";
			}
			return s;
		}

		/// <summary>
		/// Recreates print.txt as a UTF-8 test page containing the printer name, a line of Polish
		/// letters and a bar-code line, then sends it with __main_wydruk.
		/// </summary>
		private String __main_testdr()
		{
			String s;
			try
			{
				if (File.Exists(Path.Combine(b4pdir,"print.txt")))
				{
					File.Delete(Path.Combine(b4pdir,"print.txt"));
				}
				htStreams.Add("_main_f1"
				,new CStreamWriter(Path.Combine(b4pdir,"print.txt")
				,false
				,System.Text.Encoding.UTF8));
				((StreamWriter)htStreams["_main_f1"]).WriteLine(var__main_reset + "Wydruk testowy dla drukarki: " + __main_cbdruk.Items[(int)__main_cbdruk.SelectedIndex].ToString());
				((StreamWriter)htStreams["_main_f1"]).WriteLine("Polskie znaki: AĄCĆEĘLŁNŃOÓSŚZŹŻ aącćeęlłnńoósśzźż");
				// A 24-digit sample is prefixed with the result of __main_ibanck to form a full
				// account number for the bar-code test.
				var__main_s1="123456789012345678901234";
				var__main_s1= __main_ibanck(var__main_s1) +  var__main_s1;
				var__main_liniaprn = "";
				var__main_sx = "";
				((StreamWriter)htStreams["_main_f1"]).WriteLine(__main_drukkod(var__main_s1) + var__main_s1);
				var__main_liniaprn = "";
				var__main_sx = "";
				var__main_s = "\r\n";
				
				// Printer choice index 7 gets three extra line breaks after the closing "\r\n".
				if (__main_cbdruk.SelectedIndex.ToString(cul) == "7")
				{
					var__main_s+= "\r\n\r\n\r\n";
				}
				
				((StreamWriter)htStreams["_main_f1"]).WriteLine(var__main_s);
				{ if (htStreams.Contains("_main_f1")) { ((IStream)htStreams["_main_f1"]).Close(); htStreams.Remove("_main_f1"); System.GC.Collect(); } }
				
				// The stream is closed before __main_wydruk so that print.txt is fully written
				// when it is sent.
				__main_wydruk();
				s="";
			}
			catch (Exception ee)
			{
				{ if (htStreams.Contains("_main_f1")) { ((IStream)htStreams["_main_f1"]).Close(); htStreams.Remove("_main_f1"); System.GC.Collect(); } }
				ShowError(ee, "_main_testdr");
				s="";
			}
			return s;
		}

		/// <summary>
		/// Stores the current hour and minute as single characters offset by 32, so hour 0 becomes
		/// a space and minute 14 becomes character code 46.
		/// </summary>
		private String __main_godz()
		{
			String s;
			try
			{
				var__main_fkgodzina=((char)(ushort)((DateTime.Now.Hour + 32))).ToString(cul);
				var__main_fkminuta=((char)(ushort)((DateTime.Now.Minute + 32))).ToString(cul);
				s="";
			}
			catch (Exception ee)
			{
				ShowError(ee, "_main_godz");
				s="";
			}
			return s;
		}

		/// <summary>
		/// Returns the first nxy characters of dx. An empty dx, or an nxy below 1, gives "".
		/// </summary>
		private String __main_lefts(String var__main_dx, String var__main_nxy)
		{
			Func<String, double> Num = x => x == "" ? 0d : double.Parse(x, cul);
			try
			{
				if (LCompareEqual(var__main_dx, ""))
				{
					return "";
				}
				
				if ((Num(var__main_nxy)) < 1)
				{
					return "";
				}
				
				return Other.SubString(var__main_dx, 0, (int)(Num(var__main_nxy)));
			}
			catch (Exception ee)
			{
				ShowError(ee, "_main_lefts");
				return "";
			}
		}

		/// <summary>
		/// Returns the last nxy characters of dx. An empty dx, or an nxy longer than dx, gives "".
		/// </summary>
		private String __main_rights(String var__main_dx, String var__main_nxy)
		{
			Func<String, double> Num = x => x == "" ? 0d : double.Parse(x, cul);
			try
			{
				if (LCompareEqual(var__main_dx, ""))
				{
					return "";
				}
				
				if ((Num(var__main_nxy)) > var__main_dx.Length)
				{
					return "";
				}
				
				// The start index is the length minus the count, so for "12345" with "2" it is 3
				// and the result is "45".
				return Other.SubString(var__main_dx, (int)(var__main_dx.Length - (Num(var__main_nxy))), (int)(Num(var__main_nxy)));
			}
			catch (Exception ee)
			{
				ShowError(ee, "_main_rights");
				return "";
			}
		}

		#endregion

		#endregion

    }
}
