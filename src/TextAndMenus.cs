/*
 * Formats amounts, text and report lines and handles several form events of the same partial
 * class. The text helpers spell a number as Polish words, pad numbers to fixed widths and swap
 * Polish letters between character tables. Every report line goes through __main_mlinia, which
 * adds it to var__main_liniaprn and can also send it to the serial port. The click and key
 * handlers move the current record with __main_fkmove and then redraw with __main_ustawekran.
 * Numbers are kept as strings, with an empty string read as 0, and __main_slownie, __main_kod2kod
 * and __main_utf2asc all build their results in the shared field var__main_s, so they must not be
 * nested. Each method catches its exceptions, reports them through ShowError under its own name
 * and returns an empty string.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Telnorel.EnhancedControls;

namespace Telnorel
{
	public partial class b4p
	{
		/// <summary>
		/// Spells the amount in var__main_x digit by digit, from the highest place down, and
		/// finishes with any fraction as hundredths. An input of exactly "0" returns " ZERO " at
		/// once.
		/// </summary>
		string __main_slownie(string var__main_x){
string a="";
string b="";
string c="";
string d="";
string e="";
string g="";
string i="";
string m="";
string o="";
string p="";
string r="";
string s="";
string t="";
try{
if(this.LCompareEqual(var__main_x,"0")){
return " ZERO ";
}
// The value of a only lets the loop start; each pass sets a again from the exponent.
a="2";
var__main_s="";
b="0";
c=var__main_x;
d="aście";
if(((c=="")?0:double.Parse(c,cul))<0d){
var__main_s="minus";
c=(System.Math.Abs((c=="")?0:double.Parse(c,cul))).ToString(cul);
}
// Amounts below 1 get " ZERO", and so do negative fractions once their sign is removed.
if(((c=="")?0:double.Parse(c,cul))<1d){
var__main_s=(var__main_s) + (" ZERO");
}
while((((a=="")?0:double.Parse(a,cul))>0d)&&(((c=="")?0:double.Parse(c,cul))>=1d)){
e="E3".ToLower(cul);
// Formatting Floor(c) with "e3" gives, for 1234, "1.234e+003": index 0 holds the leading digit,
// index 2 the digit after it, and the last character is the exponent's last digit. a is set to
// that digit plus 1, the place counted from 1 for units, so 1234 gives a = 4.
var__main_sx=(e[0]!='d')?(System.Math.Floor(((c=="")?0:double.Parse(c,cul)))).ToString(e,cul):((int)System.Math.Floor(((c=="")?0:double.Parse(c,cul)))).ToString(e,cul);
a=(1d + double.Parse(var__main_sx[var__main_sx.Length - 1].ToString(cul),cul)).ToString(cul);
g=var__main_sx[0].ToString(cul);
// Places 1, 4, 7 and 10 are units. If b is "1", the previous pass saw a tens digit of 1, so a teen
// form is written: for 15 the tens pass writes nothing and the units pass with g "5" appends "
// piętn" and then d.
if((this.LCompareEqual(a,"1"))||(this.LCompareEqual(a,"4"))||(this.LCompareEqual(a,"7"))||(this.LCompareEqual(a,"10"))){
if(this.LCompareEqual(b,"1")){
if(this.LCompareEqual(g,"1")){
var__main_s=(var__main_s) + (((i = var__main_x1x[(int)((g=="")?0:double.Parse(g,cul))])) == null ? "" : i);
}else if(this.LCompareEqual(g,"4")){
var__main_s=(var__main_s) + (" cztern");
}else if(this.LCompareEqual(g,"5")){
var__main_s=(var__main_s) + (" piętn");
}else if(this.LCompareEqual(g,"6")){
var__main_s=(var__main_s) + (" szesn");
}else if(this.LCompareEqual(g,"9")){
var__main_s=(var__main_s) + (" dziewiętn");
}else{
var__main_s=(var__main_s) + (((m = var__main_x1x[(int)((g=="")?0:double.Parse(g,cul))])) == null ? "" : m) + "n";
}
var__main_s=(var__main_s) + (d);
b="0";
}else{
var__main_s=(var__main_s) + (((o = var__main_x1x[(int)((g=="")?0:double.Parse(g,cul))])) == null ? "" : o);
}
}else if((this.LCompareEqual(a,"2"))||(this.LCompareEqual(a,"5"))||(this.LCompareEqual(a,"8"))||(this.LCompareEqual(a,"11"))){
if(this.Other.SubString(var__main_sx,2,1)=="0"){
var__main_s=(var__main_s) + (((p = var__main_x10[(int)((g=="")?0:double.Parse(g,cul))])) == null ? "" : p);
}
b=g;
if((((g=="")?0:double.Parse(g,cul))>1d)&&(this.Other.SubString(var__main_sx,2,1)!="0")){
var__main_s=(var__main_s) + (((r = var__main_x10[(int)((g=="")?0:double.Parse(g,cul))])) == null ? "" : r);
}
}else{
// Places 3, 6, 9 and 12 are hundreds; x100 is indexed with the digit plus 1.
var__main_s=(var__main_s) + (((s = var__main_x100[(int)(((g=="")?0:double.Parse(g,cul)) + 1d)])) == null ? "" : s);
}
if(this.LCompareEqual(a,"4")){
var__main_s=(var__main_s) + (" tys.");
}
if(this.LCompareEqual(a,"7")){
var__main_s=(var__main_s) + (" mln");
}
if(this.LCompareEqual(a,"10")){
var__main_s=(var__main_s) + (" mld");
}
// If the lower digits of a group are zero, that group has no units pass. Its suffix is then added
// at the tens place (20000, a = 5) or at the hundreds place when both following digits are zero
// (300000, a = 6).
if(this.Other.SubString(var__main_sx,2,1)=="0"){
if(this.LCompareEqual(a,"5")){
var__main_s=(var__main_s) + (" tys.");
}
if(this.LCompareEqual(a,"8")){
var__main_s=(var__main_s) + (" mln");
}
if(this.LCompareEqual(a,"11")){
var__main_s=(var__main_s) + (" mld");
}
}
if((this.Other.SubString(var__main_sx,2,1)=="0")&&(this.Other.SubString(var__main_sx,3,1)=="0")){
if(this.LCompareEqual(a,"6")){
var__main_s=(var__main_s) + (" tys.");
}
if(this.LCompareEqual(a,"9")){
var__main_s=(var__main_s) + (" mln");
}
if(this.LCompareEqual(a,"12")){
var__main_s=(var__main_s) + (" mld");
}
}
// a drops to the digit's power of ten and the leading digit times that power is taken off c: 1234
// becomes 234, then 34, then 4, then 0, and a ends at 0.
a=(((a=="")?0:double.Parse(a,cul)) - 1d).ToString(cul);
c=(((c=="")?0:double.Parse(c,cul)) - double.Parse(var__main_sx[0].ToString(cul),cul)*System.Math.Pow(10d,(a=="")?0:double.Parse(a,cul))).ToString(cul);
}
// A remaining fraction is scaled by 100 and rounded, so 12.5 ends with " zł 50/100" and a whole
// amount ends with " zł 0/100".
if(((c=="")?0:double.Parse(c,cul))<1d){
c=System.Math.Round(((c=="")?0:double.Parse(c,cul)) * 100d,0).ToString(cul);
t="D0".ToLower(cul);
var__main_s=(var__main_s) + (" zł ") + ((t[0]!='d')?((c=="")?0:double.Parse(c,cul)).ToString(t,cul):((int)((c=="")?0:double.Parse(c,cul))).ToString(t,cul)) + ("/100");
}
return var__main_s;
}catch(Exception caughtException){
ShowError(caughtException,"_main_slownie");
return "";
}
}
/// <summary>
/// Turns every space into '0'.
/// </summary>
string __main_fill0(string var__main_sxy){
try{
return var__main_sxy.Replace( " ",  "0");
}catch(Exception caughtException){
ShowError(caughtException,"_main_fill0");
return "";
}
}
/// <summary>
/// Rounds with __main_round0, formats with var__main_mdx fixed decimals, and puts in front the
/// result of __main_sp called with |var__main_dlx| minus the text length. For example, "3.5" with
/// "2" and "6" formats to "3.50" and asks __main_sp for 2.
/// </summary>
string __main_fix(string var__main_wartosc,string var__main_mdx,string var__main_dlx){
string a="";
string b="";
string d;
try{
var__main_wartosc=this.__main_round0(var__main_wartosc,var__main_mdx);
b=("F" + var__main_mdx).ToLower(cul);
a=(b[0]!='d')?((var__main_wartosc=="")?0:double.Parse(var__main_wartosc,cul)).ToString(b,cul):((int)((var__main_wartosc=="")?0:double.Parse(var__main_wartosc,cul))).ToString(b,cul);
d=this.__main_sp((System.Math.Abs((var__main_dlx=="")?0:double.Parse(var__main_dlx,cul)) - a.Length).ToString(cul)) + (a);
}catch(Exception caughtException){
ShowError(caughtException,"_main_fix");
d="";
}
return d;
}
/// <summary>
/// Returns w3 when CompareEqual holds for w1 and w2, and w4 otherwise.
/// </summary>
string __main_iif(string var__main_w1,string var__main_w2,string var__main_w3,string var__main_w4){
try{
if((CompareEqual(var__main_w1,var__main_w2))){
return var__main_w3;
}else{
return var__main_w4;
}
}catch(Exception caughtException){
ShowError(caughtException,"_main_iif");
return "";
}
}
/// <summary>
/// Copies var__main_s1x and replaces each character above code 128 with the character at the same
/// position in another table. var__main_kod1 picks the source table i and var__main_kod2 picks the
/// target table m.
/// </summary>
string __main_kod2kod(string var__main_s1x,string var__main_kod1,string var__main_kod2){
string a="";
string b="";
string c="";
string d="";
string e="";
string g="";
string i="";
string m="";
string o="";
string p="";
string r="";
string s="";
string u;
try{
var__main_s=var__main_s1x;
a="17";
// Tables b, c, d, e and g are read by position only, so the entries at a given position must match
// across tables. var__main_kod2 has no "U" case, so an unknown target leaves m empty, indexing it
// throws, and the result is "".
b="ĽäÄçÇéě\u008F\u0090ôÔ\u0099\u009Aö×ű";
c="¤Ź¨ťăŕ-Ť˝Ą†©\u0088ä˘\u0098«ľ";
d="ĄĆĘŁŃÓŚŻŹąćęłńóśźż";
e="ACELNOSZZacelnoszz";
g="ä\u0086\u0098üâôÜ¹»\u0085çÖéä³\u009Bº¼";
if(this.LCompareEqual(var__main_kod1,"M")){
i=b;
}
if(this.LCompareEqual(var__main_kod1,"U")){
i=g;
}
if(this.LCompareEqual(var__main_kod1,"L")){
i=c;
}
if(this.LCompareEqual(var__main_kod1,"W")){
i=d;
}
if(this.LCompareEqual(var__main_kod1,"A")){
i=e;
}
if(this.LCompareEqual(var__main_kod2,"M")){
m=b;
}
if(this.LCompareEqual(var__main_kod2,"L")){
m=c;
}
if(this.LCompareEqual(var__main_kod2,"W")){
m=d;
}
if(this.LCompareEqual(var__main_kod2,"A")){
m=e;
}
o="0";
var__main_s="";
while((((o=="")?0:double.Parse(o,cul))<(var__main_s1x.Length))){
p=((int)var__main_s1x[(int)((o=="")?0:double.Parse(o,cul))]).ToString(cul);
if(((p=="")?0:double.Parse(p,cul))>128d){
r="0";
s=(-1d).ToString(cul);
// When the source is "U" and the code is 196 or 197, that character is skipped and the next one is
// looked up. If it is the last character, the index fails and the catch returns "".
if((this.LCompareEqual(var__main_kod1,"U"))&&((this.LCompareEqual(p,"196"))||(this.LCompareEqual(p,"197")))){
o=(((o=="")?0:double.Parse(o,cul)) + 1d).ToString(cul);
p=((int)var__main_s1x[(int)((o=="")?0:double.Parse(o,cul))]).ToString(cul);
}
// Searches i from position 0 while r differs from a ("17"). On a match it stores the position in s
// and moves r to a - 1, so the next step ends the loop. Only positions 0 to 16 are searched.
while(!(this.CompareEqual(r,a))){
if((this.LCompareEqual(p,((int)i[(int)((r=="")?0:double.Parse(r,cul))]).ToString(cul)))){
s=r;
r=(((a=="")?0:double.Parse(a,cul)) - 1d).ToString(cul);
}
r=(((r=="")?0:double.Parse(r,cul)) + 1d).ToString(cul);
}
// If s is still -1, nothing matched and the character is dropped from the output.
if(((s=="")?0:double.Parse(s,cul))>=0d){
var__main_s=(var__main_s) + (m[(int)((s=="")?0:double.Parse(s,cul))]).ToString(cul);
}
}else{
var__main_s=(var__main_s) + (var__main_s1x[(int)((o=="")?0:double.Parse(o,cul))]).ToString(cul);
}
o=(((o=="")?0:double.Parse(o,cul)) + 1d).ToString(cul);
}
u=var__main_s;
}catch(Exception caughtException){
ShowError(caughtException,"_main_kod2kod");
u="";
}
return u;
}
/// <summary>
/// Replaces each letter found in a with the plain letter at the same index in b and copies every
/// other character; an empty input gives "".
/// </summary>
string __main_utf2asc(string var__main_s1x){
string a="";
string b="";
string c="";
string d="";
string e="";
string i;
try{
a="ĄĆĘŁŃÓŚŻŹąćęłńóśźż";
b="ACELNOSZZacelnoszz";
c="0";
var__main_s="";
while(!(LCompareEqual(c,var__main_s1x.Length.ToString(cul)))){
d=this.Other.SubString(var__main_s1x,(int)((c=="")?0:double.Parse(c,cul)),1);
e=(a.IndexOf(d,0)).ToString(cul);
if(((e=="")?0:double.Parse(e,cul))>=0d){
var__main_s=(var__main_s) + (b[(int)((e=="")?0:double.Parse(e,cul))]).ToString(cul);
}else{
var__main_s=(var__main_s) + (d);
}
c=(((c=="")?0:double.Parse(c,cul)) + 1d).ToString(cul);
}
i=var__main_s;
}catch(Exception caughtException){
ShowError(caughtException,"_main_utf2asc");
i="";
}
return i;
}
/// <summary>
/// Writes a fixed border line of dashes between '|' characters through __main_mlinia.
/// </summary>
string __main_linia67(){
try{
this.__main_mlinia("|-----------------------------------------------------------------|\r\n");
return "";
}catch(Exception caughtException){
ShowError(caughtException,"_main_linia67");
return "";
}
}
/// <summary>
/// Writes a bordered line holding only a space.
/// </summary>
string __main_linia67p(){
try{
this.__main_lprintm(" ");
return "";
}catch(Exception caughtException){
ShowError(caughtException,"_main_linia67p");
return "";
}
}
/// <summary>
/// Wraps text as "| text pad |". The pad is __main_sp of 64 minus the text length, so a
/// 64-character text gets a count of zero and longer text a negative count.
/// </summary>
string __main_lprintm(string var__main_sxy){
string b;
try{
this.__main_mlinia("| " + var__main_sxy + (this.__main_sp((64d - var__main_sxy.Length).ToString(cul))) + "|\r\n");
b="";
}catch(Exception caughtException){
ShowError(caughtException,"_main_lprintm");
b="";
}
return b;
}
/// <summary>
/// Always adds the text to var__main_liniaprn. It also goes to the serial port only when
/// __main_cbauto is checked and the port is open; __main_konwersjazutf is called with the text just
/// before var__main_mybuffer is sent.
/// </summary>
string __main_mlinia(string var__main_sxxx){
string b;
try{
var__main_liniaprn=(var__main_liniaprn) + (var__main_sxxx);
if(__main_cbauto.Checked){
if(__main_myserial.PortOpen){
this.__main_konwersjazutf(var__main_sxxx);
__main_myserial.Output(var__main_mybuffer);
}
}
b="";
}catch(Exception caughtException){
ShowError(caughtException,"_main_mlinia");
b="";
}
return b;
}
string __main_mlinialn(string var__main_sxxx){
try{
this.__main_mlinia(var__main_sxxx + "\r\n");
return "";
}catch(Exception caughtException){
ShowError(caughtException,"_main_mlinialn");
return "";
}
}
/// <summary>
/// Closes mainForm if it exists, and otherwise calls CloseProgram.
/// </summary>
string __main_koniec(){
try{
if(Object.ReferenceEquals(mainForm,null)==false){
mainForm.Close();
}else{
this.CloseProgram();
}
return "";
}catch(Exception caughtException){
ShowError(caughtException,"_main_koniec");
return "";
}
}
string __main_imx_click(){
bool a;
string b,d;
try{
a=false;
// The action digit is the character at index 2 of the name UnfixModuleName returns for the
// sender's propName with its first character removed.
b=Telnorel.Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1,((IEnhancedControl)htControls[sender]).propName.Length - 1))[2].ToString(cul);
// Runs once for any non-empty b. An empty b becomes "0" and the loop then ends on its second pass
// with no action.
while(true){
if(b=="1"){
// 1 goes to record 1, 2 and 3 move back 10 and 1, 4 and 5 move forward 1 and 10, and 6 goes to
// var__main_fkcount. Each then redraws.
var__main_fkpos="1";
this.__main_fkmove("0");
this.__main_ustawekran();
a=true;
}else if(b=="2"){
this.__main_fkmove((-10d).ToString(cul));
this.__main_ustawekran();
a=true;
}else if(b=="3"){
this.__main_fkmove((-1d).ToString(cul));
this.__main_ustawekran();
a=true;
}else if(b=="4"){
this.__main_fkmove("1");
this.__main_ustawekran();
a=true;
}else if(b=="5"){
this.__main_fkmove("10");
this.__main_ustawekran();
a=true;
}else if(b=="6"){
var__main_fkpos=var__main_fkcount;
this.__main_fkmove("0");
this.__main_ustawekran();
a=true;
}else if(b=="7"){
this.__main_frmnot.show();
this.__main_ustawekran();
a=true;
}else if(b=="8"){
this.__main_calc.show();
__main_wynik.Focus();
a=true;
}else if(b=="9"){
this.__main_calc.show();
__main_wynik.Focus();
a=true;
}
if((a)||(b!="")){
break;
}
b="0";
}
d="";
}catch(Exception caughtException){
ShowError(caughtException,"_main_imx_click");
d="";
}
return d;
}
/// <summary>
/// After the user confirms, prints a header and then one line per record, stepping var__main_fkpos
/// from 1 to var__main_fkcount with __main_fkmove2.
/// </summary>
string __main_br_click(){
string a="";
string b="";
string c="";
string d="";
double e,g;
string m;
try{
if(this.__main_taknie("Wydruk raportu klientów?")=="0"){
return "";
}
this.__main_otwrap("1");
// The current position and status are saved here; the position is restored and reloaded with
// __main_fkmove0 at the end.
a=var__main_fkpos;
var__main_fkpos="1";
b=var__main_fkstatus;
this.__main_linia67();
this.__main_lprintm("Raport książki " + var__main_pnrks + "     Data " + (new DateTime(System.DateTime.Now.Ticks)).ToString(dateFormat,cul) + "   Godzina " + (new DateTime(System.DateTime.Now.Ticks)).ToString(timeFormat,cul));
this.__main_linia67();
this.__main_lprintm("Nazwa i adres odbiorcy");
this.__main_linia67();
var__main_raportodb="1";
c="1";
e=(var__main_fkcount=="") ? 0 : double.Parse(var__main_fkcount,cul);
g=(c=="") ? 0 : double.Parse(c,cul);
while(g<=e){
this.__main_infox("Raport " + c + "/" + var__main_fkcount);
var__main_fkpos=c;
this.__main_fkmove2("1");
// Only records with the saved status are listed, unless __main_cbklient is at index 10, which
// lists every record.
if((this.CompareEqual(var__main_fkstatus,b))||(__main_cbklient.SelectedIndex.ToString(cul)=="10")){
// The address is cut at the first comma; with no comma, its first 15 characters are used.
d=(var__main_fkadres.IndexOf( ",",  0)).ToString(cul);
if(((d=="") ? 0 : double.Parse(d,cul))<0d){
d="15";
}
this.__main_lprintm(var__main_fknrfabr + " " + var__main_fknazwa + " " + this.Other.SubString(var__main_fkadres,0,(int)((d=="") ? 0 : double.Parse(d,cul))));
}
g=g + 1d;
c=g.ToString(cul);
}
this.__main_linia67();
this.__main_otwrap("0");
var__main_fkpos=a;
this.__main_fkmove0();
this.__main_infox("Odbiorcy");
this.__main_ustawfocus();
m="";
}catch(Exception caughtException){
ShowError(caughtException,"_main_br_click");
m="";
}
return m;
}
/// <summary>
/// Logs choices above index 0, goes back to record 1, and redraws only when var__main_nrform is
/// "2".
/// </summary>
string __main_cbklient_selectionchanged(string var__main_index,string var__main_value){
try{
if(((var__main_index=="")?0:double.Parse(var__main_index,cul))>0d){
this.__main_zapiszlog("Wybrano " + var__main_value);
}
var__main_fkpos="1";
this.__main_fkmove("0");
if(LCompareEqual(var__main_nrform,"2")){
this.__main_ustawekran();
}
return "";
}catch(Exception caughtException){
ShowError(caughtException,"_main_cbklient_selectionchanged");
return "";
}
}
/// <summary>
/// Acts on the first character of var__main_key, so an empty key throws and the catch returns "".
/// The checks are separate ifs, not one chain.
/// </summary>
string __main_bodcz_keypress(string var__main_key){
string b;
try{
var__main_inkasin="0";
if(((int)var__main_key[0])==27){
this.__main_frminkas_close();
}
if(((int)var__main_key[0])==13){
var__main_odckor="1";
this.__main_bodcz_click();
this.__main_fkmove("0");
this.__main_ustawekran();
}
if(((int)var__main_key[0])==32){
// Uses the built-in calculator unless CALC.EXE is in b4pdir, in which case it starts that program.
if(!System.IO.File.Exists(System.IO.Path.Combine(b4pdir , "CALC.EXE"))){
this.__main_calc.show();
__main_wynik.Focus();
}else{
this.Other.Shell("CALC.EXE","");
}
}
if(this.LCompareEqual(var__main_key,"$")){
// Runs the cash step only when var__main_czypobrac is "1" and the status is "3". The first
// character of var__main_fkind chooses __main_ink7 for "T" or __main_zb7 for "Z".
if((this.LCompareEqual(var__main_czypobrac,"1")&&this.LCompareEqual(var__main_fkstatus,"3"))){
this.__main_zapiszlog(var__main_fknrew + " - FV do banku -> pobor gotowki");
if(this.__main_lefts(var__main_fkind,"1")=="T"){
this.__main_ink7();
}
if(this.__main_lefts(var__main_fkind,"1")=="Z"){
this.__main_zb7();
}
this.__main_fkmove("0");
this.__main_ustawekran();
}
if((var__main_fkstatus[0]<51)&&(var__main_zmgr[0]>'A')){
if(this.__main_taknie("Zmienić grupę z " + this.Other.SubString(var__main_fkgrupa,0,1) + " na " + var__main_zmgr + "?")=="1"){
// The new group keeps characters 1 to 3 of the old group and replaces only its first character
// with var__main_zmgr.
var__main_fkgrupa=var__main_zmgr + (this.Other.SubString(var__main_fkgrupa,1,3));
this.__main_fkupdate();
}
}
if((this.LCompareEqual(var__main_korekta,"1"))&&(var__main_fkstatus[0]<51)){
this.__main_zapiszlog(var__main_fknrew + " - wprowadzanie korekty odczytu");
var__main_odckor="0";
this.__main_wprodczyt();
this.__main_fkmove("0");
this.__main_ustawekran();
}
}
if(((int)var__main_key[0])==8){
var__main_fkszukaj="";
}
if((var__main_key[0]=='X') || (var__main_key[0]=='x')){
this.__main_zapiszlog(var__main_fknrew + " - druk odcinka o braku odbiorcy");
this.__main_infoodb();
}else{
// Characters above code 47, except X and x, are added in upper case to the search text
// var__main_fkszukaj, and the record is found again.
if(var__main_key[0]>47){
var__main_fkszukaj=(var__main_fkszukaj + var__main_key).ToUpper(cul);
this.__main_infox("Czekaj");
this.__main_fkmove("0");
this.__main_infox("Odbiorcy");
this.__main_ustawekran();
}
}
__main_lszuk.Text="S: " + var__main_fkszukaj;
b="";
}catch(Exception caughtException){
ShowError(caughtException,"_main_bodcz_keypress");
b="";
}
return b;
}
string __main_braport_click(){
try{
// Stops at once if the password check returns "0"; otherwise clears the password box and opens the
// report form.
if(this.__main_sprhaslo()=="0"){
return "";
}
__main_thaslo.Text="";
this.__main_frmraport.show();
__main_braportok.Focus();
return "";
}catch(Exception caughtException){
ShowError(caughtException,"_main_braport_click");
return "";
}
}
/// <summary>
/// Formats a tick count in the var__main_pdata1 pattern. The pattern is lowercased and then 'm'
/// becomes 'M', so "DD-MM-YYYY" becomes "dd-MM-yyyy".
/// </summary>
string __main_d2str(string var__main_d){
string a="";
string c;
try{
dateFormat=var__main_pdata1.ToLower(cul).Replace( "m",  "M");
a=(new DateTime((long)((var__main_d=="")?0:double.Parse(var__main_d,cul)))).ToString(dateFormat,cul);
// dateFormat is shared with the report header, so it is reset to the var__main_pdata pattern here
// and also in the catch.
dateFormat=var__main_pdata.ToLower(cul).Replace( "m",  "M");
c=a;
}catch(Exception caughtException){
ShowError(caughtException,"_main_d2str");
dateFormat=var__main_pdata.ToLower(cul).Replace( "m",  "M");
c="";
}
return c;
}
/// <summary>
/// Parses var__main_d with the var__main_pdata1 pattern and returns the result as a string using
/// cul, then resets dateFormat as __main_d2str does.
/// </summary>
string __main_str2d(string var__main_d){
string a="";
string c;
try{
dateFormat=var__main_pdata1.ToLower(cul).Replace( "m",  "M");
a=(this.Other.DateTimeParse(var__main_d,dateFormat)).ToString(cul);
dateFormat=var__main_pdata.ToLower(cul).Replace( "m",  "M");
c=a;
}catch(Exception caughtException){
ShowError(caughtException,"_main_str2d");
dateFormat=var__main_pdata.ToLower(cul).Replace( "m",  "M");
c="";
}
return c;
}
string __main_rapsuma(string var__main_mm,string var__main_odbx,string var__main_odcx,string var__main_rachx,string var__main_wplx,string var__main_kwotax,string var__main_kwotanx,string var__main_kwodsx){
string b;
try{
// "0" opens with a border, while "1" and "2" open with a section heading. The four count and
// amount rows and the closing border are always written.
if(this.LCompareEqual(var__main_mm,"0")){
this.__main_linia67();
}
if(this.LCompareEqual(var__main_mm,"1")){
this.__main_lprintm("------- ponadto wywóz i utylizacja ścieków --------------------");
}
if(this.LCompareEqual(var__main_mm,"2")){
this.__main_lprintm("------- ponadto unieszkodliwianie odpadów/śmieci ---------------");
}
this.__main_lprintm("Ilość punktów poboru:" + this.__main_fix(var__main_odbx,"0","6") + this.__main_sp("17") + "Ilość odczytów:" + this.__main_fix(var__main_odcx,"0","4"));
this.__main_lprintm("Ilość pozycji faktur:" + this.__main_fix(var__main_rachx,"0","6") + this.__main_sp("17") + "Ilość wpłat   :" + this.__main_fix(var__main_wplx,"0","4"));
this.__main_lprintm("Kwota pobranych wpłat:" + this.__main_fix(var__main_kwotax,"2","11") + " zł    Nie pobrane:" + this.__main_fix(var__main_kwotanx,"2","11"));
this.__main_lprintm("Kwota pobranych odsetek:" + this.__main_fix(var__main_kwodsx,"2","9") + " zł" + this.__main_sp("28"));
this.__main_linia67();
b="";
}catch(Exception caughtException){
ShowError(caughtException,"_main_rapsuma");
b="";
}
return b;
}
/// <summary>
/// The hour and minute are stored as characters offset by 32: a minute character with code 37 gives
/// 5, written as "05". The hour is padded to width 3 with __main_fix.
/// </summary>
string __main_godzs(){
string a="";
string c;
try{
a="D2".ToLower(cul);
c=this.__main_fix((var__main_fkgodzina[0] - 32d).ToString(cul),"0","3") + ":" + ((a[0]!='d')?(var__main_fkminuta[0] - 32d).ToString(a,cul):((int)(var__main_fkminuta[0] - 32d)).ToString(a,cul));
}catch(Exception caughtException){
ShowError(caughtException,"_main_godzs");
c="";
}
return c;
}
	}
}
