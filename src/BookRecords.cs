/*
 * Reads fixed-length records from the random-access stream registered as "_main_ffk" into shared
 * string fields, changes them and writes them back, and prints a receipt-confirmation block. The
 * fkmove routines locate a record from the shared fkpos and fkrec values and copy slices of it
 * into the var__main_fk* fields. testdat, podwg and ink7 then read and change those fields and
 * pass them to fkupdate. Text bytes are decoded one at a time through desc2 and then zamienutf,
 * and numbers are kept as strings and parsed with culture cul, an empty string counting as zero.
 * Every method catches its own exceptions, reports them through ShowError and returns an empty
 * string.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
namespace Telnorel
{
public partial class b4p
{
	/// <summary>
	/// Maps a one-character code to a fixed five-character label, comparing case-insensitively
	/// under culture cul. Any other input, including an empty string, returns an empty string.
	/// </summary>
	private string __main_jednrycz(string var__main_sxy)
	{
		try {
			if(var__main_sxy.ToLower(cul) == "y".ToLower(cul)) return "os*mc";
			if(var__main_sxy.ToLower(cul) == "z".ToLower(cul)) return "pojem";
			if(var__main_sxy.ToLower(cul) == "[".ToLower(cul)) return " m-cy";
			if(var__main_sxy.ToLower(cul) == "v".ToLower(cul)) return "os/mc";
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_jednrycz");
			return "";
		}
	}
	/// <summary>
	/// Prints a confirmation block between separator lines. nabyw is called with "-1", so it prints
	/// a custom buyer block only when fkadr is "A". When nothing matches, dfirma stays "0" and the
	/// default buyer lines below are printed instead.
	/// </summary>
	private string __main_potwfv()
	{
		try {
			__main_linia67();
			__main_lprintm("POTWIERDZENIE ODBIORU FAKTURY "+var__main_crach);
			__main_linia67p();
			__main_nabyw((-1).ToString(cul));
			// dfirma is "0" unless nabyw printed a matching entry. The name goes through lefts
			// with 38 minus dlnr, so dlnr "8" gives 30.
			if(var__main_dfirma.ToLower(cul) == "0".ToLower(cul))
			{
			    __main_lprintm("Nabywca "+__main_lefts(var__main_fknrew,(var__main_fknrew.Length-3).ToString(cul))+", "+__main_lefts(var__main_fknazwa,(38-(var__main_dlnr ==""? 0 : double.Parse(var__main_dlnr,cul))).ToString(cul)));
			    __main_lprintm(__main_lefts(var__main_fkadres,"43"));
			}
			// The fourth character of fkgrupa (index 3) decides whether the reading fkstan2 is
			// appended to the payment-term line.
			if(this.Other.SubString(var__main_fkgrupa,3,1) == "W")
			{
			    var__main_s1 = "     Odczyt:"+var__main_fkstan2;
			}else{
			    var__main_s1 = "";
			}
			__main_lprintm("Termin płatności "+__main_sprtp(var__main_fkdata2,var__main_pterm ==""? 0 : double.Parse(var__main_pterm,cul))+var__main_s1);
			__main_linia67p();
			__main_lprintm(__main_dateinc(var__main_datas,"0")+" ..................."+__main_sp("17")+"Kwota do zapłaty");
			// r1 is formatted by fix with "2" and "13" and then followed by the currency suffix.
			__main_lprintm("    data i podpis odbiorcy"+__main_sp("20")+__main_fix(var__main_r1,"2","13")+" zł");
			__main_linia67();
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_potwfv");
			return "";
		}
	}

	/// <summary>
	/// Cuts a field from sss at start iii with length jjj (both numeric strings, empty meaning 0)
	/// and turns any minus sign into a negative value. For example "  12.50-" becomes " 12.50 ",
	/// which parses to -12.5. Text without a minus is returned as cut, not reformatted.
	/// </summary>
	private string __main_msubstring(string var__main_sss,string var__main_iii,string var__main_jjj)
	{
		try {
			var__main_sss = this.Other.SubString(var__main_sss,(int)(var__main_iii ==""? 0 : double.Parse(var__main_iii,cul)),(int)(var__main_jjj ==""? 0 : double.Parse(var__main_jjj,cul)));
			if(var__main_sss.IndexOf("-",0) > -1)
			{
			    return (Double.Parse(var__main_sss.Replace("-"," "),cul)*(-1)).ToString(cul);
			}else{
			    return var__main_sss;
			}
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_msubstring");
			return "";
		}
	}
	/// <summary>
	/// When p255 is "1", byte values are inverted before decoding, so "65" becomes "190"; otherwise
	/// the value passes through unchanged. An empty b counts as 0 and gives "255" when inverted.
	/// </summary>
	private string __main_desc2(string var__main_b)
	{
		try {
			if(var__main_p255.ToLower(cul) == "1".ToLower(cul))
			{
			    return (255-(var__main_b ==""? 0 : double.Parse(var__main_b,cul))).ToString(cul);
			}else{
			    return var__main_b;
			}
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_desc2");
			return "";
		}
	}
	/// <summary>
	/// Loads record fkpos, counted from 1, of length fkrec from "_main_ffk" and fills every field
	/// used by the printing and update code. The offset is fkpos*fkrec - fkrec, so fkpos "3" with
	/// fkrec "256" reads from byte 512.
	/// </summary>
	private string __main_fkmove0()
	{
		string var__main_zz = "";
		string var__main_zz1 = "";
		try {
			// zz keeps the record's start offset so single bytes of the name and address can be
			// addressed below.
			var__main_zz = ((var__main_fkpos ==""? 0 : double.Parse(var__main_fkpos,cul))*(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)) - (var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))).ToString(cul);
			var__main_fklinia = this.Other.GetString(((FileStream)htStreams["_main_ffk"]),(long)((var__main_fkpos ==""? 0 : double.Parse(var__main_fkpos,cul))*(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))-(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))),(int)(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)));
			var__main_fknrfabr = this.Other.SubString(var__main_fklinia,9,14);
			var__main_fkstatus = this.Other.SubString(var__main_fklinia,152,1);
			var__main_zz1 = "24";
			var__main_fknazwa = "";
			// The name is read byte by byte from record offsets 24 through 53 (30 bytes) so that
			// each byte can pass through desc2 and zamienutf.
			for(
			;(var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul)) < 54;var__main_zz1 = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+1).ToString(cul))
			{
			    var__main_fknazwa = var__main_fknazwa+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_ffk"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+(var__main_zz ==""? 0 : double.Parse(var__main_zz,cul)))).ToString(cul)));
			}
			var__main_zz1 = "55";
			var__main_fkadres = "";
			// The address uses offsets 55 through 97 (43 bytes) and is decoded the same way.
			for(
			;(var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul)) < 98;var__main_zz1 = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+1).ToString(cul))
			{
			    var__main_fkadres = var__main_fkadres+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_ffk"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+(var__main_zz ==""? 0 : double.Parse(var__main_zz,cul)))).ToString(cul)));
			}
			// The remaining fields are sliced from the record string by zero-based start and
			// length and kept as raw text.
			var__main_fknrew = this.Other.SubString(var__main_fklinia,0,8);
			var__main_fknip = this.Other.SubString(var__main_fklinia,101,13);
			var__main_fkgodzina = this.Other.SubString(var__main_fklinia,98,1);
			var__main_fkminuta = this.Other.SubString(var__main_fklinia,99,1);
			var__main_fkdata1 = this.Other.SubString(var__main_fklinia,115,8);
			var__main_fkdata2 = this.Other.SubString(var__main_fklinia,123,8);
			var__main_fkgrupa = this.Other.SubString(var__main_fklinia,132,4);
			var__main_fkwiw = this.Other.SubString(var__main_fklinia,136,5);
			var__main_fkwks = this.Other.SubString(var__main_fklinia,141,5);
			var__main_fkadr = this.Other.SubString(var__main_fklinia,146,1);
			var__main_fkwis = this.Other.SubString(var__main_fklinia,147,4);
			var__main_fkopst = this.Other.SubString(var__main_fklinia,151,1);
			var__main_fkind = this.Other.SubString(var__main_fklinia,154,8);
			var__main_fklg = this.Other.SubString(var__main_fklinia,199,1);
			var__main_fkstan1 = this.Other.SubString(var__main_fklinia,163,8);
			var__main_fkstan2 = this.Other.SubString(var__main_fklinia,172,8);
			var__main_fkzuzycie = this.Other.SubString(var__main_fklinia,181,8);
			var__main_fkkwota = this.Other.SubString(var__main_fklinia,190,9);
			var__main_fkkorekta = this.Other.SubString(var__main_fklinia,201,7);
			var__main_fkinkas = this.Other.SubString(var__main_fklinia,209,9);
			var__main_fkdlug = this.Other.SubString(var__main_fklinia,219,9);
			var__main_fkods = this.Other.SubString(var__main_fklinia,228,9);
			var__main_fksrednia = this.Other.SubString(var__main_fklinia,238,6);
			var__main_fkpodl = this.Other.SubString(var__main_fklinia,245,5);
			// Debt and correction carry their sign as a minus character. Replacing it with a space
			// and negating gives the value, so "    45.00-" becomes -45.
			if(var__main_fkdlug.IndexOf("-",0) > -1)
			{
			    var__main_fkdlug = (Double.Parse(var__main_fkdlug.Replace("-"," "),cul)*(-1)).ToString(cul);
			}
			if(var__main_fkkorekta.IndexOf("-",0) > -1)
			{
			    var__main_fkkorekta = (Double.Parse(var__main_fkkorekta.Replace("-"," "),cul)*(-1)).ToString(cul);
			}
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_fkmove0");
			return "";
		}
	}

	/// <summary>
	/// Performs the same record load as fkmove0 but fills fewer fields. Name and address are
	/// decoded only when qx is "true" and the status character is above "0"; otherwise they stay
	/// empty. With qx "true", an empty status makes the index throw, so the catch reports it and
	/// the fields after it are not read.
	/// </summary>
	private string __main_fkmove0rap(string var__main_qx)
	{
		string var__main_zz = "";
		string var__main_zz1 = "";
		try {
			var__main_zz = ((var__main_fkpos ==""? 0 : double.Parse(var__main_fkpos,cul))*(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)) - (var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))).ToString(cul);
			var__main_fklinia = this.Other.GetString(((FileStream)htStreams["_main_ffk"]),(long)((var__main_fkpos ==""? 0 : double.Parse(var__main_fkpos,cul))*(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))-(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))),(int)(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)));
			var__main_fkstatus = this.Other.SubString(var__main_fklinia,152,1);
			var__main_fknazwa = "";
			var__main_fkadres = "";
			if(var__main_qx.ToLower(cul) == "true".ToLower(cul) && var__main_fkstatus[0] > "0"[0])
			{
			    var__main_zz1 = "24";
			    for(
			    ;(var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul)) < 54;var__main_zz1 = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+1).ToString(cul))
			    {
			        var__main_fknazwa = var__main_fknazwa+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_ffk"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+(var__main_zz ==""? 0 : double.Parse(var__main_zz,cul)))).ToString(cul)));
			    }
			    var__main_zz1 = "55";
			    for(
			    ;(var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul)) < 98;var__main_zz1 = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+1).ToString(cul))
			    {
			        var__main_fkadres = var__main_fkadres+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_ffk"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+(var__main_zz ==""? 0 : double.Parse(var__main_zz,cul)))).ToString(cul)));
			    }
			}
			var__main_fknrew = this.Other.SubString(var__main_fklinia,0,8);
			var__main_fkgodzina = this.Other.SubString(var__main_fklinia,98,1);
			var__main_fkminuta = this.Other.SubString(var__main_fklinia,99,1);
			var__main_fkdata2 = this.Other.SubString(var__main_fklinia,123,8);
			var__main_fkgrupa = this.Other.SubString(var__main_fklinia,132,4);
			var__main_fkopst = this.Other.SubString(var__main_fklinia,151,1);
			var__main_fkind = this.Other.SubString(var__main_fklinia,154,8);
			var__main_fkstan2 = this.Other.SubString(var__main_fklinia,172,8);
			var__main_fkzuzycie = this.Other.SubString(var__main_fklinia,181,8);
			var__main_fkkwota = this.Other.SubString(var__main_fklinia,190,9);
			var__main_fkkorekta = this.Other.SubString(var__main_fklinia,201,7);
			var__main_fkinkas = this.Other.SubString(var__main_fklinia,209,9);
			var__main_fkdlug = this.Other.SubString(var__main_fklinia,219,9);
			var__main_fkods = this.Other.SubString(var__main_fklinia,228,9);
			var__main_fkpodl = this.Other.SubString(var__main_fklinia,245,5);
			if(var__main_fkdlug.IndexOf("-",0) > -1)
			{
			    var__main_fkdlug = (Double.Parse(var__main_fkdlug.Replace("-"," "),cul)*(-1)).ToString(cul);
			}
			if(var__main_fkkorekta.IndexOf("-",0) > -1)
			{
			    var__main_fkkorekta = (Double.Parse(var__main_fkkorekta.Replace("-"," "),cul)*(-1)).ToString(cul);
			}
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_fkmove0rap");
			return "";
		}
	}
	/// <summary>
	/// Reads a record partly: status, fknrew and fkpodl are always refreshed. b "1" also decodes
	/// fknrfabr, the name and the address, and b "2" loads the money fields and signs the debt. Any
	/// other value, such as the "0" that testdat passes, reads only those first three fields.
	/// </summary>
	private string __main_fkmove2(string var__main_b)
	{
		string var__main_zz = "";
		string var__main_zz1 = "";
		try {
			var__main_fklinia = this.Other.GetString(((FileStream)htStreams["_main_ffk"]),(long)((var__main_fkpos ==""? 0 : double.Parse(var__main_fkpos,cul))*(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)) - (var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))),(int)(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)));
			var__main_fkstatus = this.Other.SubString(var__main_fklinia,152,1);
			var__main_fknrew = this.Other.SubString(var__main_fklinia,0,8);
			var__main_fkpodl = this.Other.SubString(var__main_fklinia,245,5);
			if(var__main_b.ToLower(cul) == "1".ToLower(cul))
			{
			    var__main_zz = ((var__main_fkpos ==""? 0 : double.Parse(var__main_fkpos,cul))*(var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul)) - (var__main_fkrec ==""? 0 : double.Parse(var__main_fkrec,cul))).ToString(cul);
			    var__main_fknrfabr = this.Other.SubString(var__main_fklinia,9,14);
			    var__main_zz1 = "24";
			    var__main_fknazwa = "";
			    for(
			    ;(var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul)) < 54;var__main_zz1 = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+1).ToString(cul))
			    {
			        var__main_fknazwa = var__main_fknazwa+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_ffk"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+(var__main_zz ==""? 0 : double.Parse(var__main_zz,cul)))).ToString(cul)));
			    }
			    var__main_zz1 = "55";
			    var__main_fkadres = "";
			    for(
			    ;(var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul)) < 98;var__main_zz1 = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+1).ToString(cul))
			    {
			        var__main_fkadres = var__main_fkadres+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_ffk"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))+(var__main_zz ==""? 0 : double.Parse(var__main_zz,cul)))).ToString(cul)));
			    }
			}
			if(var__main_b.ToLower(cul) == "2".ToLower(cul))
			{
			    var__main_fkinkas = this.Other.SubString(var__main_fklinia,209,9);
			    var__main_fkkwota = this.Other.SubString(var__main_fklinia,190,9);
			    var__main_fkdlug = this.Other.SubString(var__main_fklinia,219,9);
			    var__main_fkods = this.Other.SubString(var__main_fklinia,228,9);
			    if(var__main_fkdlug.IndexOf("-",0) > -1)
			    {
			        var__main_fkdlug = (Double.Parse(var__main_fkdlug.Replace("-"," "),cul)*(-1)).ToString(cul);
			    }
			}
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_fkmove2");
			return "";
		}
	}
	/// <summary>
	/// Walks records 1 through fkcount. For each record with status "1" whose fknrew starts with
	/// the current prefix, it reloads the record fully, sets its date to datas, recomputes the
	/// amount and writes it back.
	/// </summary>
	private string __main_testdat()
	{
		string var__main_nrew = "";
		string var__main_zz = "";
		double var__main_zz1 = 0;
		double var__main_zz2 = 0;
		try {
			// The prefix comes from lefts with dlnr minus 3. If it is empty, IndexOf returns 0 for
			// every record, so all records with status "1" are updated.
			var__main_nrew = __main_lefts(var__main_fknrew,((var__main_dlnr ==""? 0 : double.Parse(var__main_dlnr,cul))-3).ToString(cul));
			// The loop overwrites fkpos and all fk fields, so the starting position is saved here
			// and the record is reloaded at the end.
			var__main_l = var__main_fkpos;
			var__main_zz = "1";
			var__main_zz1 = var__main_fkcount ==""? 0 : double.Parse(var__main_fkcount,cul);
			var__main_zz2 = var__main_zz ==""? 0 : double.Parse(var__main_zz,cul);
			while(var__main_zz2 <= var__main_zz1)
			{
			    var__main_fkpos = var__main_zz;
			    __main_fkmove2("0");
			    if(var__main_fknrew.IndexOf(var__main_nrew,0).ToString(cul) == "0" && var__main_fkstatus.ToLower(cul) == "1".ToLower(cul))
			    {
			        __main_fkmove0();
			        var__main_fkdata2 = var__main_datas;
			        // For example, zuzycie "120" and korekta "20" pass "100" to oblicz. Its
			        // result, formatted by fix with "2" and "9", is also copied to fkinkas.
			        var__main_fkkwota = __main_fix(__main_oblicz(((var__main_fkzuzycie ==""? 0 : double.Parse(var__main_fkzuzycie,cul)) - (var__main_fkkorekta ==""? 0 : double.Parse(var__main_fkkorekta,cul))).ToString(cul),"0"),"2","9");
			        var__main_fkinkas = var__main_fkkwota;
			        __main_fkupdate();
			    }
			    // zz2 drives the loop and zz carries the same number as text for fkpos.
			    var__main_zz = (++var__main_zz2).ToString(cul);
			}
			var__main_fkpos = var__main_l;
			__main_fkmove("0");
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_testdat");
			return "";
		}
	}
	/// <summary>
	/// Moves the correction into consumption on the current record. With stan2 500, korekta 30 and
	/// zuzycie 40, stan2 becomes 490 and zuzycie 30, both formatted by fix with zaokr and then
	/// written by fkupdate. The fields must already be loaded from that record.
	/// </summary>
	private string __main_podwg()
	{
		try {
			var__main_fkstan2 = __main_fix(((var__main_fkstan2 ==""? 0 : double.Parse(var__main_fkstan2,cul)) + (var__main_fkkorekta ==""? 0 : double.Parse(var__main_fkkorekta,cul)) - (var__main_fkzuzycie ==""? 0 : double.Parse(var__main_fkzuzycie,cul))).ToString(cul),var__main_zaokr,(-8).ToString(cul));
			var__main_fkzuzycie = __main_fix(var__main_fkkorekta,var__main_zaokr,(-8).ToString(cul));
			__main_fkupdate();
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_podwg");
			return "";
		}
	}
	/// <summary>
	/// For a positive fkinkas, asks pobrac for a status based on the amount, debt and ods. Only a
	/// result whose first character is above "3" becomes the new status; godz then runs, the record
	/// is saved and rachzb receives fknrew. Otherwise nothing is written, and an empty result from
	/// pobrac makes the index throw, which the catch reports.
	/// </summary>
	private string __main_ink7()
	{
		try {
			var__main_s = "";
			if((var__main_fkinkas ==""? 0 : double.Parse(var__main_fkinkas,cul)) > 0)
			{
			    var__main_s = __main_pobrac(var__main_fkinkas,var__main_fkdlug,var__main_fkods);
			    if(var__main_s[0] > "3"[0])
			    {
			        var__main_fkstatus = var__main_s;
			        __main_godz();
			    }else{
			        return "";
			    }
			}else{
			    return "";
			}
			__main_fkupdate();
			__main_rachzb(var__main_fknrew);
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_ink7");
			return "";
		}
	}
	
	/// <summary>
	/// Prints buyer lines from an address file and sets dfirma to "1" if at least one line is
	/// printed, which lets potwfv skip its default lines. It does anything only when fkadr is "A"
	/// or typ is above 0, and typ "0" also prints the payer line first.
	/// </summary>
	private string __main_nabyw(string var__main_typ)
	{
		string var__main_zz = "";
		string var__main_zz1 = "";
		string var__main_x = "";
		string var__main_n = "";
		string var__main_t = "";
		double var__main_zz2 = 0;
		double var__main_zz3 = 0;
		try {
			var__main_dfirma = "0";
			if(var__main_fkadr.ToLower(cul) == "A".ToLower(cul) || (var__main_typ ==""? 0 : double.Parse(var__main_typ,cul)) > 0)
			{
			    if(var__main_typ.ToLower(cul) == "0".ToLower(cul))
			    {
			        __main_lprintm("Wpłacający: "+__main_lefts(var__main_fknrew,(var__main_fknrew.Length-3).ToString(cul)));
			    }
			    // The file name is katd, "ADR", four characters of pnrks from index 2, and ".ODB",
			    // resolved under b4pdir, and a missing file prints nothing. "_main_cxc" must not
			    // already be in htStreams, since Add would throw.
			    var__main_s1 = var__main_katd+"ADR"+this.Other.SubString(var__main_pnrks,2,4)+".ODB";
			    if(File.Exists(Path.Combine(b4pdir,var__main_s1)))
			    {
			        htStreams.Add("_main_cxc",new CStreamRandom(Path.Combine(b4pdir,var__main_s1),FileMode.OpenOrCreate,FileAccess.ReadWrite));
			        // Entries are 75 bytes long, and the count can be fractional. A 160-byte file
			        // gives 2.13, and the loop reads entries 1 and 2.
			        var__main_zz = (new FileInfo(Path.Combine(b4pdir,var__main_s1)).Length/75d).ToString(cul);
			        var__main_s1 = "";
			        // typ below 1 uses the full fknrew as the key, with "!!!" as the shared
			        // prefix. typ 1 or 2 appends "NFV" or "NOT" to lefts of fknrew and uses that
			        // suffix as the prefix, while any other positive typ uses "!!!".
			        if((var__main_typ ==""? 0 : double.Parse(var__main_typ,cul)) < 1)
			        {
			            var__main_s = var__main_fknrew;
			            var__main_s1 = "";
			        }else{
			            var__main_s = __main_lefts(var__main_fknrew,(var__main_fknrew.Length-3).ToString(cul));
			            if(var__main_typ.ToLower(cul) == "1".ToLower(cul))
			            {
			                var__main_s1 = "NFV";
			            }
			            if(var__main_typ.ToLower(cul) == "2".ToLower(cul))
			            {
			                var__main_s1 = "NOT";
			            }
			        }
			        var__main_s = var__main_s+var__main_s1;
			        if(var__main_s1.ToLower(cul) == "".ToLower(cul))
			        {
			            var__main_s1 = "!!!";
			        }
			        var__main_zz1 = "1";
			        var__main_zz2 = var__main_zz ==""? 0 : double.Parse(var__main_zz,cul);
			        var__main_zz3 = var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul);
			        while(var__main_zz3 <= var__main_zz2)
			        {
			            var__main_x = this.Other.GetString(((FileStream)htStreams["_main_cxc"]),(long)((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))*75-75),8);
			            // An entry matches when its first 8 bytes equal the key under
			            // CompareEqual, or when they begin with the shared prefix. Shared entries
			            // therefore print for every buyer.
			            if(CompareEqual(var__main_s,var__main_x) || var__main_x.IndexOf(var__main_s1,0).ToString(cul) == "0")
			            {
			                // A matching entry is decoded byte by byte. Then 64 characters from
			                // index 9 are kept, and "#DATAWYST#" is replaced by the formatted
			                // fkdata2 before printing.
			                var__main_n = ((var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))*75-75).ToString(cul);
			                var__main_t = "";
			                for(
			                ;(var__main_n ==""? 0 : double.Parse(var__main_n,cul)) < (var__main_zz1 ==""? 0 : double.Parse(var__main_zz1,cul))*75;var__main_n = ((var__main_n ==""? 0 : double.Parse(var__main_n,cul))+1).ToString(cul))
			                {
			                    var__main_t = var__main_t+__main_zamienutf(__main_desc2(this.Other.GetByte(((FileStream)htStreams["_main_cxc"]),(long)(var__main_n ==""? 0 : double.Parse(var__main_n,cul))).ToString(cul)));
			                }
			                var__main_t = this.Other.SubString(var__main_t,9,64);
			                var__main_t = var__main_t.Replace("#DATAWYST#",__main_dateinc(var__main_fkdata2,"0"));
			                __main_lprintm(var__main_t);
			                var__main_dfirma = "1";
			            }
			            var__main_zz1 = (++var__main_zz3).ToString(cul);
			        }
			        // The stream is closed and unregistered so that the next call can add
			        // "_main_cxc" again.
			        if(htStreams.Contains("_main_cxc"))
			        {
			            ((IStream)htStreams["_main_cxc"]).Close();
			            htStreams.Remove("_main_cxc");
			            System.GC.Collect();
			        }
			    }
			}
			return "";
		} catch(Exception ErrorCatched) {
			ShowError(ErrorCatched,"_main_nabyw");
			return "";
		}
	}
}
}
