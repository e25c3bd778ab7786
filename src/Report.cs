/*
 * Prints an inkasent settlement report. It walks every record of an open file and filters by a day
 * of month and a status set chosen on the form. Each selected record gets one padded line, and its
 * counts and amounts are added into one of three category slots. After the loop the file stream is
 * closed and per-category summaries are printed. Grand totals are then gathered into slot 1 and
 * shown in a prompt that can trigger a printout. Two date helpers move a record date to the end of
 * a month, quarter or year, using a month's day count.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Telnorel.EnhancedControls;

namespace Telnorel
{
	public partial class b4p
	{
		/// <summary>
		/// Returns "" on every path. The report goes out through __main_lprintm and related
		/// helpers, and errors are shown through ShowError rather than thrown.
		/// </summary>
		private string __main_rapdruk()
		{
			string var__main_return="";
			string var__main_wa="";
int var__main_l=0;
			string var__main_yy="";
			string var__main_mz="";
			string var__main_rapodczyt="";
			string var__main_podl="";
			string var__main_dtlis="";
			string var__main_ide="";
			string var__main_kwide="";
			string var__main_b="";
			string var__main_r="";
			string var__main_s="";
string var__main_ii="";
int var__main_i=0;
int var__main_lk=0;
			double var__main_ks=0,var__main_lk_max=0;
try
{
				// wa ends as 0, 1 or 2 from the last checked radio button, and later picks the
				// status filter string yy.
				var__main_wa="0";
				if(__main_rb1.Checked)
				{
					var__main_wa="0";
				}
				if(__main_rb2.Checked)
				{
					var__main_wa="1";
				}
				if(__main_rb3.Checked)
				{
					var__main_wa="2";
				}
				var__main_dtlis=__main_tbdata1.Text;
				// A blank day field, or one whose first char sorts before '0', becomes a single
				// space, which later lets every day pass the filter.
				if((LCompareEqual(var__main_dtlis,""))){
					var__main_dtlis=" ";
				}
				if((var__main_dtlis[0]<(double)"0"[0])){
					var__main_dtlis=" ";
				}
				if((var__main_dtlis[0]>=(double)"0"[0])){
					// A single digit is padded, so "5" becomes "05" and can match the last two
					// chars of the record date.
					if((var__main_dtlis.Length==1)){
						var__main_dtlis="0"+var__main_dtlis;
					}
				}
				// Only two-char values are range checked. For example, "32" shows an error, clears
				// the field and ends the report before anything is opened or printed.
				if((var__main_dtlis.Length==2)){
					if(((var__main_dtlis=="" ? 0 : double.Parse(var__main_dtlis,cul))>31)){
						__main_info("Zły dzień "+var__main_dtlis);
						__main_tbdata1.Text="";
						__main_tbdata1.Refresh();
						__main_ustawfocus();
						var__main_return="";
return var__main_return;
					}
				}
				// Stored as "true" or "false"; "true" adds a name and address line under each
				// printed record.
				var__main_rapodczyt=__main_cbnazwaiadres.Checked.ToString(cul).ToLower(cul);
				// If __main_otwks returns "0", the report stops here, before counters are reset or
				// output is started.
				if((LCompareEqual(__main_otwks(),"0")))
				{
					var__main_return="";
return var__main_return;
				}
				__main_cbklient.SelectedIndex=10;
				var__main_ide="0";
				// Clears slots 0 to 2 of each counter array. ide and l advance together, so ide is
				// always the string form of l.
				var__main_lk_max=2;
				var__main_l=(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul));
				while(var__main_l<=var__main_lk_max)
				{
					var__main_odb[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_odc[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_rach[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_wpl[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_kwota[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_kwotan[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_kwods[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (0);
					var__main_ide=(var__main_l+1).ToString(cul);
					var__main_l=var__main_l+1;
				}
				// These calls lay out the report header: open the output, rules and author, then
				// the title, book and date lines, and the column heads.
				__main_otwrap("1");
				__main_linia67();
				__main_autorrap();
				__main_linia67();
				var__main_podl="0";
				var__main_s=(__main_rb1.Checked?__main_rb1.Text:(__main_rb2.Checked?__main_rb2.Text:__main_rb3.Text));
				__main_lprintm("Rozliczenie inkasenta "+var__main_inkasen+" Pozycje:"+Other.SubString(var__main_s,2,16));
				__main_lprintm("Książka "+var__main_pnrks+"    Data: "+DateTime.Now.ToString(dateFormat, cul)+" "+DateTime.Now.ToString(timeFormat, cul)+"    Z dnia: "+var__main_dtlis);
				__main_linia67();
				__main_lprintm("Odbiorca   Data+godz TP  Odczyt2  Zużycie  Faktura  Inkas zł ");
				__main_linia67();
				// yy lists the status chars a record needs to get a printed line: all of them,
				// "13" only, or "456789:" only.
				if((LCompareEqual(var__main_wa,"0"))){
					var__main_yy="13456789:";
				}
				if((LCompareEqual(var__main_wa,"1"))){
					var__main_yy="13";
				}
				if((LCompareEqual(var__main_wa,"2"))){
					var__main_yy="456789:";
				}
				var__main_ii="1";
				// Records are numbered from 1 to fkcount. fkpos is set before __main_fkmove0rap so
				// that call works on the current record.
				var__main_lk_max=(var__main_fkcount=="" ? 0 : double.Parse(var__main_fkcount,cul));
				var__main_i=(int)(var__main_ii=="" ? 0 : double.Parse(var__main_ii,cul));
				while(var__main_i<=var__main_lk_max)
				{
					__main_infox("Pozycja: "+var__main_ii+"/"+var__main_fkcount);
					var__main_fkpos=var__main_ii;
					__main_fkmove0rap(var__main_rapodczyt);
					// mz is the status char minus 48, so '1' gives 1, '9' gives 9 and ':' gives
					// 10.
					var__main_mz=((double)(var__main_fkstatus[0]-48)).ToString(cul);
					// A record passes when no day is set, or when the last two chars of fkdata2
					// equal the day.
					if((LCompareEqual(var__main_dtlis," ") || LCompareEqual(var__main_dtlis,__main_rights(var__main_fkdata2,"2")))){
						// When the first char of fkopst is below 88 or equal to 113, the record
						// goes to slot 0 (marker space) or slot 2 (marker "s"), split by the first
						// char of fkgrupa. Otherwise it goes to slot 1 with marker "x".
						if(((var__main_fkopst[0]<88) || (LCompareEqual(((int)var__main_fkopst[0]).ToString(cul),"113")))){
							if(((Other.SubString(var__main_fkgrupa,(int) (0),(int) (1))[0])<88)){
								var__main_ide="0";
								var__main_s=" ";
							}
							else{
								var__main_ide="2";
								var__main_s="s";
							}
						}
						else{
							var__main_s="x";
							var__main_ide="1";
						}
						// odb counts every record that passes the day filter, whether it is
						// printed or not.
						var__main_odb[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (var__main_odb[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+1);
						// Only statuses found in yy are printed and added into the other counters.
						// Other records get a __main_mlinia call with a char 0 string instead.
						if((var__main_yy.IndexOf(var__main_fkstatus,0)>=0))
						{
							var__main_kwide=var__main_fkinkas;
							// The padding after fknrew uses 12 minus dlnr, and chars 6 and 7 of
							// fkdata2 follow it.
							var__main_b="| "+var__main_fknrew+__main_sp((12-(var__main_dlnr=="" ? 0 : double.Parse(var__main_dlnr,cul))).ToString(cul))+Other.SubString(var__main_fkdata2,(int) (6),(int) (2))+__main_godzs()+__main_fix(var__main_pterm,"0","3")+var__main_s+" "+var__main_fkstan2+" ";
							var__main_b=var__main_b+var__main_fkzuzycie+" "+(var__main_fkpodl[0]).ToString(cul)+" ";
							// For statuses above 1, the line gets an index part and then an amount
							// r. The layout of the index part depends on whether the first char of
							// zaklad is above 64.
							if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))>1))
							{
								if((var__main_zaklad[0]>64)){
									var__main_b=var__main_b+Other.SubString(var__main_fkind,2,5)+"/"+Other.SubString(var__main_fkind,(int) (7),(int) (1));
								}
								else{
									var__main_b=var__main_b+Other.SubString(var__main_fkind,2,3)+" "+Other.SubString(var__main_fkind,(int) (5),(int) (3));
								}
								// r starts at "0". Status 3 takes fkkwota and statuses 7 to 10
								// take fkinkas. Then 4 and 8 add fkdlug and fkods, 5 and 9 add
								// fkdlug, and 6 and 10 add fkods. For example, status 8 with
								// fkinkas 50, fkdlug 10 and fkods 2 gives 62.
								var__main_r="0";
								if((var__main_fkpodl.IndexOf("P9",0)>=0)){
									var__main_podl=((var__main_podl=="" ? 0 : double.Parse(var__main_podl,cul))+1).ToString(cul);
								}
								if((LCompareEqual(var__main_mz,"3"))){
									var__main_r=var__main_fkkwota;
								}
								if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))>6)){
									var__main_r=var__main_fkinkas;
								}
								if((LCompareEqual(var__main_mz,"4") || LCompareEqual(var__main_mz,"8"))){
									var__main_r=((var__main_r=="" ? 0 : double.Parse(var__main_r,cul))+(var__main_fkdlug=="" ? 0 : double.Parse(var__main_fkdlug,cul))+(var__main_fkods=="" ? 0 : double.Parse(var__main_fkods,cul))).ToString(cul);
								}
								if((LCompareEqual(var__main_mz,"5") || LCompareEqual(var__main_mz,"9"))){
									var__main_r=((var__main_r=="" ? 0 : double.Parse(var__main_r,cul))+(var__main_fkdlug=="" ? 0 : double.Parse(var__main_fkdlug,cul))).ToString(cul);
								}
								if((LCompareEqual(var__main_mz,"6") || LCompareEqual(var__main_mz,"10"))){
									var__main_r=((var__main_r=="" ? 0 : double.Parse(var__main_r,cul))+(var__main_fkods=="" ? 0 : double.Parse(var__main_fkods,cul))).ToString(cul);
								}
								// The suffix is the char at position mz-1 of the marker string, so
								// statuses 2 and 3 get a space and 4 to 10 get the later chars.
								var__main_b=var__main_b+__main_fix(var__main_r,"2","10")+Other.SubString("   zdo*#DO",(int) ((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))-1),(int) (1));
							}
							// Pads the line to 66 chars before the closing bar.
							var__main_b=var__main_b+__main_sp((66-var__main_b.Length).ToString(cul))+"|";
							__main_mlinialn(var__main_b);
							if((LCompareEqual(var__main_rapodczyt,"true"))){
								__main_lprintm(var__main_fknazwa+" "+Other.SubString(var__main_fkadres,(int) (0),(int) (30)));
							}
							// Per-slot counters: odc counts printed lines, rach counts statuses
							// above 1 and wpl counts statuses above 3.
							var__main_odc[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (var__main_odc[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+1);
							if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))>1))
							{
								var__main_rach[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (var__main_rach[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+1);
							}
							if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))>3))
							{
								var__main_wpl[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(int) (var__main_wpl[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+1);
							}
							// kwide holds fkinkas. When positive, it goes into kwotan for statuses
							// 3 to 6 and into kwota for statuses 7 to 10.
							if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))<7)){
								if((var__main_kwide=="" ? 0 : double.Parse(var__main_kwide,cul))>0){
									if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))>2))
									{
										var__main_kwotan[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(var__main_kwotan[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+(var__main_kwide=="" ? 0 : double.Parse(var__main_kwide,cul)));
									}
								}
							}
							if(((var__main_mz=="" ? 0 : double.Parse(var__main_mz,cul))>6)){
								if((var__main_kwide=="" ? 0 : double.Parse(var__main_kwide,cul))>0){
									var__main_kwota[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(var__main_kwota[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+(var__main_kwide=="" ? 0 : double.Parse(var__main_kwide,cul)));
								}
							}
							// Debt adds into kwota for statuses 4, 5, 8 and 9, and interest into
							// kwods for 4, 6, 8 and 10, matching how r was built.
							if((LCompareEqual(var__main_mz,"4") || LCompareEqual(var__main_mz,"5") || LCompareEqual(var__main_mz,"8") || LCompareEqual(var__main_mz,"9"))){
								var__main_kwota[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(var__main_kwota[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+(var__main_fkdlug=="" ? 0 : double.Parse(var__main_fkdlug,cul)));
							}
							if((LCompareEqual(var__main_mz,"4") || LCompareEqual(var__main_mz,"6") || LCompareEqual(var__main_mz,"8") || LCompareEqual(var__main_mz,"10"))){
								var__main_kwods[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]=(var__main_kwods[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]+(var__main_fkods=="" ? 0 : double.Parse(var__main_fkods,cul)));
							}
						}
						else{
							__main_mlinia(((char)0).ToString(cul));
						}
					}
					else{
						__main_mlinia(((char)0).ToString(cul));
					}
					var__main_ii=(var__main_i+1).ToString(cul);
					var__main_i=var__main_i+1;
				}
				// The record stream is closed and removed from htStreams once all records are
				// read.
				if(htStreams.Contains("_main_ffk")){((IStream)htStreams["_main_ffk"]).Close(); htStreams.Remove("_main_ffk"); System.GC.Collect();}
				var__main_ide="0";
				var__main_ks=2;
				var__main_lk=(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul));
				while(var__main_lk<=var__main_ks)
				{
					// A summary is printed only for slots with at least one printed line.
					if(((var__main_odc[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]>0)))
					{
						__main_rapsuma(var__main_ide,(var__main_odb[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul),(var__main_odc[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul),(var__main_rach[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul),(var__main_wpl[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul),(var__main_kwota[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul),(var__main_kwotan[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul),(var__main_kwods[(int)(var__main_ide=="" ? 0 : double.Parse(var__main_ide,cul))]).ToString(cul));
					}
					var__main_ide=(var__main_lk+1).ToString(cul);
					var__main_lk=var__main_lk+1;
				}
				// podl counts printed records with status above 1 whose fkpodl contains "P9".
				if(((var__main_podl=="" ? 0 : double.Parse(var__main_podl,cul))>0))
				{
					__main_lprintm("W tym odczyty podliczników>9000:"+__main_fix(var__main_podl,"0","4"));
				}
				__main_otwrap("0");
				// Grand totals are summed into slot 1, on top of its own value; kwotan is not
				// added. For example, odc of 3, 1 and 2 for slots 0, 1 and 2 gives 6.
				var__main_odc[1]=(int) (var__main_odc[1]+var__main_odc[2]+var__main_odc[0]);
				var__main_odb[1]=(int) (var__main_odb[1]+var__main_odb[2]+var__main_odb[0]);
				var__main_wpl[1]=(int) (var__main_wpl[1]+var__main_wpl[2]+var__main_wpl[0]);
				var__main_rach[1]=(int) (var__main_rach[1]+var__main_rach[2]+var__main_rach[0]);
				var__main_kwota[1]=var__main_kwota[1]+var__main_kwota[2]+var__main_kwota[0];
				var__main_kwods[1]=var__main_kwods[1]+var__main_kwods[2]+var__main_kwods[0];
				// Summary lines are joined with char 13, and the last line has two.
				var__main_b=" Odcz/Odb:"+__main_fix((var__main_odc[1]).ToString(cul),"0","4")+"/"+__main_fix((var__main_odb[1]).ToString(cul),"0","4")+((char)13).ToString(cul);
				var__main_b=var__main_b+"   Fakt/Wpl:"+__main_fix((var__main_rach[1]).ToString(cul),"0","4")+"/"+__main_fix((var__main_wpl[1]).ToString(cul),"0","3")+((char)13).ToString(cul);
				var__main_b=var__main_b+" Kwota zl:"+__main_fix((var__main_kwota[1]).ToString(cul),"2","8")+((char)13).ToString(cul);
				var__main_b=var__main_b+"  Odsetki:"+__main_fix((var__main_kwods[1]).ToString(cul),"2","8")+((char)13).ToString(cul);
				var__main_b=var__main_b+"Razem zl:"+__main_fix((var__main_kwota[1]+var__main_kwods[1]).ToString(cul),"2","8")+((char)13).ToString(cul)+((char)13).ToString(cul);
				__main_infox("");
				// The prompt is skipped when cbauto is checked. Otherwise printing runs only if
				// __main_taknie returns "1".
				if(((!__main_cbauto.Checked) && (__main_taknie(var__main_b+"Wydrukować raport?")=="1")))
				{
					__main_wydruk();
				}
				__main_ustawfocus();
				var__main_return="";
} catch(Exception err) { ShowError(err, "_main_rapdruk"); 
var__main_return="";}
			return var__main_return;
		}

		/// <summary>
		/// Writes a log entry before running the report; rapdruk handles its own errors.
		/// </summary>
		private string __main_braportok_click()
		{
			try
			{
				__main_zapiszlog("Raport inkasenta");
				__main_rapdruk();
				return "";
			}
			catch(Exception err) { ShowError(err, "_main_braportok_click"); return "";}
		}//_main_braportok_click

		/// <summary>
		/// Reads fkdata2 as a four-char year, a two-char month and a two-char day. It returns the
		/// date unchanged when char 3 of fkgrupa is "W", when ryczmc is not above 0, or when fkpodl
		/// starts at or above '1'.
		/// </summary>
		private string __main_ostdz()
		{
			string var__main_data="";
			string var__main_yxy="";
			string var__main_r="";
			try
			{
				var__main_data=var__main_fkdata2;
				if(((Other.SubString(var__main_fkgrupa,(int) (3),(int) (1))=="W")))
				{
					return var__main_data;
				}
				if((((var__main_ryczmc=="" ? 0 : double.Parse(var__main_ryczmc,cul))>0) && ((double)var__main_fkpodl[0]<(double)"1"[0]))){
					// Parsing and adding 0 drops a leading zero, so month "05" becomes "5" and
					// matches the case labels of __main_ostdmc.
					var__main_yxy=(double.Parse(Other.SubString(var__main_data,(int) (4),(int) (2)),cul)+0).ToString(cul);
					var__main_r=Other.SubString(var__main_data,(int) (0),(int) (4));
					// Mode 1 keeps the year and month and sets the day to the month's last. For
					// example, 20230517 gets day 31 from __main_ostdmc.
					if((LCompareEqual(var__main_ryczmc,"1"))){
						var__main_yxy=__main_ostdmc(var__main_yxy,var__main_r);
						var__main_data=__main_fill0(__main_lefts(var__main_data,"6")+__main_fix(var__main_yxy,"0","2"));
					}
					// Mode 2 moves the date to the end of its quarter. The checks run upward so
					// the last true one wins; for example, month 5 gives 0630.
					if((LCompareEqual(var__main_ryczmc,"2"))){
						var__main_data=__main_lefts(var__main_data,"4")+"0331";
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))>3){
							var__main_data=__main_lefts(var__main_data,"4")+"0630";
						}
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))>6){
							var__main_data=__main_lefts(var__main_data,"4")+"0930";
						}
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))>9){
							var__main_data=__main_lefts(var__main_data,"4")+"1231";
						}
					}
					// Mode 3 moves the date to the end of its year.
					if((LCompareEqual(var__main_ryczmc,"3"))){
						var__main_data=__main_lefts(var__main_data,"4")+"1231";
					}
					// Mode 4 moves the date to the end of the previous quarter. Months 1 to 3 go
					// to 1231 of the year before, so 20230215 gives 20221231, and month 5 gives
					// 20230331.
					if((LCompareEqual(var__main_ryczmc,"4"))){
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))<4){
							var__main_data=(double.Parse(__main_lefts(var__main_data,"4"),cul)-1).ToString(cul)+"1231";
						}
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))>3){
							var__main_data=__main_lefts(var__main_data,"4")+"0331";
						}
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))>6){
							var__main_data=__main_lefts(var__main_data,"4")+"0630";
						}
						if((var__main_yxy=="" ? 0 : double.Parse(var__main_yxy,cul))>9){
							var__main_data=__main_lefts(var__main_data,"4")+"0930";
						}
					}
				}
				return var__main_data;
} catch(Exception err) { ShowError(err, "_main_ostdz"); 
return "";}
		}

		/// <summary>
		/// Takes a month number without a leading zero and a year, and returns the month's day
		/// count as a string. Any other month string returns "".
		/// </summary>
		private string __main_ostdmc(string var__main_mxy,string var__main_rxy)
		{
			string var__main_return="";
			bool var__func_ostdmc=false;
			string result="";
			//' months 31 day: 1,3,5,7,8,10,12
			//' months 30 days: 4,6,9,11
			//' months feb
			try
			{
				var__func_ostdmc=false;
				switch(var__main_mxy)
				{
					case "1":result="31";
						var__func_ostdmc=true;
					break;
					case "3":result="31";
						var__func_ostdmc=true;
					break;
					case "5":result="31";
						var__func_ostdmc=true;
					break;
					case "7":result="31";
						var__func_ostdmc=true;
					break;
					case "8":result="31";
						var__func_ostdmc=true;
					break;
					case "10":result="31";
						var__func_ostdmc=true;
					break;
					case "12":result="31";
						var__func_ostdmc=true;
					break;
					case "4":result="30";
						var__func_ostdmc=true;
					break;
					case "6":result="30";
						var__func_ostdmc=true;
					break;
					case "9":result="30";
						var__func_ostdmc=true;
					break;
					case "11":result="30";
						var__func_ostdmc=true;
					break;
					case "2":
						// February gets 29 when the year times 0.25 equals its rounded value, that
						// is, when the year divides by four. For example, 2024 gives 506 both
						// ways, while 2023 gives 505.75 against 506, so 28.
						if(RCompareEqual(System.Math.Round((var__main_rxy=="" ? 0 : double.Parse(var__main_rxy,cul))*0.25,(int) (0)).ToString(cul),((var__main_rxy=="" ? 0 : double.Parse(var__main_rxy,cul))*0.25).ToString(cul)))
						{
							result="29";
							var__func_ostdmc=true;
						}
						else
						{
							result="28";
							var__func_ostdmc=true;
						}
					break;
				}
			var__main_return=result; return var__main_return;
} catch(Exception err) { ShowError(err, "_main_ostdmc"); 
return "";}
		}
	}
}
