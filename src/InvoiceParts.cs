/*
 * Prints the parts of a billing document for one record held in shared var__main_ fields: the
 * invoice number and header with the buyer block, a reading and consumption block per point,
 * forecast payment slips spread over a date range, and slip section captions. __main_ustnrfv and
 * __main_odcnag both build the number strings var__main_crach and var__main_c2rach from
 * var__main_fkind, var__main_fknrew and var__main_fkdata2, chosen by var__main_zaklad, but only
 * __main_ustnrfv goes on to print. __main_drukpkt prints one point and adds its amounts into the
 * running totals and var__main_kw1. __main_zb7 scans the records that share a number prefix, asks
 * through __main_pobrac which amounts are taken, writes the resulting code into their status and
 * restores the record position. Each method catches any exception, reports it through ShowError
 * with its own name and returns an empty string.
 */
using System;
using System.Windows.Forms;

namespace Telnorel 
{
    public partial class b4p
    {
        /// <summary>
        /// Prints one point's block and folds its amounts into the invoice totals. The layout is
        /// driven by var__main_fkgrupa: its character at index 3 being 'W' marks a metered point
        /// with two readings, its first character picks the flat-rate unit and whether __main_firma
        /// is called, and the remaining output is skipped for some groups.
        /// </summary>
        private string __main_drukpkt()    
        {    
            try 
            { 
                // Only zaklad "R" takes the part of the name given by Other.SubString from offset
                // 6 with 39; every other zaklad prints the full name.
                if (LCompareEqual(var__main_zaklad, "R")) 
                { 
                    var__main_s1 = Other.SubString(var__main_fknazwa, 6, 39); 
                } 
                else 
                { 
                    var__main_s1 = var__main_fknazwa; 
                } 
                __main_lprintm("Punkt: "+ var__main_s1); 
                __main_lprintm("Adres: "+ var__main_fkadres); 
                if (LCompareEqual(var__main_fklg, "!")) 
                { 
                    __main_firma("LG"); 
                } 
                // A metered point ('W' at index 3) gets its second reading appended to the group
                // line; otherwise var__main_s1 is cleared so nothing is appended.
                if (Other.SubString(var__main_fkgrupa, 3, 1) == "W") 
                { 
                    var__main_s1 = " Odczyt2:"+ var__main_fkstan2; 
                } 
                else 
                { 
                    var__main_s1 = ""; 
                } 
                __main_lprintm("Grupa: "+ Other.SubString(var__main_fkgrupa, 0, 3) + __main_sp("11") + "Data odczytu2: "+ __main_dateinc(__main_ostdz(), "0") + var__main_s1); 
                // This line is opened here and closed by one of the two calls below. Counting
                // __main_fix's third argument as a width and __main_sp(n) as n characters, both
                // endings take 19 characters: 9 for " Odczyt1:" plus 8 plus 2 for " |" in the
                // metered branch, and 18 plus 1 in the other.
                __main_mlinia("| Nr punktu:"+ var__main_fknrew + __main_sp("3") + "Data odczytu1: "+ __main_dateinc(var__main_fkdata1, var__main_rr)); 
                if (Other.SubString(var__main_fkgrupa, 3, 1) == "W") 
                { 
                    __main_mlinialn(" Odczyt1:"+ __main_fix(var__main_fkstan1, var__main_zaokr, "8") + " |"); 
                } 
                else 
                { 
                    __main_mlinialn(__main_sp("18") + "|"); 
                } 
                // var__main_dfirma is reset just before the call below, so the test that follows
                // sees only what that call leaves in it.
                var__main_dfirma = "0"; 
                // This is an ordinal character test: 'X', 'Y', 'Z', '[' and ']' are all at or
                // above 'X', so every flat-rate code except 'V' reaches __main_firma. An empty
                // group string throws here and ends in ShowError.
                if (var__main_fkgrupa[0] >= 'X') 
                { 
                    __main_firma(__main_lefts(var__main_fkgrupa, "2")); 
                } 
                // The correction and consumption line is printed only when __main_firma left
                // dfirma at "0" and the group does not start with '[' or 'Z'.
                if (LCompareEqual(var__main_dfirma, "0") && __main_lefts(var__main_fkgrupa, "1") != "[" && __main_lefts(var__main_fkgrupa, "1") != "Z") 
                { 
                    __main_mlinia("| Korekta:"+ __main_fix(var__main_fkkorekta, var__main_zaokr, "10") + "   "); 
                    if (Other.SubString(var__main_fkgrupa, 3, 1) == "W") 
                    { 
                        // Both labels are 10 characters long, so the number that follows starts at
                        // the same column either way.
                        if (LCompareEqual(var__main_fkopst, "Q")) 
                        { 
                            __main_mlinia("Nr liczn. "); 
                        } 
                        else 
                        { 
                            __main_mlinia("Nr fabr.  "); 
                        } 
                        __main_mlinia(var__main_fknrfabr); 
                    } 
                    else 
                    { 
                        // For unmetered points var__main_fknrfabr is printed as the flat-rate
                        // quantity after a unit label. Each unit label is 8 characters long; 'Y'
                        // and 'V' share one, and 'X' and any unlisted code fall through to
                        // "m3/m-c]:".
                        __main_mlinia("Ryczałt["); 
                        var__main_s1 = __main_lefts(var__main_fkgrupa, "1"); 
                        if (var__main_s1 == "Y") 
                        { 
                            __main_mlinia("os/m-c]:"); 
                        } 
                        else if (var__main_s1 == "V") 
                        { 
                            __main_mlinia("os/m-c]:"); 
                        } 
                        else if (var__main_s1 == "Z") 
                        { 
                            __main_mlinia("poj/mc]:"); 
                        } 
                        else if (var__main_s1 == "[") 
                        { 
                            __main_mlinia(" zł/mc]:"); 
                        } 
                        else if (var__main_s1 == "]") 
                        { 
                            __main_mlinia(" kg/mc]:"); 
                        } 
                        else 
                        { 
                            __main_mlinia("m3/m-c]:"); 
                        } 
                        // For 'X' groups the stored quantity is scaled by 0.1 and formatted with
                        // "3" instead of "2", so a stored 125 becomes 12.5.
                        if (__main_lefts(var__main_fkgrupa, "1") == "X") 
                        { 
                            __main_mlinia(__main_fix(Convert.ToString(NumOrZero(var__main_fknrfabr) * 0.1, cul), "3", "8")); 
                        } 
                        else 
                        { 
                            __main_mlinia(__main_fix(var__main_fknrfabr, "2", "8")); 
                        } 
                    } 
                    __main_mlinia("  Zużycie:"); 
                    if (__main_lefts(var__main_fkgrupa, "1") == "X") 
                    { 
                        // The consumption printed is the net of correction: with fkzuzycie 250 and
                        // fkkorekta 30 an 'X' group shows 22, any other group shows 220 formatted
                        // with var__main_zaokr.
                        __main_mlinialn(__main_fix(Convert.ToString(( NumOrZero(var__main_fkzuzycie) - NumOrZero(var__main_fkkorekta) ) * 0.1, cul), "3", "8") + " |"); 
                    } 
                    else 
                    { 
                        __main_mlinialn(__main_fix(Convert.ToString(NumOrZero(var__main_fkzuzycie) - NumOrZero(var__main_fkkorekta), cul), var__main_zaokr, "8") + " |"); 
                    } 
                } 
                // A negative correction is printed as a positive additional quantity, e.g. -4
                // prints 4. The -0.001 threshold keeps values that are zero apart from rounding
                // from printing. This line does not depend on dfirma, and the container suffix is
                // added only for 'Z' groups.
                if (NumOrZero(var__main_fkkorekta) < -0.001) 
                { 
                    var__main_s1 = __main_lefts(var__main_fkgrupa, "1"); 
                    if (LCompareEqual(var__main_s1, "Z")) 
                    { 
                        var__main_s1 = " pojemników"; 
                    } 
                    else 
                    { 
                        var__main_s1 = ""; 
                    } 
                    __main_mlinialn("| Dodatkowa ilość: "+ __main_fix(Convert.ToString(0 - NumOrZero(var__main_fkkorekta), cul), var__main_zaokr, "10") + var__main_s1); 
                } 
                // __main_liczuz("2") runs only for a positive correction on a point whose fkpodl
                // starts with 'G'.
                if (NumOrZero(var__main_fkkorekta) > 0.001 && __main_lefts(var__main_fkpodl, "1") == "G") 
                { 
                    __main_liczuz("2"); 
                } 
                // __main_oblicz gets the same net consumption as the printed line. Its result is
                // added to var__main_kw1, which, like the other amounts here, is a numeric string
                // read through NumOrZero and written back with culture cul.
                var__main_r = __main_oblicz(Convert.ToString(NumOrZero(var__main_fkzuzycie) - NumOrZero(var__main_fkkorekta), cul), "1"); 
                var__main_kw1 = Convert.ToString(NumOrZero(var__main_kw1) + NumOrZero(var__main_r), cul); 
                // The per-point net and VAT amounts are added into their x totals after
                // __main_oblicz has run, so the values added are the ones current at this point.
                var__main_vat7x += var__main_vat7; 
                var__main_vat22x += var__main_vat22; 
                var__main_net7x += var__main_net7; 
                var__main_net22x += var__main_net22; 
                var__main_net0x += var__main_net0; 
                var__main_netzwx += var__main_netzw; 
                var__main_netnpx += var__main_netnp; 
                var__main_vat8x += var__main_vat8; 
                var__main_vat23x += var__main_vat23; 
                var__main_net8x += var__main_net8; 
                var__main_net23x += var__main_net23; 
                // Matches status "4" or "8". Among the codes __main_pobrac returns, these are the
                // two where both debt and interest were accepted.
                if ("48".IndexOf(var__main_fkstatus, 0) > -1) 
                { 
                    var__main_pobrdl = "1"; 
                } 
                __main_linia67(); 
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_drukpkt"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Asks yes/no, through __main_taknie, whether the invoice amount k1, the debt k2 and the
        /// interest k3 are taken, and returns one code character. Starting from "3" (nothing
        /// taken), the codes are: 7 invoice, 5 debt, 9 invoice and debt, 6 interest, 4 debt and
        /// interest, ':' invoice and interest, 8 all three.
        /// </summary>
        private string __main_pobrac(string var__main_k1, string var__main_k2, string var__main_k3)    
        {    
            string var__main_s = ""; 
            try 
            { 
                var__main_s = "3"; 
                if (NumOrZero(var__main_k1) > 0.0) 
                { 
                    // For a record whose fkind starts with 'Z', a negative k2 is a credit and is
                    // netted into the invoice prompt: k1 120 with k2 -20 asks for 100.
                    if (__main_lefts(var__main_fkind, "1") == "Z" && NumOrZero(var__main_k2) < 0.0) 
                    { 
                        if (__main_taknie("Pobierasz FV:"+ __main_fix(Convert.ToString(NumOrZero(var__main_k1) + NumOrZero(var__main_k2), cul), "2", "9") + " zł") == "1") 
                        { 
                            var__main_s = "7"; 
                        }
                    }
                    else if (__main_taknie("Pobierasz FV:"+ __main_fix(var__main_k1, "2", "9") + " zł") == "1") 
                    { 
                        var__main_s = "7"; 
                    } 
                } 
                // The && short-circuit means no prompt is shown for a zero or negative amount; the
                // debt answer turns 3 into 5 and 7 into 9.
                if (NumOrZero(var__main_k2) > 0.0 && __main_taknie("Pobierasz dług:"+ __main_fix(var__main_k2, "2", "8") + " zł") == "1") 
                { 
                    if (LCompareEqual(var__main_s, "3")) 
                    { 
                        var__main_s = "5"; 
                    } 
                    else 
                    { 
                        var__main_s = "9"; 
                    } 
                } 
                // Accepting interest remaps 3 to 6, 5 to 4, 7 to ':' and 9 to 8. None of the new
                // values is tested by a later if in this chain, so at most one remap fires.
                if (NumOrZero(var__main_k3) > 0.0 && __main_taknie("Pobierasz odsetki:"+ __main_fix(var__main_k3, "2", "8") + " zł") == "1") 
                { 
                    if (LCompareEqual(var__main_s, "3")) 
                    { 
                        var__main_s = "6"; 
                    } 
                    if (LCompareEqual(var__main_s, "5")) 
                    { 
                        var__main_s = "4"; 
                    } 
                    if (LCompareEqual(var__main_s, "7")) 
                    { 
                        var__main_s = ":"; 
                    } 
                    if (LCompareEqual(var__main_s, "9")) 
                    { 
                        var__main_s = "8"; 
                    } 
                } 
                return var__main_s; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_pobrac"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Prints the date line; the issue date comes from var__main_s, which must be set first, as
        /// __main_ustnrfv does before each call. A param starting with 'T' labels the first date as
        /// delivery, otherwise as sale. Both label choices total 19 characters before the date (14
        /// plus 5 spaces, 16 plus 3), so the issue date lines up either way.
        /// </summary>
        private string __main_datwyst()    
        {    
            try 
            { 
                if (__main_lefts(var__main_param, "1") == "T") 
                { 
                    __main_lprintm("Data dostawy: "+ __main_dateinc(__main_ostdz(), "0") + "     Data wystawienia: "+ var__main_s + __main_godzs()); 
                }
                else
                {
                    __main_lprintm("Data sprzedaży: "+ __main_dateinc(__main_ostdz(), "0") + "   Data wystawienia: "+ var__main_s + __main_godzs()); 
                }
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_datwyst"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Builds the invoice number into var__main_crach and var__main_c2rach, then prints the
        /// header, date lines and buyer block, and copies debt and interest into var__main_dl and
        /// var__main_od.
        /// </summary>
        private string __main_ustnrfv()    
        {    
            string var__main_s2 = ""; 
            try 
            { 
                // Tests against 65 ('A') here and 64 below are complementary, so exactly one of
                // the two blocks runs for a non-empty zaklad.
                if (var__main_zaklad[0] < 65) 
                { 
                    if (__main_lefts(var__main_fkind, "1").ToUpper(cul) == "Z") 
                    { 
                        var__main_crach = Other.SubString(var__main_fkind, 5, 3).Replace(" ", ""); 
                        var__main_c2rach = __main_fill0(Other.SubString(var__main_fkind, 5, 3)); 
                    }
                    else
                    {
                        // Parsing the last three characters of fknrew as a number drops their
                        // leading zeros, so "007" becomes "7". A non-numeric tail throws and ends
                        // in ShowError.
                        var__main_crach = Convert.ToString(( double.Parse(__main_rights(var__main_fknrew, "3"), cul)  + 0), cul) + "/" + Other.SubString(var__main_fkind, 2, 3).Replace(" ", ""); 
                        var__main_c2rach = __main_fill0(Other.SubString(var__main_fkind, 2, 3)); 
                    }
                } 
                if (var__main_zaklad[0] > 64) 
                { 
                    var__main_c2rach = Other.SubString(var__main_fkind, 2, 5) + "/" + Other.SubString(var__main_fkind, 7, 1); 
                    var__main_crach = var__main_c2rach.Replace(" ", ""); 
                } 
                // The general form is var__main_fv_p, the first five characters of fknrew, the
                // core number, and the first four characters of fkdata2, then var__main_fv_s. The
                // "O" and "R" blocks below overwrite this.
                var__main_crach = var__main_fv_p + __main_lefts(var__main_fknrew, "5") + "/" + var__main_crach + "/" + __main_lefts(var__main_fkdata2, "4") + var__main_fv_s; 
                // For zaklad "O" the prefix and suffix are dropped, and the fknrew part is kept
                // only when var__main_nrewfv is "1".
                if (LCompareEqual(var__main_zaklad, "O")) 
                { 
                    if (LCompareEqual(var__main_nrewfv, "1")) 
                    { 
                        var__main_crach = __main_lefts(var__main_fknrew, "5") + "/"; 
                    } 
                    else 
                    { 
                        var__main_crach = ""; 
                    } 
                    var__main_c2rach = Other.SubString(var__main_fkind, 2, 5) + "/" + Other.SubString(var__main_fkind, 7, 1); 
                    var__main_crach = var__main_crach + var__main_c2rach + "/" + __main_lefts(var__main_fkdata2, "4"); 
                } 
                // For zaklad "R", var__main_c2rach is the same parts as var__main_crach without
                // the separators.
                if (LCompareEqual(var__main_zaklad, "R")) 
                { 
                    var__main_s2 = Other.SubString(var__main_fkind, 7, 2); 
                    var__main_crach = var__main_s2 + "/" + __main_fill0(Other.SubString(var__main_fkind, 2, 5)) + "/" + __main_lefts(var__main_fkdata2, "4"); 
                    var__main_c2rach = var__main_s2 + __main_fill0(Other.SubString(var__main_fkind, 2, 5)) + __main_lefts(var__main_fkdata2, "4"); 
                } 
                if (LCompareEqual(var__main_l, "1") || LCompareEqual(var__main_ll, "1")) 
                { 
                    __main_firma("0"); 
                    __main_firma("0" + __main_lefts(var__main_fkgrupa, "1")); 
                } 
                __main_linia67(); 
                // var__main_s must be set here because __main_datwyst and the 'X' period line
                // below print it as the issue date.
                var__main_s = __main_dateinc(var__main_fkdata2, "0"); 
                if (__main_lefts(var__main_fkind, "1").ToUpper(cul) == "Z") 
                { 
                    // Counting __main_sp(n) as n characters, the header is 67 wide: 10 for "|
                    // FAKTURA ", the number, 47 minus its length, then 10 for "         |".
                    __main_mlinia("| FAKTURA "+ var__main_crach + __main_sp(Convert.ToString(47 - var__main_crach.Length, cul))); 
                    __main_mlinialn("         |"); 
                    __main_datwyst(); 
                    __main_firma("1"); 
                    __main_mlinia("|--- NABYWCA "+ __main_rept("-", "33")); 
                }
                else
                {
                    // The third character of the group picks the service text, and a first
                    // character at or above 'X' overrides it with waste collection, worded by
                    // var__main_smieci. var__main_s1 is a shared field, so if none of these tests
                    // match it keeps its previous value.
                    if (Other.SubString(var__main_fkgrupa, 2, 1) == "P") 
                    { 
                        var__main_s1 = "wodę i "+ var__main_sciek; 
                    } 
                    if (Other.SubString(var__main_fkgrupa, 2, 1) == "S") 
                    { 
                        var__main_s1 = "odprowadzenie ścieków"; 
                    } 
                    if (Other.SubString(var__main_fkgrupa, 2, 1) == "W") 
                    { 
                        var__main_s1 = "dostawę wody"; 
                    } 
                    if (Other.SubString(var__main_fkgrupa, 0, 1)[0] >= 'X') 
                    { 
                        var__main_s1 = "wywóz "+ __main_iif(var__main_smieci, "1", "śmieci", "odpadów"); 
                    } 
                    // fkopst "X" uses its own fixed wording without a period; its period is
                    // printed separately below, ending at the issue date.
                    if (LCompareEqual(var__main_fkopst, "X")) 
                    { 
                        var__main_s1 = "wywóz nieczystości płynnych i utylizację"; 
                    } 
                    else 
                    { 
                        var__main_s1 = var__main_s1 + " za okres "+ __main_dateinc(var__main_fkdata1, var__main_rr) + " - "+ __main_dateinc(__main_ostdz(), "0"); 
                    } 
                    if (LCompareEqual(var__main_fkopst, "X")) 
                    { 
                        __main_mlinia("| OBCIĄŻENIE OPŁATĄ NR "+ var__main_crach); 
                    }
                    else
                    {
                        // The same 67-character width holds here: 13 for "| FAKTURA NR " plus the
                        // number plus 10 plus 34 minus its length, then 10 for the closing part.
                        // The 23-character "| OBCIĄŻENIE OPŁATĄ NR " branch gets no extra 10,
                        // giving 23 + 34 + 10 = 67.
                        __main_mlinia("| FAKTURA NR "+ var__main_crach + __main_sp("10")); 
                    }
                    __main_mlinia(__main_sp(Convert.ToString(34 - var__main_crach.Length, cul))); 
                    __main_mlinialn("         |"); 
                    if (var__main_fkgrupa[0] >= 'X') 
                    { 
                        __main_firma("NO"); 
                    } 
                    // When dfirma is "1" only the period is printed, not the service text.
                    if (LCompareEqual(var__main_dfirma, "1")) 
                    { 
                        __main_lprintm(" za okres "+ __main_dateinc(var__main_fkdata1, var__main_rr) + " - "+ __main_dateinc(__main_ostdz(), "0")); 
                    }
                    else
                    {
                        __main_lprintm("za "+ var__main_s1); 
                    }
                    if (LCompareEqual(var__main_fkopst, "X")) 
                    { 
                        __main_lprintm("za okres "+ __main_dateinc(var__main_fkdata1, var__main_rr) + " - "+ var__main_s); 
                        __main_datwyst(); 
                        __main_firma("41"); 
                    } 
                    else 
                    { 
                        __main_datwyst(); 
                        // The __main_firma code depends on fkopst: "41" for X (above), "51" for Y,
                        // "1" for all others.
                        if (LCompareEqual(var__main_fkopst, "Y")) 
                        { 
                            __main_firma("51"); 
                        }
                        else
                        {
                            __main_firma("1"); 
                        }
                    } 
                    // fkopst codes at or above 'X', which include 'X' and 'Y', are labelled
                    // ADRESAT; all others are labelled NABYWCA.
                    if (var__main_fkopst[0] >= 'X') 
                    { 
                        __main_mlinia("|--- ADRESAT "+ __main_rept("-", "33")); 
                    }
                    else
                    {
                        __main_mlinia("|--- NABYWCA "+ __main_rept("-", "33")); 
                    }
                } 
                // The NIP is printed only when its first character is above '0'; otherwise the
                // line is closed with dashes.
                if (var__main_fknip[0] > '0') 
                { 
                    __main_mlinialn(" NIP: "+ var__main_fknip + " |"); 
                }
                else
                {
                    __main_mlinialn("--------------------|"); 
                }
                __main_nabyw("-1"); 
                var__main_dl = var__main_fkdlug; 
                var__main_od = var__main_fkods; 
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_ustnrfv"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Settles all records whose fknrew shares this record's prefix, which is fknrew without
        /// its last three characters. The first pass sums what is due, the user is asked once what
        /// is taken, and the second pass writes the resulting code into each open record before the
        /// original position is restored.
        /// </summary>
        private string __main_zb7()    
        {    
            string var__main_s2 = ""; 
            string var__main_s3 = ""; 
            string var__main_s4 = ""; 
            string var__main_s5 = ""; 
            string var__main_s6 = ""; 
            try 
            { 
                // var__main_s3 is the prefix, and var__main_s4 saves the current position so it
                // can be restored at the end.
                var__main_s3 = __main_lefts(var__main_fknrew, Convert.ToString(var__main_fknrew.Length - 3, cul)); 
                var__main_kw1 = "0"; 
                var__main_s4 = var__main_fkpos; 
                var__main_s2 = "1"; 
                {
                    double __end1 = NumOrZero(var__main_fkcount); 
                    double var__main_i0 = NumOrZero(var__main_s2); 
                    while (var__main_i0 <= __end1) 
                    { 
                        var__main_fkpos = var__main_s2; 
                        __main_fkmove2("2"); 
                        // IndexOf equal to 0 means fknrew starts with the prefix; the result is
                        // compared as the string "0".
                        if (Convert.ToString(var__main_fknrew.IndexOf(var__main_s3, 0), cul) == "0") 
                        { 
                            // Any matching record with a status above '3' already carries one of
                            // __main_pobrac's codes. The method then returns at once after
                            // __main_fkmove0, without prompting or writing anything.
                            if (var__main_fkstatus[0] > '1') 
                            { 
                                if (var__main_fkstatus[0] > '3') 
                                { 
                                    __main_fkmove0(); 
                                    return ""; 
                                } 
                                // Statuses "2" and "3" add their fkinkas to the total. Debt and
                                // interest are assigned rather than added, so they keep the values
                                // of the last matching record.
                                var__main_kw1 = Convert.ToString(NumOrZero(var__main_kw1) + NumOrZero(var__main_fkinkas), cul); 
                                var__main_s5 = var__main_fkdlug; 
                                var__main_s6 = var__main_fkods; 
                            } 
                        } 
                        var__main_i0 = var__main_i0 + 1; 
                        var__main_s2 = Convert.ToString(var__main_i0, cul); 
                    } 
                } 
                __main_infox("Do zapłaty:" + __main_fix(Convert.ToString(NumOrZero(var__main_kw1) + NumOrZero(var__main_s5) + NumOrZero(var__main_s6), cul), "2", "-9")); 
                // No prompt is made unless the total is positive; in that case var__main_s keeps
                // the value it already had for the write-back loop.
                if (NumOrZero(var__main_kw1) + NumOrZero(var__main_s5) + NumOrZero(var__main_s6) > 0.0) 
                { 
                    // A negative debt is a credit: it is passed as "0" so no debt prompt appears,
                    // and the second loop subtracts it from the records' fkinkas instead.
                    if (NumOrZero(var__main_s5) < 0.0) 
                    { 
                        var__main_s = __main_pobrac(var__main_kw1, "0", var__main_s6); 
                    }
                    else
                    {
                        var__main_s = __main_pobrac(var__main_kw1, var__main_s5, var__main_s6); 
                    }
                } 
                var__main_s2 = "1"; 
                {
                    double __end1 = NumOrZero(var__main_fkcount); 
                    double var__main_i1 = NumOrZero(var__main_s2); 
                    while (var__main_i1 <= __end1) 
                    { 
                        var__main_fkpos = var__main_s2; 
                        __main_fkmove2("2"); 
                        // Only matching records whose status is exactly "3" are rewritten.
                        if (Convert.ToString(var__main_fknrew.IndexOf(var__main_s3, 0), cul) == "0" && LCompareEqual(var__main_fkstatus, "3")) 
                        { 
                            __main_fkmove0(); 
                            var__main_fkstatus = var__main_s; 
                            __main_godz(); 
                            if (NumOrZero(var__main_s5) < 0.0) 
                            { 
                                // The credit is used up record by record. With s5 -30 and fkinkas
                                // 100, fkinkas becomes 70 and s5 becomes 0. With s5 -150, fkinkas
                                // becomes 0 and -50 is carried to the next record.
                                if (NumOrZero(var__main_fkinkas) >= Math.Abs(NumOrZero(var__main_s5))) 
                                { 
                                    var__main_fkinkas = __main_fix(Convert.ToString(NumOrZero(var__main_fkinkas) + NumOrZero(var__main_s5), cul), "2", "-9"); 
                                    var__main_s5 = "0"; 
                                }
                                else
                                {
                                    var__main_s5 = Convert.ToString(NumOrZero(var__main_s5) + NumOrZero(var__main_fkinkas), cul); 
                                    var__main_fkinkas = __main_fix("0", "2", "-9"); 
                                }
                            } 
                            __main_godz(); 
                            __main_fkupdate(); 
                            // After the first record is written, the code is reduced so that debt
                            // and interest are recorded only once. Codes 7, 8, 9 and ':' become
                            // "7" (invoice only), and 4, 5 and 6 become "3". For example, "8"
                            // leaves 8 on the first record and 7 on the rest.
                            if (var__main_s[0] > '6') 
                            { 
                                var__main_s = "7"; 
                            } 
                            if (var__main_s[0] > '3' && var__main_s[0] < '7') 
                            { 
                                var__main_s = "3"; 
                            } 
                        } 
                        var__main_i1 = var__main_i1 + 1; 
                        var__main_s2 = Convert.ToString(var__main_i1, cul); 
                    } 
                } 
                var__main_fkpos = var__main_s4; 
                __main_fkmove0(); 
                __main_rachzb(var__main_s3); 
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_zb7"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Splits the amount var__main_kwotafv into var__main_blil forecast slips. var__main_xxdni
        /// holds a start date in its first eight characters and an end date in its last eight; both
        /// are year-month-day strings whose first four characters are the year.
        /// </summary>
        private string __main_blankiet()    
        {    
            string var__main_s3 = ""; 
            string var__main_s4 = ""; 
            string var__main_s5 = ""; 
            string var__main_s6 = ""; 
            string var__main_s7 = ""; 
            string var__main_s8 = ""; 
            string var__main_s1 = ""; 
            string var__main_s2 = ""; 
            try 
            { 
                var__main_s3 = __main_lefts(var__main_xxdni, "8"); 
                var__main_s4 = __main_rights(var__main_xxdni, "8"); 
                // The day count is inclusive, so kwotafv becomes a daily amount rounded to 2
                // places: 310 over 31 days gives 10.
                var__main_s6 = Convert.ToString(( double.Parse(__main_datediff(var__main_s4, var__main_s3), cul) + 1), cul); 
                var__main_kwotafv = __main_round0(Convert.ToString(( NumOrZero(var__main_kwotafv) ) / NumOrZero(var__main_s6), cul), "2"); 
                var__main_s5 = "0"; 
                var__main_r1 = "100"; 
                // The counter s5 runs "0", "1", … as plain numeric text, so var__main_blil must be
                // in the same form for CompareEqual to end the loop.
                while (!CompareEqual(var__main_s5, var__main_blil)) 
                { 
                    // r1 starts at "100" so that the first pass moves the start to the day after
                    // the end date whenever 100 exceeds blkw. On later passes the start moves only
                    // after a slip was printed, so a period too small to exceed blkw is merged
                    // into the next one.
                    if (NumOrZero(var__main_r1) > NumOrZero(var__main_blkw)) 
                    { 
                        var__main_s3 = __main_dateinc2(var__main_s4, "1"); 
                    } 
                    // An end day below 16 counts as the previous month. With blmc 2 and month 11,
                    // day 20 gives month 13, which wraps to 1 and advances the year; day 10 gives
                    // 12. Only one wrap of 12 is applied.
                    if (double.Parse(__main_rights(var__main_s4, "2"), cul) < 16.0) 
                    { 
                        var__main_s1 = Convert.ToString(0 - 1.0, cul); 
                    }
                    else
                    {
                        var__main_s1 = "0"; 
                    }
                    var__main_s2 = Convert.ToString(( double.Parse(Other.SubString(var__main_s4, 4, 2), cul)  + 0), cul); 
                    var__main_s2 = Convert.ToString(NumOrZero(var__main_s2) + NumOrZero(var__main_blmc) + NumOrZero(var__main_s1), cul); 
                    if (NumOrZero(var__main_s2) > 12.0) 
                    { 
                        var__main_s2 = Convert.ToString(NumOrZero(var__main_s2) - 12.0, cul); 
                        var__main_s4 = __main_fix(Convert.ToString(double.Parse(__main_lefts(var__main_s4, "4"), cul) + 1.0, cul), "0", "4"); 
                    } 
                    var__main_s7 = __main_ostdmc(var__main_s2, __main_lefts(var__main_s4, "4")); 
                    var__main_s4 = __main_fill0(__main_lefts(var__main_s4, "4") + __main_fix(var__main_s2, "0", "2") + __main_fix(var__main_s7, "0", "2")); 
                    var__main_s6 = Convert.ToString(( double.Parse(__main_datediff(var__main_s4, var__main_s3), cul)  + 1), cul); 
                    // The slip amount is the daily amount times the inclusive days from s3 to the
                    // new end date.
                    var__main_r1 = __main_round0(Convert.ToString(NumOrZero(var__main_kwotafv) * NumOrZero(var__main_s6), cul), "2"); 
                    if (NumOrZero(var__main_r1) > NumOrZero(var__main_blkw)) 
                    { 
                        var__main_od = "0"; 
                        // Slip numbers are the first dlnr minus 3 characters of fknrew followed by
                        // fixed zeros.
                        var__main_crach = __main_lefts(var__main_fknrew, Convert.ToString(NumOrZero(var__main_dlnr) - 3, cul)) + " 0 0 "; 
                        var__main_c2rach = __main_lefts(var__main_fknrew, Convert.ToString(NumOrZero(var__main_dlnr) - 3, cul)) + "000000"; 
                        var__main_blank = "Blankiet prognozowy za okres "+ __main_dateinc(var__main_s3, "0") + " - "+ __main_dateinc(var__main_s4, "0"); 
                        __main_firma("BP"); 
                        // var__main_xxdni is overwritten here; the range was read only at the
                        // start of the method.
                        var__main_xxdni = __main_sprtp(var__main_s4, NumOrZero(var__main_pterm)); 
                        var__main_s8 = "0"; 
                        __main_mlinialn(""); 
                        // The slip label uses s5 + 1, so a pass that prints nothing leaves a gap
                        // in the numbering.
                        __main_mlinialn("BLANKIET PROGNOZOWY "+ Convert.ToString(NumOrZero(var__main_s5) + 1, cul)); 
                        // The loop runs from 0 to pilr inclusive, so __main_drukodc is called pilr
                        // + 1 times.
                        while (NumOrZero(var__main_s8) <= NumOrZero(var__main_pilr)) 
                        { 
                            __main_mlinialn(""); 
                            __main_drukodc(var__main_s8); 
                            var__main_s8 = Convert.ToString(NumOrZero(var__main_s8) + 1, cul); 
                        } 
                    } 
                    var__main_s5 = Convert.ToString(NumOrZero(var__main_s5) + 1, cul); 
                } 
                var__main_blank = ""; 
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_blankiet"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Builds the same number pair as __main_ustnrfv without printing anything, but
        /// var__main_c2rach carries the fknrew prefix and zero-filled parts. For zaklad "R" the
        /// first six characters of the name are appended to both.
        /// </summary>
        private string __main_odcnag()    
        {    
            string var__main_s2 = ""; 
            try 
            { 
                if (var__main_zaklad[0] < 65) 
                { 
                    if (__main_lefts(var__main_fkind, "1").ToUpper(cul) == "Z") 
                    { 
                        var__main_crach = Other.SubString(var__main_fkind, 5, 3).Replace(" ", ""); 
                        var__main_c2rach = __main_lefts(var__main_fknrew, "5") + __main_fill0(Other.SubString(var__main_fkind, 5, 3)) + "000"; 
                    }
                    else
                    {
                        var__main_crach = Convert.ToString(( double.Parse(__main_rights(var__main_fknrew, "3"), cul)  + 0), cul) + "/" + Other.SubString(var__main_fkind, 2, 3).Replace(" ", ""); 
                        var__main_c2rach = __main_lefts(var__main_fknrew, "5") + __main_rights(var__main_fknrew, "3") + __main_fill0(Other.SubString(var__main_fkind, 2, 3)); 
                    }
                } 
                // The test >= 'A' matches exactly the codes that are not below 65 in the first
                // block.
                if (var__main_zaklad[0] >= 'A') 
                { 
                    var__main_c2rach = __main_lefts(var__main_fknrew, "5") + __main_fill0(Other.SubString(var__main_fkind, 2, 5)) + Other.SubString(var__main_fkind, 7, 1); 
                    var__main_crach = Other.SubString(var__main_fkind, 2, 5).Replace(" ", "") + "/" + Other.SubString(var__main_fkind, 7, 1); 
                } 
                var__main_crach = var__main_fv_p + __main_lefts(var__main_fknrew, "5") + "/" + var__main_crach + "/" + __main_lefts(var__main_fkdata2, "4") + var__main_fv_s; 
                if (LCompareEqual(var__main_zaklad, "O")) 
                { 
                    if (LCompareEqual(var__main_nrewfv, "1")) 
                    { 
                        var__main_crach = __main_lefts(var__main_fknrew, "5") + "/"; 
                    } 
                    else 
                    { 
                        var__main_crach = ""; 
                    } 
                    var__main_c2rach = Other.SubString(var__main_fkind, 2, 5) + "/" + Other.SubString(var__main_fkind, 7, 1); 
                    var__main_crach = var__main_crach + var__main_c2rach + "/" + __main_lefts(var__main_fkdata2, "4"); 
                } 
                if (LCompareEqual(var__main_zaklad, "R")) 
                { 
                    var__main_s2 = Other.SubString(var__main_fkind, 7, 2); 
                    var__main_crach = var__main_s2 + "/" + __main_fill0(Other.SubString(var__main_fkind, 2, 5)) + "/" + __main_lefts(var__main_fkdata2, "4") + " " + __main_lefts(var__main_fknazwa, "6"); 
                    var__main_c2rach = var__main_s2 + __main_fill0(Other.SubString(var__main_fkind, 2, 5)) + __main_lefts(var__main_fkdata2, "4") + __main_lefts(var__main_fknazwa, "6"); 
                } 
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_odcnag"); 
                return ""; 
            } 
        }    
        /// <summary>
        /// Prints one section caption, for i from "0" to "3", between two runs of 16 dashes. Each
        /// caption is 34 characters long, so the line is 66 wide. var__main_s is shared, so any
        /// other i reprints its previous value.
        /// </summary>
        private string __main_odcopis(string var__main_i)    
        {    
            try 
            { 
                var__main_s1 = "----------------"; 
                if (LCompareEqual(var__main_i, "0")) 
                { 
                    var__main_s = "----- Odcinek dla odbiorcy -------"; 
                } 
                if (LCompareEqual(var__main_i, "1")) 
                { 
                    var__main_s = "--- Odcinek dla zleceniodawcy ----"; 
                } 
                if (LCompareEqual(var__main_i, "2")) 
                { 
                    var__main_s = " Odcinek dla banku zleceniodawcy -"; 
                } 
                if (LCompareEqual(var__main_i, "3")) 
                { 
                    var__main_s = "--- Odcinek dla banku odbiorcy ---"; 
                } 
                __main_mlinialn(var__main_s1 + var__main_s + var__main_s1); 
                return ""; 
            } 
            catch (Exception e) 
            { 
                ShowError(e, "_main_odcopis"); 
                return ""; 
            } 
        }    
    }
}
