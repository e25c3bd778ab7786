using Microsoft.WindowsCE.Forms;
using Telnorel;
using Telnorel.EnhancedControls;
using System.Windows.Forms;
namespace Telnorel{
public partial class b4p {
/// <summary>
/// The argument is only used as a prefix filter when var__main_fkind starts with Z. Both the normal
/// path and the catch set y to "", so the method always returns an empty string; exceptions are
/// passed to ShowError instead of being thrown.
/// </summary>
private string __main_rachzb(string var__main_sxty) {
// The locals are "0"/"1" flags or numeric strings. a and b record that an interest or balance line
// was printed; c holds var__main_fkods from a position; e is a loop counter kept as a string; i
// keeps the invoice total before adjustments; m is a snapshot of the status.
string
a="",
b="",
c="",
d="",
e="",
g="",
i="",
m="",
o="",
p="",
r="",
s="",
t="",
u="";
			double v,w;
			string y;
try {
// var__main_l is the pass count. var__main_ll counts finished passes and is rebuilt as "1" and
// then "2" by the double-to-string step at the end of each pass, so the string comparison at the
// loop head matches exactly.
var__main_czylg="0";
if( LCompareEqual( var__main_pkopia, "1" ) ) { 
var__main_l="2";
} else {
var__main_l="1";
}
var__main_ll="0";
var__main_czydl="0";
var__main_pobrdl="0";
a="0";
b="0";
__main_otwrap( "1" );
var__main_dl="0";
var__main_od="0";
while( !CompareEqual( var__main_ll, var__main_l ) ) { 
__main_infox( "Generowanie FV" );
// Every pass starts these totals at zero before positions are printed, so a second copy does not
// add to the first copy's amounts.
var__main_vat7x=0;
var__main_vat22x=0;
var__main_net7x=0;
var__main_net22x=0;
var__main_net0x=0;
var__main_netzwx=0;
var__main_netnpx=0;
var__main_vat8x=0;
var__main_vat23x=0;
var__main_net8x=0;
var__main_net23x=0;
var__main_kw1="0";
c="0";
var__main_pobrdl="0";
__main_ustnrfv(  );
var__main_czylg="0";
// The first character is upper-cased, so both "z" and "Z" walk all records from 1 to
// var__main_fkcount inclusive. The current position is saved in d and restored afterwards. For
// example, fkcount "3" visits e = "1", "2", "3", and the loop stops when w reaches 4.
if( __main_lefts( var__main_fkind,"1" ).ToUpper( cul ) == "Z" ) { 
d=var__main_fkpos;
e="1";
v = var__main_fkcount == "" ? 0 : double.Parse( var__main_fkcount, cul );
w = e == "" ? 0 : double.Parse( e, cul );
while( w <= v ) {
var__main_fkpos=e;
__main_fkmove2( "0" );
double 
z= var__main_fknrew.IndexOf(var__main_sxty,0) ;
// IndexOf returning 0 means var__main_fknrew starts with the argument: "12345" with "123" is
// printed, while "0123" is skipped. The status character must also be above code 49, the character
// '1'.
if( z.ToString( cul )=="0" && var__main_fkstatus[0] > 49 ) { 
__main_fkmove0(  );
__main_drukpkt(  );
// When several records match, a later match overwrites pobrdl and c, so the last qualifying
// record's values are the ones used.
if( "4589".IndexOf(var__main_fkstatus,0) > -1 ) { 
var__main_pobrdl=var__main_fkdlug;
}
if( "468:".IndexOf(var__main_fkstatus,0) > -1 ) { 
c=var__main_fkods;
}
if( LCompareEqual( var__main_fklg, "!" ) ) { 
var__main_czylg="1";
}
}
double
aa=w = w + 1;
e = aa.ToString( cul );
}
var__main_fkpos=d;
__main_fkmove0(  );
} else {
// For any other kind, only the current record is printed, and the same three captures are made
// from it.
__main_drukpkt(  );
if( "4589".IndexOf(var__main_fkstatus,0) > -1 ) { 
var__main_pobrdl=var__main_fkdlug;
}
if( "468:".IndexOf(var__main_fkstatus,0) > -1 ) { 
c=var__main_fkods;
}
if( LCompareEqual( var__main_fklg, "!" ) ) { 
var__main_czylg="1";
}
}
// The RAZEM line and the running total r1 are built from var__main_kw1, which was reset to "0" at
// the start of the pass.
var__main_r=var__main_kw1;
e="0";
__main_infox( "Podsumowanie" );
// VAT is derived only when var__main_vatk is "1"; otherwise the VAT totals stay 0. When
// var__main_znetto is "1", the totals are net amounts: 100 at 7% gives VAT 7.00. Otherwise they
// are gross amounts: 107 gives 107 - round(107/1.07) = 107 - 100 = 7.
if( LCompareEqual( var__main_vatk, "1" ) ) { 
if( LCompareEqual( var__main_znetto, "1" ) ) { 
var__main_vat7x=double.Parse(  __main_round0( (var__main_net7x*0.07).ToString( cul ), "2" ), cul );
var__main_vat22x=double.Parse(  __main_round0( (var__main_net22x*0.22).ToString( cul ), "2" ), cul );
var__main_vat8x=double.Parse(  __main_round0( (var__main_net8x*0.08).ToString( cul ), "2" ), cul );
var__main_vat23x=double.Parse(  __main_round0( (var__main_net23x*0.23).ToString( cul ), "2" ), cul );
} else {
var__main_vat7x=var__main_net7x-double.Parse(  __main_round0( (var__main_net7x/1.07).ToString( cul ), "2" ), cul );
var__main_vat22x=var__main_net22x-double.Parse(  __main_round0( (var__main_net22x/1.22).ToString( cul ), "2" ), cul );
var__main_vat8x=var__main_net8x-double.Parse(  __main_round0( (var__main_net8x/1.08).ToString( cul ), "2" ), cul );
var__main_vat23x=var__main_net23x-double.Parse(  __main_round0( (var__main_net23x/1.23).ToString( cul ), "2" ), cul );
}
}
// For gross input, net is recovered by subtracting the VAT: 107 - 7 = 100. If VAT was not derived,
// the subtraction leaves the net equal to the gross amount.
if( LCompareEqual( var__main_znetto, "0" ) ) { 
var__main_net7x=double.Parse(  __main_round0( (var__main_net7x-var__main_vat7x).ToString( cul ), "2" ), cul );
var__main_net22x=double.Parse(  __main_round0( (var__main_net22x-var__main_vat22x).ToString( cul ), "2" ), cul );
var__main_net8x=double.Parse(  __main_round0( (var__main_net8x-var__main_vat8x).ToString( cul ), "2" ), cul );
var__main_net23x=double.Parse(  __main_round0( (var__main_net23x-var__main_vat23x).ToString( cul ), "2" ), cul );
}
g="|" + __main_sp( "26" );
__main_lprintm( "Sprzedaż wg stawek VAT            Netto   %      VAT     Brutto " );
// A rate row is printed only when its net exceeds 0.001, so zero and negative buckets are left
// out. The 0%, zw. and np. rows print a fixed 0.00 VAT and show gross equal to net.
if( var__main_net0x + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_net0x.ToString( cul ), "2", "15" ) + "  0     0.00" + __main_fix( var__main_net0x.ToString( cul ), "2", "11" ) + " |" );
} if( var__main_netzwx + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_netzwx.ToString( cul ), "2", "15" ) + " zw.    0.00" + __main_fix( var__main_netzwx.ToString( cul ), "2", "11" ) + " |" );
} if( var__main_netnpx + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_netnpx.ToString( cul ), "2", "15" ) + " np.    0.00" + __main_fix( var__main_netnpx.ToString( cul ), "2", "11" ) + " |" );
} if( var__main_net7x + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_net7x.ToString( cul ), "2", "15" ) + "  7" + __main_fix( var__main_vat7x.ToString( cul ), "2", "9" ) + __main_fix( ( var__main_net7x+var__main_vat7x ).ToString( cul ), "2", "11" ) + " |" );
} if( var__main_net8x + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_net8x.ToString( cul ), "2", "15" ) + "  8" + __main_fix( var__main_vat8x.ToString( cul ), "2", "9" ) + __main_fix( ( var__main_net8x+var__main_vat8x ).ToString( cul ), "2", "11" ) + " |" );
} if( var__main_net22x + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_net22x.ToString( cul ), "2", "15" ) + " 22" + __main_fix( var__main_vat22x.ToString( cul ), "2", "9" ) + __main_fix( ( var__main_net22x+var__main_vat22x ).ToString( cul ), "2", "11" ) + " |" );
} if( var__main_net23x + 0 > 0.001 ) { 
__main_mlinialn( g + __main_fix( var__main_net23x.ToString( cul ), "2", "15" ) + " 23" + __main_fix( var__main_vat23x.ToString( cul ), "2", "9" ) + __main_fix( ( var__main_net23x+var__main_vat23x ).ToString( cul ), "2", "11" ) + " |" );
}
// The gross column of RAZEM is var__main_r rather than the sum of net and VAT, so it does not have
// to match the rows above it.
__main_mlinialn( g + "RAZEM:" + __main_fix( ( var__main_net0x+var__main_netzwx+var__main_netnpx+var__main_net7x+var__main_net22x+var__main_net8x+var__main_net23x ).ToString( cul ), "2", "9" ) + "  X" + __main_fix( ( var__main_vat7x+var__main_vat22x+var__main_vat8x+var__main_vat23x ).ToString( cul ), "2", "9" ) + __main_fix( var__main_r, "2", "11" ) + " |" );
var__main_r1=var__main_r;
var__main_kwotafv=var__main_r1;
__main_lprintm( "Słownie:" + __main_slownie( var__main_r1 ) );
i=var__main_r1;
// Later checks compare m[0] by character code. For example, (int)m[0] >= (int)"7"[0] is true for
// the characters '7', '8', '9', ':' and higher.
m=var__main_fkstatus;
// var__main_czydl is decided only on the first pass, and the second copy reuses it. It becomes "1"
// when dl+od is not positive, the status is at least '4', or anything was collected. Kinds "z" and
// "B" force it to "1". Otherwise the user is asked through __main_taknie.
if( LCompareEqual( var__main_ll, "0" ) ) { 
if( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) )+( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) <= 0 || (int)m[0] >= (int)"4"[0] || ( var__main_pobrdl == "" ? 0 : double.Parse( var__main_pobrdl, cul ) ) > 0 || ( c == "" ? 0 : double.Parse( c, cul ) ) > 0 ) { 
var__main_czydl="1";
} else {
var__main_czydl="0";
}
if( __main_lefts( var__main_fkind,"1" ) == "z" || __main_lefts( var__main_fkind,"1" ) == "B" ) { 
var__main_czydl="1";
} else if( LCompareEqual( var__main_czydl, "0" ) ) { 
var__main_czydl=__main_taknie( "Dlug jako informacja" );
}
}
// When dl+od is at or below -0.01, both lines are printed and both amounts are always added. For
// example, r1 "200" with dl "-50" and od "0" gives "150".
if( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) )+( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) <= -0.01 ) { 
__main_lprintm( __main_sp( "35" ) + "Saldo rozliczenia:" + __main_fix( var__main_dl, "2", "10" ) );
b="0";
if( ( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) > 0 ) { 
__main_lprintm( __main_sp( "45" ) + "Odsetki:" + __main_fix( var__main_od, "2", "10" ) );
a="1";
}
var__main_r1=( ( var__main_r1 == "" ? 0 : double.Parse( var__main_r1, cul ) )+( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) )+( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) ).ToString( cul );
} else {
// A non-zero balance is added to r1 only when it was collected with status '7' or higher, or when
// nothing was collected, czydl is "0" and the status is '4' or lower. b is set only for a positive
// balance.
if( !LCompareEqual( var__main_dl, "0" ) ) { 
if( ( var__main_pobrdl == "" ? 0 : double.Parse( var__main_pobrdl, cul ) ) > 0 && (int)m[0] >= (int)"7"[0] ) { 
o="1";
} else {
o="0";
}
if( LCompareEqual( var__main_czydl, "0" ) && LCompareEqual( var__main_pobrdl, "0" ) && (int)m[0] <= (int)"4"[0] ) { 
p="1";
} else {
p="0";
}
if( LCompareEqual( o, "1" ) || LCompareEqual( p, "1" ) ) { 
__main_lprintm( __main_sp( "35" ) + "Saldo rozliczenia:" + __main_fix( var__main_dl, "2", "10" ) );
if( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) ) > 0 ) { 
b="1";
}
var__main_r1=( ( var__main_r1 == "" ? 0 : double.Parse( var__main_r1, cul ) )+( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) ) ).ToString( cul );
}
}
// Interest follows the same pattern using c. It is also added when var__main_sumods is "1" and the
// status is below '4'.
if( ( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) > 0 ) { 
if( ( c == "" ? 0 : double.Parse( c, cul ) ) > 0 && (int)m[0] >= (int)"7"[0] ) { 
o="1";
} else {
o="0";
}
if( LCompareEqual( var__main_czydl, "0" ) && LCompareEqual( c, "0" ) && (int)m[0] <= (int)"4"[0] ) { 
p="1";
} else {
p="0";
}
if( LCompareEqual( var__main_sumods, "1" ) && (int)m[0] < (int)"4"[0] ) { 
r="1";
} else {
r="0";
}
if( LCompareEqual( o, "1" ) || LCompareEqual( p, "1" ) || LCompareEqual( r, "1" ) ) { 
__main_lprintm( __main_sp( "45" ) + "Odsetki:" + __main_fix( var__main_od, "2", "10" ) );
a="1";
var__main_r1=( ( var__main_r1 == "" ? 0 : double.Parse( var__main_r1, cul ) )+( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) ).ToString( cul );
}
}
}
__main_mlinia( "  " + var__main_prnw1 + var__main_prnsp );
// A zero or negative r1 is labelled as overpayment.
if( ( var__main_r1 == "" ? 0 : double.Parse( var__main_r1, cul ) ) > 0 ) { 
__main_mlinia( "DO ZAPŁATY:" );
} else {
__main_mlinia( "  NADPŁATA:" );
}
__main_mlinialn( __main_fix( var__main_r1, "2", "9" ) + var__main_prnw0 );
if( System.Math.Abs( ( i == "" ? 0 : double.Parse( i, cul ) )-( var__main_r1 == "" ? 0 : double.Parse( var__main_r1, cul ) ) ) > 0 ) { 
__main_lprintm( "Słownie:" + __main_slownie( var__main_r1 ) );
}
__main_lprintm( "Termin płatności " + __main_sprtp( var__main_fkdata2, var__main_pterm == "" ? 0 : double.Parse( var__main_pterm, cul ) ) );
// A status of '7' or higher switches from the issuer line to the cash-collected lines.
if( (int)m[0] < (int)"7"[0] ) { 
__main_lprintm( "************  Fakturę wystawił " + var__main_inkasen + "  **************" );
} else {
__main_lprintm( "********** Kwotę" + __main_fix( var__main_r1, "2", "10" ) + " pobrał " + var__main_inkasen + "*************" );
}
if( (int)m[0] >= (int)"7"[0] ) { 
__main_mlinialn( var__main_prnw1 + "Zapłacono gotówką " + __main_fix( var__main_r1, "2", "9" ) );
__main_mlinialn( "        w dniu " + __main_dateinc( var__main_fkdata2, "0" ) + var__main_prnw0 );
}
if( __main_lefts( var__main_fkind,"1" ) == "z" || __main_lefts( var__main_fkind,"1" ) == "B" ) { 
s="1";
} else {
s="0";
}
if( LCompareEqual( s, "1" ) ) { 
__main_lprintm( "******* Faktura płatna przelewem z rachunku bankowego *********" );
} else {
__main_firma( "IA" );
if( LCompareEqual( var__main_dfirma, "1" ) ) { 
__main_drukiban(  );
}
}
if( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) ) > 0 ) { 
if( LCompareEqual( var__main_pobrdl, "0" ) && LCompareEqual( var__main_czydl, "1" ) ) { 
o="1";
} else {
o="0";
}
if( ( var__main_pobrdl == "" ? 0 : double.Parse( var__main_pobrdl, cul ) ) > 0 && (int)m[0] < (int)"7"[0] ) { 
p="1";
} else {
p="0";
}
if( LCompareEqual( o, "1" ) || LCompareEqual( p, "1" ) ) { 
__main_mlinialn( "|          Saldo:" + __main_fix( var__main_dl, "2", "9" ) + " |" );
b="1";
}
}
if( ( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) > 0 ) { 
if( ( c == "" ? 0 : double.Parse( c, cul ) ) > 0 && (int)m[0] < (int)"7"[0] ) { 
t="1";
} else {
t="0";
}
if( LCompareEqual( c, "0" ) || LCompareEqual( t, "1" ) ) { 
if( LCompareEqual( var__main_sumods, "0" ) && (int)m[0] < (int)"7"[0] && LCompareEqual( var__main_czydl, "1" ) ) { 
u="1";
} else {
u="0";
}
if( LCompareEqual( var__main_sumods, "1" ) && ( c == "" ? 0 : double.Parse( c, cul ) ) > 0 && (int)m[0] < (int)"7"[0] ) { 
o="1";
} else {
o="0";
}
if( LCompareEqual( u, "1" ) || LCompareEqual( m, "7" ) || LCompareEqual( o, "1" ) ) { 
u="1";
} else {
u="0";
}
if( LCompareEqual( u, "1" ) ) { 
__main_mlinialn( "|        Odsetki:" + __main_fix( var__main_od, "2", "9" ) + " |" );
a="1";
if( LCompareEqual( b, "1" ) ) { 
__main_mlinialn( "|        ----------------- |" );
__main_mlinialn( "|          Razem:" + __main_fix( ( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) )+( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) ).ToString( cul ), "2", "9" ) + " |" );
}
var__main_od="0";
}
}
}
// When anything was collected, dl and od are cleared whatever the status, so the following steps
// print nothing more for them.
if( ( var__main_pobrdl == "" ? 0 : double.Parse( var__main_pobrdl, cul ) )+( c == "" ? 0 : double.Parse( c, cul ) ) > 0 ) { 
if( (int)m[0] < (int)"7"[0] ) { 
var__main_r="0";
__main_mlinialn( var__main_prnw1 + "Pobrano" + __main_fix( ( ( var__main_pobrdl == "" ? 0 : double.Parse( var__main_pobrdl, cul ) )+( c == "" ? 0 : double.Parse( c, cul ) )+( var__main_r == "" ? 0 : double.Parse( var__main_r, cul ) ) ).ToString( cul ), "2", "9" ) + var__main_prnw0 );
}
var__main_dl="0";
var__main_od="0";
} else {
if( LCompareEqual( var__main_czydl, "1" ) && LCompareEqual( var__main_sumods, "0" ) ) { 
o="1";
} else {
o="0";
}
if( (int)m[0] > (int)"4"[0] || LCompareEqual( o, "1" ) ) { 
var__main_od="0";
}
}
// Clearing b and a after __main_nabyw keeps a later pass from reporting the same amount again
// unless it prints the line afresh.
if( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) ) > 0 && LCompareEqual( b, "1" ) ) { 
__main_nabyw( "1" );
b="0";
}
if( ( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) > 0 && LCompareEqual( a, "1" ) ) { 
__main_nabyw( "2" );
a="0";
}
if( ( var__main_pobrdl == "" ? 0 : double.Parse( var__main_pobrdl, cul ) ) > 0 ) { 
var__main_dl="0";
}
if( ( c == "" ? 0 : double.Parse( c, cul ) ) > 0 ) { 
var__main_od="0";
}
// Any remaining positive dl+od after the clears above calls __main_firma("3D").
if( ( var__main_dl == "" ? 0 : double.Parse( var__main_dl, cul ) )+( var__main_od == "" ? 0 : double.Parse( var__main_od, cul ) ) > 0 ) { 
__main_firma( "3D" );
}
if( LCompareEqual( var__main_fkopst, "X" ) ) { 
__main_firma( "4P" );
}
if( LCompareEqual( var__main_fkopst, "Y" ) ) { 
__main_firma( "5P" );
}
// The counter is parsed, incremented and written back as a string; with empty ll treated as 0, the
// first pass yields "1".
var__main_ll=( ( var__main_ll == "" ? 0 : double.Parse( var__main_ll, cul ) )+1 ).ToString( cul );
__main_mlinialn( "" );
}
// After the loop, m, r1 and s hold the last pass's values. For a positive r1 without transfer
// payment, slips are numbered 1 to var__main_pilr: "2" prints drukodc("1") and drukodc("2"), while
// an empty value prints none.
__main_infox( "Druk odcinków" );
if( (int)m[0] > (int)"6"[0] ) { 
__main_firma( "3T" );
} else if( ( var__main_r1 == "" ? 0 : double.Parse( var__main_r1, cul ) ) > 0 ) { 
__main_firma( "3N" );
if( LCompareEqual( s, "0" ) ) { 
e="1";
__main_odcnag(  );
while( ( e == "" ? 0 : double.Parse( e, cul ) ) <= ( var__main_pilr == "" ? 0 : double.Parse( var__main_pilr, cul ) ) ) { 
__main_mlinialn( "" );
__main_drukodc( e );
e=( ( e == "" ? 0 : double.Parse( e, cul ) )+1 ).ToString( cul );
}
}
__main_mlinialn( "" );
if( LCompareEqual( var__main_ppotw, "1" ) ) { 
__main_potwfv(  );
}
} else {
__main_mlinialn( "" );
}
// Because && short-circuits, the user is asked about blank forms only when var__main_blil is
// positive.
if( ( var__main_blil == "" ? 0 : double.Parse( var__main_blil, cul ) ) > 0 && __main_taknie( "Druk blankietów oplat?" ) == "1" ) { 
__main_blankiet(  );
}
__main_infox( "" );
__main_otwrap( "0" );
// Checked.ToString() yields "True" or "False", so __main_wydruk runs only when the checkbox is
// unchecked.
if( ( __main_cbauto.Checked.ToString( cul ) ) .ToLower( cul ) == "false" ) { 
__main_wydruk(  );
}
y = "";
} catch(System.Exception x) { 
ShowError( x, "_main_rachzb" );y = "";
}
			return y;
}
}

}
