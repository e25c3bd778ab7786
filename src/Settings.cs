/*
 * Handles settings and input for the main form. Button handlers choose an action from a character
 * in the sender control's name. On-screen key buttons pass characters on to keypress handlers. A
 * fixed-position settings record in inkas.cfg is read or written. Forms are rescaled, codes are
 * checked against var__main_kodnip and FIRMA.ODB, and hardware keys are dispatched. Shared state
 * runs through htControls (looked up by sender or built name), htStreams (each stream opened and
 * closed inside one method) and var__main_skala, which holds the applied scale code "0", "1" or
 * "2". Loading settings calls __main_skalowanie, which calls __main_skalujform once per form.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;

namespace Telnorel {
public partial class b4p {
/// <summary>
/// Runs the action selected by one character of the clicked control's name: "9" opens a calculator,
/// "p" shows the notes form for print.txt, and "0" shows the info form. Any other character does
/// nothing.
/// </summary>
private string __main_imy_click(){
try { 
bool execflag;
string execnr;
execflag = false;
// Drops the first character of propName, passes the rest through UnfixModuleName and takes the
// character at index 2 as the command.
execnr = Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1, ((IEnhancedControl)htControls[sender]).propName.Length - 1))[2].ToString(cul);
// The break below fires on the first pass whenever execnr is non-empty, which a one-character
// string always is, so the body runs once.
while (true) {
if (execnr == "9"){
// When b4pdir holds no CALC.EXE, the built-in calc form is shown and focus goes to __main_wynik.
// Otherwise the external program is started.
if (!File.Exists(Path.Combine(b4pdir,"CALC.EXE"))) {
__main_calc.show();
((System.Windows.Forms.Control)__main_wynik).Focus();
}
else {
Other.Shell("CALC.EXE", "");
};
execflag = true;
}
else if (execnr == "p") {
// Sets the shared report name before the form is shown.
var__main_mraptxt = "print.txt";
__main_frmnot.show();
execflag = true;
}
else if (execnr == "0") {
// Records the active form as "7". __main_hk_hardkeypressed only acts for "1" and "2", so hardware
// keys are ignored while this form is current.
var__main_nrform = "7";
__main_frminfo.show();
execflag = true;
};
if (execflag == true || execnr != "") break;
execnr = "0";
};
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_imy_click");
return "";
}
}

/// <summary>
/// On-screen keyboard click: the button's caption is sent to __main_bodcz_keypress. bkey34 sends
/// ESC (27) and bkey36 sends backspace (8) instead of their captions.
/// </summary>
private string __main_bkeyx_click(){
string var__main_sx = "";
try { 
var__main_sx = ((IText)htControls[sender]).Text;
if (Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1, ((IEnhancedControl)htControls[sender]).propName.Length - 1)) == "bkey34") {
var__main_sx = (((char) 27)).ToString(cul);
};
if (Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1, ((IEnhancedControl)htControls[sender]).propName.Length - 1)) == "bkey36") {
var__main_sx = (((char) 8)).ToString(cul);
};
__main_bodcz_keypress(var__main_sx);
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_bkeyx_click");
return "";
}
}

/// <summary>
/// Same scheme as __main_bkeyx_click, but for the report keypad. bkey71 sends ESC, bkey70 sends
/// backspace, and the result goes to __main_braportok_keypress.
/// </summary>
private string __main_bkeyx2_click(){
string var__main_sx = "";
try { 
var__main_sx = ((IText)htControls[sender]).Text;
if (Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1, ((IEnhancedControl)htControls[sender]).propName.Length - 1)) == "bkey71") {
var__main_sx = (((char) 27)).ToString(cul);
};
if (Other.UnfixModuleName(((IEnhancedControl)htControls[sender]).propName.Substring(1, ((IEnhancedControl)htControls[sender]).propName.Length - 1)) == "bkey70") {
var__main_sx = (((char) 8)).ToString(cul);
};
__main_braportok_keypress(var__main_sx);
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_bkeyx2_click");
return "";
}
}

/// <summary>
/// Reads the settings record when var__main_zapis is anything other than "1", and writes it when it
/// is "1". After either path, the file is closed, the date format is set and the 46 BKey buttons
/// are shown or hidden.
/// </summary>
private string __main_ustawienia(string var__main_zapis){
string var__main_ss = "";
string var__main_nnr = "";
try { 
// With "0" and no inkas.cfg, returns before anything is touched, so the controls keep their
// current values.
if (LCompareEqual(var__main_zapis,"0") && !File.Exists(Path.Combine(b4pdir,var__main_kat+"inkas.cfg"))) return "";
htStreams.Add("_main_ccc", new CStreamRandom(Path.Combine(b4pdir,var__main_kat+"inkas.cfg"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
// A stored value of 48 is replaced by 20 before either branch uses __main_num2.
if (__main_num2.Value.ToString(cul) == "48") {
__main_num2.Value = 20;
};
if (LCompareEqual(var__main_zapis,"1")) {
// Record layout: positions 0-3 come from var__main_pnrks (from index 2), then 4-7 hold the combo
// indices as '0'+index. Index 3 becomes '3', and only indices 0-9 read back as single digits.
var__main_s1 = Other.SubString(var__main_pnrks, 2, 4)+(((char) (48.0+((System.Windows.Forms.ListControl)__main_cbdruk).SelectedIndex))).ToString(cul)+(((char) (48.0+((System.Windows.Forms.ListControl)__main_cbport).SelectedIndex))).ToString(cul)+(((char) (48.0+((System.Windows.Forms.ListControl)__main_cbplznaki).SelectedIndex))).ToString(cul);
// Positions 8 and 9 hold the bold and drobny flags as '1' or '0'.
var__main_s1 = var__main_s1+(((char) (48.0+((System.Windows.Forms.ListControl)__main_cbbaud).SelectedIndex))).ToString(cul)+__main_iif(__main_cbbold.Checked.ToString(cul).ToLower(cul), "true", "1", "0")+__main_iif(__main_cbdrobny.Checked.ToString(cul).ToLower(cul), "true", "1", "0");
// Positions 10 and 11 hold flags. __main_num1 is written as text, and the read side takes only the
// single character at 12, so only values 0-9 round-trip. Position 13 is cbauto.
var__main_s1 = var__main_s1+__main_iif(__main_cbvk.Checked.ToString(cul).ToLower(cul), "true", "1", "0")+__main_iif(__main_cbscreen.Checked.ToString(cul).ToLower(cul), "true", "1", "0")+(__main_num1.Value).ToString(cul)+__main_iif(__main_cbauto.Checked.ToString(cul).ToLower(cul), "true", "1", "0");
// Position 14 is the scale code, 15 the bt flag, 16 __main_num2 stored as the character with that
// code (20 becomes char 20) and 17 the date-format flag, followed by seven '0' padding characters.
var__main_s1 = var__main_s1+var__main_skala+__main_iif(__main_cbbt.Checked.ToString(cul).ToLower(cul), "true", "1", "0")+((char)__main_num2.Value).ToString(cul)+__main_iif(__main_fdaty.Checked.ToString(cul).ToLower(cul), "true", "1", "0")+"0000000";
Other.Put(((System.IO.FileStream)htStreams["_main_ccc"]), 0, var__main_s1);
}
else {
// Reads 20 characters, which covers every field used below (indices 0-17).
var__main_s1 = Other.GetString(((System.IO.FileStream)htStreams["_main_ccc"]), 0, 20);
// Rebuilds the file name from the first four characters, e.g. "1234" gives "ks1234.odb".
var__main_pnrks = "ks"+__main_lefts(var__main_s1, "4")+".odb";
((System.Windows.Forms.ListControl)__main_cbdruk).SelectedIndex = (int)(var__main_s1[4].ToString(cul)[0] -48);
((System.Windows.Forms.ListControl)__main_cbport).SelectedIndex = (int)(var__main_s1[5].ToString(cul)[0] -48);
((System.Windows.Forms.ListControl)__main_cbplznaki).SelectedIndex = (int)(var__main_s1[6].ToString(cul)[0] -48);
((System.Windows.Forms.ListControl)__main_cbbaud).SelectedIndex = (int)(var__main_s1[7].ToString(cul)[0] -48);
// Each flag is turned back into a checkbox state, mirroring the write side, which stored '1' for
// checked.
__main_cbbold.Checked = bool.Parse(__main_iif(var__main_s1[8].ToString(cul), "1", "true", "false").ToLower(cul));
__main_cbdrobny.Checked = bool.Parse(__main_iif(var__main_s1[9].ToString(cul), "1", "true", "false").ToLower(cul));
__main_cbvk.Checked = bool.Parse(__main_iif(var__main_s1[10].ToString(cul), "1", "true", "false").ToLower(cul));
__main_cbscreen.Checked = bool.Parse(__main_iif(var__main_s1[11].ToString(cul), "1", "true", "false").ToLower(cul));
__main_num1.Value = ((int)double.Parse(var__main_s1[12].ToString(cul), cul));
__main_cbauto.Checked = bool.Parse(__main_iif(var__main_s1[13].ToString(cul), "1", "true", "false").ToLower(cul));
// Saves the scale now in effect. The loaded code is kept only long enough to pick a radio button,
// and the old value is put back at the restore below.
var__main_ss = var__main_skala;
var__main_skala = ((double.Parse(var__main_s1[14].ToString(cul), cul)+0.0)).ToString(cul);
__main_cbbt.Checked = bool.Parse(__main_iif(var__main_s1[15].ToString(cul), "1", "true", "false").ToLower(cul));
// Casts the character back to its code, reversing the char cast used when writing.
__main_num2.Value = (int)var__main_s1[16];
__main_fdaty.Checked = bool.Parse(__main_iif(var__main_s1[17].ToString(cul), "1", "true", "false").ToLower(cul));
// A stored scale above zero asks the user to confirm: "1" means 70% and "2" means 200%. If the
// user declines, the code becomes "0".
if ((var__main_skala == "" ? 0 : double.Parse(var__main_skala, cul)) > 0) {
if (LCompareEqual(var__main_skala,"1")) {
var__main_s = "70%";
}
else  {
var__main_s = "200%";
};
if (__main_taknie("Dokonać skalowania aplikacji "+var__main_s+"?") != "1") {
var__main_skala = "0";
};
};
((IChecked)htControls["_"+Other.FixRuntimeControlName("RadioBtnS"+var__main_skala, "main").ToLower(cul)]).Checked = true;
// Restores the applied scale so __main_skalowanie computes the ratio from the current size to the
// radio selection, not from the loaded value.
var__main_skala = var__main_ss;
__main_skalowanie();
};
// Closes the stream on both paths. The catch block does the same, so the key is free for the next
// call.
if (htStreams.Contains("_main_ccc")) {
((IStream)htStreams["_main_ccc"]).Close();
htStreams.Remove("_main_ccc");
System.GC.Collect();
};
if (__main_cbvk.Checked) {
var__main_ss = "true";
}
else {
var__main_ss = "false";
};
// The flag chooses between ISO-style and dotted day-first dates.
if ( bool.Parse(__main_fdaty.Checked.ToString(cul).ToLower(cul).ToLower(cul)) == true) {
var__main_pdata = "yyyy-mm-dd";
}
else  {
var__main_pdata = "dd.mm.yyyy";
};
// Lowercase "mm" means minutes in .NET format strings, so it becomes "MM" (months), e.g.
// "yyyy-mm-dd" becomes "yyyy-MM-dd".
dateFormat = var__main_pdata.ToLower(cul).Replace("m", "M");
// Sets the visibility of BKey1 through BKey46 to match the cbvk checkbox, with the index carried
// as text.
var__main_nnr = "1";
double __main_nnr2 = 46.0;
double __main_ii = (var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul));
while (__main_ii <= __main_nnr2) {
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName("BKey"+var__main_nnr, "main").ToLower(cul)]).Visible = bool.Parse(var__main_ss.ToLower(cul));
__main_ii = __main_ii + 1;
var__main_nnr = __main_ii.ToString(cul);
};
return "";
}
catch(System.Exception f) {
if (htStreams.Contains("_main_ccc")) {((IStream)htStreams["_main_ccc"]).Close(); htStreams.Remove("_main_ccc"); System.GC.Collect();}
ShowError(f, "_main_ustawienia");
return "";
}
}

/// <summary>
/// Multiplies the named form's width, and each of its controls' Top, Left, Height, Width and font
/// size, by factor var__main_i.
/// </summary>
private string __main_skalujform(string var__main_sform, string var__main_i){
string var__main_nnr = "";
try { 
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(var__main_sform, "main").ToLower(cul)]).Width = (int)((((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(var__main_sform, "main").ToLower(cul)]).Width/fixX)*(var__main_i == "" ? 0 : double.Parse(var__main_i, cul))*fixX);
var__main_mycontrols = Other.GetControls("main", var__main_sform);
var__main_nnr = "0";
// An empty control list gives an upper bound of -1, so the loop body never runs.
double __main_nnr1 = var__main_mycontrols.GetLength(0)-1;
double __main_ii = (var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul));
while (__main_ii <= __main_nnr1) {
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Top = (int)((((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Top/fixY)*(var__main_i == "" ? 0 : double.Parse(var__main_i, cul))*fixY);
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Left = (int)((((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Left/fixX)*(var__main_i == "" ? 0 : double.Parse(var__main_i, cul))*fixX);
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Height = (int)((((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Height/fixY)*(var__main_i == "" ? 0 : double.Parse(var__main_i, cul))*fixY);
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Width = (int)((((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Width/fixX)*(var__main_i == "" ? 0 : double.Parse(var__main_i, cul))*fixX);
// Image controls keep their font, and every other control gets a new font of the same name and
// style at the scaled size.
if (Other.ControlType("main", Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))])) != "Image") {
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Font = new System.Drawing.Font(((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Font.Name, (float)(((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Font.Size*(var__main_i == "" ? 0 : double.Parse(var__main_i, cul))), ((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(Convert.ToString(var__main_mycontrols[(int)(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))]), "main").ToLower(cul)]).Font.Style);
};
__main_ii = __main_ii + 1;
var__main_nnr = __main_ii.ToString(cul);
};
((System.Windows.Forms.Control)htControls["_"+Other.FixRuntimeControlName(var__main_sform, "main").ToLower(cul)]).Refresh();
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_skalujform");
return "";
}
}

/// <summary>
/// Rescales all listed forms from the applied scale (code "0" = 1, "1" = 0.7, "2" = 2) to the one
/// selected by the radio buttons, then records the new code.
/// </summary>
private string __main_skalowanie(){
string var__main_newskala = "";
try { 
// Nothing is done when the selected radio button already matches the applied scale.
if (LCompareEqual(var__main_skala,"0") && __main_radiobtns0.Checked) return "";
if (LCompareEqual(var__main_skala,"1") && __main_radiobtns1.Checked) return "";
if (LCompareEqual(var__main_skala,"2") && __main_radiobtns2.Checked) return "";
if (LCompareEqual(var__main_skala,"0")) {
var__main_newskala = "1";
};
if (LCompareEqual(var__main_skala,"1")) {
var__main_newskala = "0.7";
};
if (LCompareEqual(var__main_skala,"2")) {
var__main_newskala = "2";
};
if (__main_radiobtns0.Checked) {
// The factor is target ÷ current. From "1" (0.7) to RadioBtnS2, it is 2 ÷ 0.7 ≈ 2.857, which
// brings sizes back to base and then doubles them.
var__main_newskala = ((1/(var__main_newskala == "" ? 0 : double.Parse(var__main_newskala, cul)))).ToString(cul);
var__main_skala = "0";
};
if (__main_radiobtns1.Checked) {
var__main_newskala = ((0.7/(var__main_newskala == "" ? 0 : double.Parse(var__main_newskala, cul)))).ToString(cul);
var__main_skala = "1";
};
if (__main_radiobtns2.Checked) {
var__main_newskala = ((2/(var__main_newskala == "" ? 0 : double.Parse(var__main_newskala, cul)))).ToString(cul);
var__main_skala = "2";
};
// Each form is scaled with the same factor.
__main_skalujform("FrmInfo", var__main_newskala);
__main_skalujform("FrmKs", var__main_newskala);
__main_skalujform("FrmOdcz", var__main_newskala);
__main_skalujform("FrmDrukarka", var__main_newskala);
__main_skalujform("FrmInkas", var__main_newskala);
__main_skalujform("Form1", var__main_newskala);
__main_skalujform("FrmRaport", var__main_newskala);
__main_skalujform("Calc", var__main_newskala);
__main_skalujform("FrmNot", var__main_newskala);
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_skalowanie");
return "";
}
}
/// <summary>
/// Checks var__main_kodnip against a checksum, reads the company file (ID, 2K, IB and PS records),
/// shows the ID and, when cPPC is "true", checks the ID too. Failures set var__main_sn to "0".
/// </summary>
private string __main_sprnip(){
string var__main_c5 = "";
string var__main_suma = "";
string var__main_nnr = "";
string var__main_idnip = "";
string var__main_o = "";
string var__main_c = "";
string var__main_kod = "";
string var__main_idpocketpc1 = "";
string var__main_line = "";
string var__main_line1 = "";
string var__main_s2 = "";
try { 
// Weights start at 4444 and grow by 4321 per position.
var__main_c5 = "4444";
var__main_suma = "0";
var__main_nnr = "1";
var__main_sn = "1";
var__main_idnip = "X";
// Goes over the first 13 characters. A shorter var__main_kodnip throws on the index, and the catch
// block reports it.
while (!((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) > 13)) {
// var__main_o holds the character code as text.
var__main_o = ((int)var__main_kodnip[(int)((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) - 1)].ToString(cul)[0]).ToString(cul);
if ((var__main_o == "" ? 0 : double.Parse(var__main_o, cul)) > 48) {
// Adds (digit × weight × position), but only for characters above '0'. A '2' at position 1 adds
// 2×4444×1 = 8888, and a '5' at position 2 adds 5×8765×2 = 87650.
var__main_suma = ((var__main_suma == "" ? 0 : double.Parse(var__main_suma, cul))+((var__main_o == "" ? 0 : double.Parse(var__main_o, cul))-48) * (var__main_c5 == "" ? 0 : double.Parse(var__main_c5, cul))*(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))).ToString(cul);
};
if ((var__main_o == "" ? 0 : double.Parse(var__main_o, cul)) > 47) {
// Every character from '0' upward is appended after the leading "X" to build the fallback ID.
var__main_idnip = var__main_idnip+(((char) (var__main_o == "" ? 0 : double.Parse(var__main_o, cul)))).ToString(cul);
};
var__main_c5 = ((var__main_c5 == "" ? 0 : double.Parse(var__main_c5, cul))+4321).ToString(cul);
var__main_nnr = ((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) + 1).ToString(cul);
};
// The sum is scaled by three constants in turn, rounded after each step.
var__main_suma = __main_round0(((var__main_suma == "" ? 0 : double.Parse(var__main_suma, cul)) * 3.1415927).ToString(cul), "0");
var__main_suma = __main_round0(((var__main_suma == "" ? 0 : double.Parse(var__main_suma, cul)) * 0.681129).ToString(cul), "0");
var__main_suma = __main_round0(((var__main_suma == "" ? 0 : double.Parse(var__main_suma, cul)) * 1.2014).ToString(cul), "0");
// Compares the result with the number in the ten characters starting at index 13 of
// var__main_kodnip. On a mismatch, a message is shown and var__main_sn is set to "0".
if (!LCompareEqual(((var__main_suma == "" ? 0 : double.Parse(var__main_suma, cul)) + 1).ToString(cul), ((double.Parse(Other.SubString(var__main_kodnip, 13, 10), cul) + 1)).ToString(cul))) {
__main_info("Zły kod dla NIP "+__main_lefts(var__main_kodnip, "13"));
var__main_sn = "0";
};
var__main_idpocketpc1 = "";
var__main_iban = "";
// Reads FIRMA.ODB line by line as ASCII. The two characters at index 68 name the record type.
htStreams.Add("_main_fxxx", new CStreamReader(Path.Combine(b4pdir,var__main_kat+"FIRMA.ODB"), System.Text.Encoding.ASCII));
var__main_line = ((System.IO.StreamReader)htStreams["_main_fxxx"]).ReadLine();
// "@eof@" marks a null ReadLine, so the loop can test a string.
var__main_line1 = var__main_line == null ? "@eof@" : var__main_line;
var__main_s = "";
var__main_fv_p = "";
var__main_fv_s = "";
while (!LCompareEqual(var__main_line1, "@eof@")) {
var__main_kod = Other.SubString(var__main_line1, 68, 2);
if (LCompareEqual(var__main_kod,"ID")) {
// ID records add their first 67 characters to var__main_idpocketpc1, which the ID check searches
// later.
var__main_idpocketpc1 = var__main_idpocketpc1+__main_lefts(var__main_line1, "67");
};
if (LCompareEqual(var__main_kod,"2K")) {
var__main_nr2k = __main_lefts(var__main_line1, "26");
};
if (LCompareEqual(var__main_kod,"IB")) {
var__main_iban = __main_lefts(var__main_line1, "21");
};
if (LCompareEqual(var__main_kod,"PS")) {
var__main_s = __main_lefts(var__main_line1, "28");
// A PS record applies when __main_datediff between var__main_datas and the last eight characters
// of its first 28 is zero or more. A later matching record overwrites an earlier one.
var__main_c = ((__main_datediff(var__main_datas, __main_rights(var__main_s, "8")) == "" ? 0 : double.Parse(__main_datediff(var__main_datas, __main_rights(var__main_s, "8")), cul)) >= 0 ? "true" : "false");
if (bool.Parse(var__main_c.ToLower(cul)) == true) {
var__main_fv_s = Other.SubString(var__main_s, 10, 10);
var__main_fv_s = var__main_fv_s.Replace(" ", "");
var__main_fv_p = __main_lefts(var__main_s, "10");
var__main_fv_p = var__main_fv_p.Replace(" ", "");
// Spaces are removed, and "mm" is replaced by the two characters of var__main_datas starting at
// index 4.
var__main_fv_p = var__main_fv_p.Replace("mm", Other.SubString(var__main_datas, 4, 2));
var__main_fv_s = var__main_fv_s.Replace("mm", Other.SubString(var__main_datas, 4, 2));
};
};
if ((var__main_line = ((System.IO.StreamReader)htStreams["_main_fxxx"]).ReadLine()) != null) {
var__main_line1 = var__main_line;
}
else {
var__main_line1 = "@eof@";
};
};
if (htStreams.Contains("_main_fxxx")) {
((IStream)htStreams["_main_fxxx"]).Close();
htStreams.Remove("_main_fxxx");
System.GC.Collect();
};
// With no ID set, the X-prefixed NIP characters become the ID.
if (LCompareEqual(var__main_idpocketpc,"")) {
var__main_idpocketpc = var__main_idnip;
};
__main_lid.Text = "ID: "+var__main_idpocketpc;
// Removes trailing characters with codes below '0' from the IBAN.
while (var__main_iban.Length > 0 && var__main_iban[(int)(var__main_iban.Length-1)].ToString(cul)[0] < 48) {
var__main_iban = __main_lefts(var__main_iban, ((var__main_iban.Length-1)).ToString(cul));
};
if (cPPC == "true") {
var__main_c5 = "5678";
var__main_suma = "0";
var__main_nnr = "1";
var__main_s = __main_lefts(var__main_idpocketpc, "13");
var__main_s2 = "";
// Uses the same weighted sum over the ID's first 13 characters, with weights starting at 5678 and
// step 1234. var__main_s2 adds up the fixed character codes for the message.
while (!((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) > var__main_s.Length)) {
var__main_s2 = ((var__main_s2 == "" ? 0 : double.Parse(var__main_s2, cul))+double.Parse(__main_fix(((int)var__main_s[(int)((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) - 1)].ToString(cul)[0]).ToString(cul), "0", "3"), cul)).ToString(cul);
if (var__main_s[(int)((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) - 1)].ToString(cul)[0] > 48) {
var__main_suma = ((var__main_suma == "" ? 0 : double.Parse(var__main_suma, cul)) + (var__main_s[(int)((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) - 1)].ToString(cul)[0]-48) * (var__main_c5 == "" ? 0 : double.Parse(var__main_c5, cul))*(var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul))).ToString(cul);
};
var__main_c5 = ((var__main_c5 == "" ? 0 : double.Parse(var__main_c5, cul))+1234).ToString(cul);
var__main_nnr = ((var__main_nnr == "" ? 0 : double.Parse(var__main_nnr, cul)) + 1).ToString(cul);
};
// The ID passes if the sum equals the fixed constant or its text appears inside
// var__main_idpocketpc1.
if (!LCompareEqual(var__main_suma,"6110956")) {
if (var__main_idpocketpc1.IndexOf(var__main_suma ,0).ToString(cul) == (-1).ToString(cul)) {
__main_info("Zły kod dla ID: "+var__main_cr+var__main_s+var__main_cr+var__main_s2);
var__main_sn = "0";
};
};
}
else {
// When cPPC is not "true", var__main_sn is forced to "1", which also overrides a failed NIP check
// above.
var__main_sn = "1";
};
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_sprnip");
return "";
}
}

/// <summary>
/// Reacts to hardware keys depending on the current form. On form "1", focus goes to __main_bink.
/// On form "2", the pressed key is matched against the key properties of __main_hk.
/// </summary>
private string __main_hk_hardkeypressed(){
try { 
if (LCompareEqual(var__main_nrform,"1")) {
((System.Windows.Forms.Control)__main_bink).Focus();
};
if (LCompareEqual(var__main_nrform,"2")) {
bool __main_execflag;
string __main_execnr;
__main_execflag = false;
__main_execnr = __main_hk.KeyPressed.ToString(cul);
while (true) {
if (__main_execnr == __main_hk.Key1.ToString(cul)){
((System.Windows.Forms.Control)__main_cbklient).Focus();
__main_execflag = true;
}
else if (__main_execnr == __main_hk.Key2.ToString(cul)) {
((System.Windows.Forms.Control)__main_bodcz).Focus();
__main_execflag = true;
}
else if (__main_execnr == __main_hk.KeyLeft.ToString(cul)) {
// Left and right move by ten steps through __main_fkmove, up and down by one.
__main_fkmove((-10).ToString(cul));
__main_execflag = true;
}
else if (__main_execnr == __main_hk.KeyRight.ToString(cul)) {
__main_fkmove("10");
__main_execflag = true;
}
else if (__main_execnr == __main_hk.KeyUp.ToString(cul)) {
__main_fkmove((-1).ToString(cul));
__main_execflag = true;
}
else if (__main_execnr == __main_hk.KeyDown.ToString(cul)) {
__main_fkmove("1");
__main_execflag = true;
}
else if (__main_execnr == __main_hk.KeyEnter.ToString(cul)) {
// Enter acts like clicking __main_bodcz.
__main_bodcz_click();
__main_execflag = true;
};
// Exits after the first pass whenever execnr is non-empty, so unmatched keys fall through to
// __main_ustawekran.
if (__main_execflag == true || __main_execnr != "") break;
__main_execnr = "0";
};
__main_ustawekran();
};
return "";
}
catch(System.Exception f) {
ShowError(f, "_main_hk_hardkeypressed");
return "";
}
}
} }
