/*
 * Drives a printer on a serial port. It opens and closes the selected COM port and streams a
 * prepared byte buffer to it in fixed-size blocks. It also turns the printer dialog's choices into
 * control strings (reset, wide on/off, spacing, barcode) held in fields. Opening the port sends
 * the reset string, and barcode output appends it, so both rely on the save routine having built
 * it. Helpers pad and repeat strings, group long numbers into blocks and compute two-digit mod-97
 * check values; port index 9 makes both port methods do nothing.
 */
using System;
using System.Windows.Forms;
using Serial;
using Telnorel.EnhancedControls;
namespace Telnorel
{
	public partial class b4p
	{
/// <summary>
/// Sends var__main_mybuffer in 2048-byte blocks through var__main_mybuffer2, pausing by num1
/// between blocks, with the port opened before and closed after. Example: 5000 bytes go as blocks
/// at 0 and 2048, then 904 bytes padded with zeros to 2048.
/// </summary>
private string __main_wydruk2()
{
string s  = "";
string si = "";
string k  = "";
try
{
// Port index 9 means no port is used; nothing is sent and focus is not reset.
if (__main_cbport.SelectedIndex.ToString(cul) == "9")
{
return "";
}
__main_oport("1");
if (__main_myserial.PortOpen)
{
s = "0";
si = var__main_mybuffer.GetLength(0).ToString(cul);
// s is the offset of the next block and si the total length, both kept as strings and reparsed at
// each step.
while ((double.Parse(s, cul)) < (double.Parse(si, cul)))
{
// A full block is copied only when more than 2048 bytes remain; exactly 2048 takes the else path,
// where the padding loop does not run.
if ((double.Parse(si, cul)) - (double.Parse(s, cul)) > 2048)
{
System.Array.Copy(var__main_mybuffer, (int)double.Parse(s, cul), var__main_mybuffer2, 0, 2048);
}
else
{
System.Array.Copy(var__main_mybuffer, (int)double.Parse(s, cul), var__main_mybuffer2, 0, (int)((double.Parse(si, cul)) - (double.Parse(s, cul))));
k = ((double.Parse(si, cul)) - (double.Parse(s, cul))).ToString(cul);
// Zero-fills the rest of the block so bytes from the previous block are not resent; every block
// sent is 2048 bytes long.
while ((double.Parse(k, cul)) < 2048)
{
var__main_mybuffer2[(int)double.Parse(k, cul)] = new byte();
k = ((double.Parse(k, cul)) + 1).ToString(cul);
}
}
__main_myserial.Output(var__main_mybuffer2);
s = ((double.Parse(s, cul)) + 2048).ToString(cul);
// No pause follows the last block.
if ((double.Parse(s, cul)) < (double.Parse(si, cul)))
{
__main_pauza((__main_num1.Value).ToString(cul));
}
}
__main_oport("0");
}
__main_ustawfocus();
return "";
}
catch (Exception __e)
{
ShowError(__e, "_main_wydruk2");
return "";
}
}

/// <summary>
/// Argument "1" opens the selected port and sends the reset string; any other value closes it. If
/// opening throws, the handler records the error and calls this method again, and that call goes
/// straight to the reopen prompt.
/// </summary>
private string __main_oport(string var__main_b)
{
int i = 0;
try
{
// Acts as err_main_oport == 1; only the catch below sets the flag, so this branch runs only on the
// retry call and clears it.
if ((err_main_oport > 0) && (err_main_oport == 1))
{
err_main_oport = 0;
}
else
{
if (LCompareEqual(var__main_b, "1"))
{
// From here on an exception leads to a retry instead of an error message.
i = 1;//obsluga bledu try catch
if (__main_cbport.SelectedIndex.ToString(cul) == "9")
{
return "";
}
// With the Bluetooth box checked, Bluetooth mode is switched on before opening and off after
// closing.
if (__main_cbbt.Checked)
{
if (__main_hardware1.BluetoothMode.ToString(cul) == "0")
{
__main_hardware1.BluetoothMode = 1;
}
}
if (__main_myserial.PortOpen)
{
// Closed first so the new port number and rate can be applied.
__main_myserial.PortOpen = false;
}
__main_myserial.CommPort = (int)__main_cbport.SelectedIndex;
// The baud combo index picks a rate from var__main_drbaud; the line uses 8 data bits and no
// parity.
__main_myserial.BitRate = (int)var__main_drbaud[(int)__main_cbbaud.SelectedIndex];
__main_myserial.Parity = "N";
__main_myserial.DataBits = 8;
__main_myserial.PortOpen = true;
if (__main_myserial.PortOpen)
{
// Sends one zero character, pauses, then sends the reset string built by __main_zapiszdr.
__main_myserial.Output('\0'.ToString(cul));
__main_pauza("4");
__main_myserial.Output(var__main_reset);
}
}
else
{
if (__main_cbport.SelectedIndex.ToString(cul) == "9")
{
return "";
}
if (__main_myserial.PortOpen)
{
__main_myserial.PortOpen = false;
}
if (__main_cbbt.Checked)
{
if (__main_hardware1.BluetoothMode.ToString(cul) == "1")
{
__main_hardware1.BluetoothMode = 0;
}
}
}
return "";
}
// Reached only on the retry call: the user is asked whether to reopen the same port, and a yes
// repeats the open with pause argument 2 instead of 4.
if (!__main_myserial.PortOpen)
{
if (__main_taknie("Ponowić próbę otwarcia portu COM" + __main_myserial.CommPort.ToString(cul) + "?") == "1")
{
__main_myserial.PortOpen = true;
}
if (__main_myserial.PortOpen)
{
__main_myserial.Output('\0'.ToString(cul));
__main_pauza("2");
__main_myserial.Output(var__main_reset);
}
}
return "";
}
catch (Exception __e)
{
if (i > 0)//obsluga bledu try catch
{
lastError = __e;
err_main_oport = i;//obsluga bledu try catch
localVars = new object[0];
return __main_oport(var__main_b);
}
else
{
ShowError(__e, "_main_oport");
return "";
}
}
}

/// <summary>
/// Returns nxy spaces, e.g. "3" gives three, "2.5" gives two, and "" or "0" gives "".
/// </summary>
private string __main_sp(string var__main_nxy)
{
string s  = "";
string si = "";
try
{
s = "";
si = "1";
if ((var__main_nxy == "" ? 0 : double.Parse(var__main_nxy, cul)) < 1)
{
return "";
}
si = "1";
for (double sres = (var__main_nxy == "" ? 0 : double.Parse(var__main_nxy, cul)), ires = double.Parse(si, cul); ires<=sres; si = ((ires+=1).ToString(cul)))
{
s += " ";
}
return s;
}
catch (Exception __e)
{
ShowError(__e, "_main_sp");
return "";
}
}

/// <summary>
/// Same loop as __main_sp but appends ssx nxy times, e.g. ("-", "4") gives "----".
/// </summary>
private string __main_rept(string var__main_ssx, string var__main_nxy)
{
string s  = "";
string si = "";
try
{
s = "";
si = "1";
if ((var__main_nxy == "" ? 0 : double.Parse(var__main_nxy, cul)) < 1)
{
return "";
}
si = "1";
for (double sres = (var__main_nxy == "" ? 0 : double.Parse(var__main_nxy, cul)), ires = double.Parse(si, cul); ires<=sres; si = ((ires+=1).ToString(cul)))
{
s += var__main_ssx;
}
return s;
}
catch (Exception __e)
{
ShowError(__e, "_main_rept");
return "";
}
}

/// <summary>
/// Prints a fixed footer line that includes the version text in var__main_aut.
/// </summary>
private string __main_autorrap()
{
try
{
__main_lprintm(" *** Wydrukowano z programu INKAS w. " + var__main_aut + "     www.vendor.example *** ");
return "";
}
catch (Exception __e)
{
ShowError(__e, "_main_autorrap");
return "";
}
}

/// <summary>
/// Splits a number into a 2-character group, then 4-character groups separated by spaces. A
/// 26-character input gives seven groups; inputs longer than 26 and 34 characters add two more
/// groups each. The result is also left in var__main_s1.
/// </summary>
private string __main_rozbij(string var__main_s2)
{
try
{
var__main_s1 = Other.SubString(var__main_s2, 0, 2) + " " + Other.SubString(var__main_s2, 2, 4) + " " + Other.SubString(var__main_s2, 6, 4) + " " + Other.SubString(var__main_s2, 10, 4) + " ";
var__main_s1 = var__main_s1 + Other.SubString(var__main_s2, 14, 4) + " " + Other.SubString(var__main_s2, 18, 4) + " " + Other.SubString(var__main_s2, 22, 4);
if (var__main_s2.Length > 26)
{
var__main_s1 = var__main_s1 + " " + Other.SubString(var__main_s2, 26, 4) + " " + Other.SubString(var__main_s2, 30, 4);
}
if (var__main_s2.Length > 34)
{
var__main_s1 = var__main_s1 + " " + Other.SubString(var__main_s2, 34, 4) + " " + Other.SubString(var__main_s2, 38, 4);
}
return var__main_s1;
}
catch (Exception __e)
{
ShowError(__e, "_main_rozbij");
return "";
}
}

/// <summary>
/// Computes a two-digit mod-97 check value for a digit string of at least 24 characters; shorter
/// input returns "".
/// </summary>
private string __main_ibanck(string var__main_nrb)
{
string a  = "";
string b  = "";
string c  = "";
string s  = "";
try
{
a = var__main_nrb;
if (a.Length < 24)
{
return "";
}
// A 24-character number gets a fixed six-digit suffix, giving the 30 digits that the four chunks
// below read.
if (a.Length.ToString(cul) == "24")
{
a = a + "252100";
}
// The remainder is taken chunk by chunk. The carry, below 97, times 10^7 plus seven new digits
// stays under 10^9, so double arithmetic stays exact where a 30-digit number would not.
b = Other.SubString(a, 0, 9);
b = ((double.Parse(b, cul)) % 97).ToString(cul);
c = Other.SubString(a, 9, 7);
b = (((double.Parse(b, cul)) * 10000000) + (double.Parse(c, cul))).ToString(cul);
b = ((double.Parse(b, cul)) % 97).ToString(cul);
c = Other.SubString(a, 16, 7);
b = (((double.Parse(b, cul)) * 10000000) + (double.Parse(c, cul))).ToString(cul);
b = ((double.Parse(b, cul)) % 97).ToString(cul);
c = Other.SubString(a, 23, 7);
b = (((double.Parse(b, cul)) * 10000000) + (double.Parse(c, cul))).ToString(cul);
b = ((double.Parse(b, cul)) % 97).ToString(cul);
s = "D2".ToLower(cul);
// 98 minus the final remainder lies in 1..98, and "d2" pads it, so a remainder of 95 gives "03".
return (((int)(98 - (double.Parse(b, cul)))).ToString(s, cul));
}
catch (Exception __e)
{
ShowError(__e, "_main_ibanck");
return "";
}
}

/// <summary>
/// Weighted-sum check: each of 28 digits is multiplied by its weight from var__main_tck26, and the
/// sum's remainder mod 97 is subtracted from 98.
/// </summary>
private string __main_ck26(string var__main_nr)
{
string a  = "";
string b  = "";
string s  = "";
try
{
// Indices 1..28 are set on every call; index 0 is not read.
var__main_tck26[7] = 27;
var__main_tck26[14] = 15;
var__main_tck26[21] = 73;
var__main_tck26[28] = 19;
var__main_tck26[6] = 90;
var__main_tck26[13] = 50;
var__main_tck26[20] = 17;
var__main_tck26[27] = 31;
var__main_tck26[5] = 9;
var__main_tck26[12] = 5;
var__main_tck26[19] = 89;
var__main_tck26[26] = 71;
var__main_tck26[4] = 30;
var__main_tck26[11] = 49;
var__main_tck26[18] = 38;
var__main_tck26[25] = 75;
var__main_tck26[3] = 3;
var__main_tck26[10] = 34;
var__main_tck26[17] = 62;
var__main_tck26[24] = 56;
var__main_tck26[2] = 10;
var__main_tck26[9] = 81;
var__main_tck26[16] = 45;
var__main_tck26[23] = 25;
var__main_tck26[1] = 1;
var__main_tck26[8] = 76;
var__main_tck26[15] = 53;
var__main_tck26[22] = 51;
// A 26-character number is extended with "00"; a longer one is used whole, and only its first 28
// characters are read.
a = Other.SubString(var__main_nr, 0, 26) + "00";
var__main_l = "0";
if (var__main_nr.Length > 26)
{
a = var__main_nr;
}
// b runs from 28 down to 1, and the digit at position 28-b is weighted by entry b, so the first
// digit uses entry 28. Subtracting 48 turns a digit character into its value. The sum is kept in
// var__main_l.
for (b = "28"; (double.Parse(b, cul)) > 0; b = (((double.Parse(b, cul)) - 1).ToString(cul)))
{
var__main_l = (((double.Parse(var__main_l, cul)) + (((double)var__main_tck26[(int)(double.Parse(b, cul))]) * ((Other.SubString(a, 28 - (int)(double.Parse(b, cul)), 1))[0] - 48)))).ToString(cul);
}
// The result lies in 1..98 and is padded to two digits, e.g. a remainder of 90 gives "08".
b = ((98 - ((double.Parse(var__main_l, cul)) % 97))).ToString(cul);
s = "D2".ToLower(cul);
return ((int)(double.Parse(b, cul))).ToString(s, cul);
}
catch (Exception __e)
{
ShowError(__e, "_main_ck26");
return "";
}
}

/// <summary>
/// Rebuilds the control strings from the dialog first, so the test print uses choices not yet
/// saved.
/// </summary>
private string __main_btestdruk_click()
{
try
{
__main_zapiszdr();
__main_testdr();
return "";
}
catch (Exception __e)
{
ShowError(__e, "_main_btestdruk_click");
return "";
}
}

private string __main_bzapiszdruk_click()
{
try
{
__main_zapiszdr();
__main_ustawienia("1");
__main_frmdrukarka.close();
__main_zapiszlog("Zapis ustawien drukarki");
return "";
}
catch (Exception __e)
{
ShowError(__e, "_main_bzapiszdruk_click");
return "";
}
}
/// <summary>
/// Turns the dialog into the fields pdruk, opoz, wysuw, reset, prnw1, prnw0 and prnsp; combo entry
/// n becomes pdruk n+1.
/// </summary>
private string __main_zapiszdr()
{
string s  = "";
string b  = "";
try
{
var__main_pdruk = (((int)(__main_cbdruk.SelectedIndex) + 1)).ToString(cul);
var__main_drobny = (__main_cbdrobny.Checked).ToString(cul).ToLower(cul);
s = (__main_cbbold.Checked).ToString(cul).ToLower(cul);
// Unless the first 13 characters of var__main_kodnip equal a fixed value, the chosen type is
// replaced by "10".
if (!(__main_lefts(var__main_kodnip, "13") == "123-456-32-18"))
{
var__main_pdruk = "10";
}
// Defaults for types that do not override them: types "1" and "3" keep prnw1 as character 0x0E, an
// empty prnw0 and prnsp of two spaces.
var__main_opoz = "1";
var__main_wysuw = "0";
var__main_reset = "";
var__main_prnsp = "";
var__main_prnw1 = ('\u000E').ToString(cul);
var__main_prnw0 = "";
var__main_prnsp = "  ";
// Type 8 is built as type 4 with wysuw set to "1".
if (LCompareEqual(var__main_pdruk, "8"))
{
var__main_wysuw = "1";
var__main_pdruk = "4";
}
switch (var__main_pdruk)
{
case "1" : 
var__main_opoz = "15";
var__main_reset = var__main_esc + "@" + ('\u000F').ToString(cul);
break;
case "3" : 
var__main_opoz = "9";
var__main_reset = ('\u0018').ToString(cul) + ('\u000F').ToString(cul);
break;
case "2" : 
case "5" : 
case "6" : 
case "7" : 
// opoz is "4" without small print and "6" with it; type 7 later sets "0".
if (LCompareEqual(var__main_drobny, "false"))
{
var__main_opoz = "4";
}
else
{
var__main_opoz = "6";
}
var__main_reset = var__main_esc + "@" + var__main_esc + "8" + ('\u001B').ToString(cul) + "R0";
var__main_prnw1 = var__main_esc + "W" + ('\u0001').ToString(cul);
var__main_prnsp = "";
var__main_prnw0 = ('\r').ToString(cul) + ('\n').ToString(cul) + var__main_esc + "W" + ('\0').ToString(cul) + var__main_esc + "j" + ('\u0013').ToString(cul);
// Bold and small print append sequences to reset. Type 6 and the other types end it differently,
// and type 7 also changes prnw0's last byte and adds a suffix chosen by small print.
if (LCompareEqual(s, "true"))
{
var__main_reset = var__main_reset + ('\u001B').ToString(cul) + "G";
}
if (LCompareEqual(var__main_drobny, "true"))
{
var__main_reset = var__main_reset + var__main_esc + "]R1";
}
if (LCompareEqual(var__main_pdruk, "6"))
{
var__main_reset = var__main_reset + ('\u000F').ToString(cul);
}
else
{
var__main_reset = var__main_reset + var__main_esc + "]MM";
}
if (LCompareEqual(var__main_pdruk, "7"))
{
var__main_prnw1 = var__main_prnw1 + "     ";
var__main_opoz = "0";
var__main_prnw0 = ('\r').ToString(cul) + ('\n').ToString(cul) + var__main_esc + "W" + ('\0').ToString(cul) + var__main_esc + "j" + ('\u0011').ToString(cul);
if (!LCompareEqual(var__main_drobny, "false"))
{
var__main_reset = var__main_reset + var__main_esc + "]Q0";
}
else
{
var__main_reset = var__main_reset + var__main_esc + "]Q1" + var__main_esc + "2";
}
}
break;
case "4" : 
case "8" : 
// The num2 value is embedded as one character. prnw0 ends with the whole reset, so switching wide
// off also reapplies it.
var__main_reset = var__main_esc + ('\u0010').ToString(cul) + ('\u0006').ToString(cul) + ((char)__main_num2.Value).ToString(cul) + ('\0').ToString(cul);
if (var__main_drobny.ToLower(cul) == "true")
{
var__main_reset = var__main_reset + var__main_esc + "N" + ('\0').ToString(cul);
}
else
{
var__main_reset = var__main_reset + var__main_esc + "N" + ('\u0001').ToString(cul);
}
var__main_prnw1 = ('\u000E').ToString(cul) + var__main_esc + ('\u0010').ToString(cul) + ('\u0001').ToString(cul);
var__main_prnsp = "     ";
var__main_prnw0 = var__main_esc + ('\u0010').ToString(cul) + ('\u0003').ToString(cul) + ('\u0014').ToString(cul) + var__main_reset;
break;
case "9" : 
var__main_reset = var__main_esc + "k5";
var__main_prnw1 = var__main_esc + "k1" + ('\u001C').ToString(cul);
var__main_prnw0 = var__main_esc + "k5" + ('\u001D').ToString(cul);
break;
case "10" : 
if (LCompareEqual(s, "true"))
{
b = var__main_esc + "E1";
}
else
{
b = var__main_esc + "E0";
}
if (LCompareEqual(var__main_drobny, "true"))
{
var__main_reset = var__main_esc + "!" + var__main_esc + " " + ('\0').ToString(cul);
var__main_prnw1 = var__main_esc + "!" + ('\u0031').ToString(cul);
var__main_prnw0 = var__main_esc + "!" + ('\u0001').ToString(cul) + var__main_esc + " " + ('\0').ToString(cul);
}
else
{
var__main_reset = var__main_esc + "!" + ('\0').ToString(cul);
var__main_prnw1 = var__main_esc + "!" + ('\u0030').ToString(cul);
var__main_prnw0 = var__main_esc + "!" + ('\0').ToString(cul);
}
// The final reset prefixes an init sequence, a character equal to the plznaki combo index plus 3
// (index 0 gives 3) and num2 to the part built above. The bold choice b is then appended to reset,
// prnw1 and prnw0 alike.
var__main_reset = var__main_esc + "@" + var__main_esc + "t" + ((char)(int)(__main_cbplznaki.SelectedIndex + 3)).ToString(cul) + ('\u001D').ToString(cul) + "L" + ((char)__main_num2.Value).ToString(cul) + ('\0').ToString(cul) + var__main_reset + b;
var__main_prnw1 = var__main_prnw1 + b;
var__main_prnw0 = var__main_prnw0 + b;
var__main_prnsp = "     ";
break;
}
return "";
}
catch (Exception __e)
{
ShowError(__e, "_main_zapiszdr");
return "";
}
}

/// <summary>
/// Builds the barcode command for sxy in var__main_sx and returns it followed by reset. Types 1 and
/// 9 return "" and leave var__main_sx unchanged.
/// </summary>
private string __main_drukkod(string var__main_sxy)
{
string b  = "";
try
{
if ((LCompareEqual(var__main_pdruk, "1")) || (LCompareEqual(var__main_pdruk, "9")))
{
return "";
}
if ((LCompareEqual(var__main_pdruk, "4")) || (LCompareEqual(var__main_pdruk, "8")))
{
var__main_sx = ('\u001B').ToString(cul) + "B0100001100010060";
var__main_sx = var__main_sx + ('\u001B').ToString(cul) + "D" + ('\0').ToString(cul) + var__main_sxy + ('\r').ToString(cul) + ('\n').ToString(cul);
}
else if (LCompareEqual(var__main_pdruk, "10"))
{
// Type 10 sends the data length as a single character before the data.
var__main_sx = "    " + ('\u001D').ToString(cul) + "w" + ('\u0002').ToString(cul) + ('\u001D').ToString(cul) + "h." + ('\u001D').ToString(cul) + "H" + ('\0').ToString(cul);
var__main_sx = var__main_sx + ('\u001D').ToString(cul) + "kF" + ((char)var__main_sxy.Length).ToString(cul) + var__main_sxy + ('\0').ToString(cul) + ('\n').ToString(cul);
}
else
{
// b is half the data length rounded down, e.g. 13 characters give 6; type 7 places character 2
// before it, other types character 4.
b = (System.Math.Floor((double.Parse(((var__main_sxy.Length * 0.5)).ToString(cul), cul)))).ToString(cul);
var__main_sx = "  " + var__main_esc + "]P40" + ('\u0001').ToString(cul);
if (LCompareEqual(var__main_pdruk, "7"))
{
var__main_sx = var__main_sx + ('\u0002').ToString(cul) + ((char)(int)(double.Parse(b, cul))).ToString(cul) + var__main_sxy;
}
else
{
var__main_sx = var__main_sx + ('\u0004').ToString(cul) + ((char)(int)(double.Parse(b, cul))).ToString(cul) + var__main_sxy;
}
// Only type 3 ends the code with a line break.
if (LCompareEqual(var__main_pdruk, "3"))
{
var__main_sx = var__main_sx + "\r\n";
}
}
return var__main_sx + var__main_reset;
}
catch (Exception __e)
{
ShowError(__e, "_main_drukkod");
return "";
}
}
	}
}
