/*
 * Computes a bill amount for one customer's group and consumption, and can print the matching
 * invoice lines. It reads a price file line by line, keeps the records of the customer's group
 * that are in force within the billed date range, and splits the consumption across them by each
 * record's share of the range. Water, sewage, heating and fixed fees are added to a running total,
 * and each net amount also goes to __main_sumnet. The pass shares many var__main_ fields with the
 * rest of the b4p class: coefficients and flags are read, arrays are filled, and the net buckets
 * are reset twice. The total is returned as a string: "0" when no price applies, "" after an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Telnorel
{
    public partial class b4p
    {
        #region Delegates
        /// <summary>
        /// Obliczanie rachunku
        /// </summary>
        private string __main_oblicz(string var__main_zuzycie, string var__main_druk)
        {
            // Every working value is held as a string formatted with cul and read back through
            // NumOrZero, so an empty string counts as 0 in arithmetic.
            string var__main_datas = "";
            string var__main_i = "";
            string var__main_gr = "";
            string var__main_grup = "";
            string var__main_dni = "";
            string var__main_a = "";
            // x is the running total returned at the end. It gathers each net charge and, when
            // znetto is "1", the VAT added to it.
            string var__main_x = "";
            // m sums the fixed-fee amounts. The printing section prints fixed-fee lines only when
            // m is not "0".
            string var__main_m = "";
            string var__main_o = "";
            string var__main_opt = "";
            // swtyp is "1" when fixed fees apply (see the checks below); it gates both the fee
            // calculation and the fee printing.
            string var__main_swtyp = "";
            // w becomes the number of price records collected for the billed range. Price periods
            // are indexed 1 to w, and data[w+1] holds the range end.
            string var__main_w = "";
            string var__main_z = "";
            string var__main_zz = "";
            string var__main_sa = "";
            string var__main_zzs = "";
            string var__main_net1 = "";
            // swnar is "1" when the heating charge from ceny4 applies, that is when opt is Q or q,
            // or when tylkoq is "1".
            string var__main_swnar = "";
            string var__main_zq = "";
            // var__i and var__end drive only the reset loop. var__k is the array index taken from
            // the string counter var__main_a in every loop.
            double var__i, var__end, var__k;
            string ret;
            try
            {
                #region Function Body

                // Consumption is normalised first through __main_round0 with "2", so every later
                // share and remainder is taken from the same value.
                var__main_zuzycie = __main_round0(var__main_zuzycie, "2");
                // datas is the start of the billed range and i its end. data[1] is later set to
                // datas, and records are collected only while they are not after i.
                var__main_datas = var__main_fkdata1;
                var__main_i = __main_ostdz();
                // gr is the single character at index 2 of fkgrupa. Its value later selects the
                // charges: W or P adds the ceny1 charge, S or P adds the ceny2 charge, and the
                // monthly fees are skipped for S or for W.
                var__main_gr = this.Other.SubString(var__main_fkgrupa, 2, 1);
                // grup is the two-character key used to find this group's block in the price file.
                var__main_grup = __main_lefts(var__main_fkgrupa, "2");
                // nkwiu8 starts at "30", an index beyond any filled period. If no collected record
                // has a year of 2011 or later, every printed line uses the labels without the 8
                // suffix.
                var__main_nkwiu8 = "30";
                if ("IP".IndexOf(__main_rights(var__main_grup, "1"), 0) > -1)
                {
                    var__main_grup = __main_lefts(var__main_grup, "1") + " ";
                }
                // dni is the length of the range as __main_datediff(end, start) plus one, so both
                // ends count; a difference of 30 gives 31. It is the divisor for the period
                // weights below.
                var__main_dni = (double.Parse(__main_datediff(var__main_i, var__main_datas), cul) + 1).ToString(cul);
                // xxdni stores both dates run together as one string. This method sets it and does
                // not read it.
                var__main_xxdni = var__main_datas + var__main_i;
                // These defaults give a zero total, no fixed fees and one period before the price
                // file is read.
                var__main_a = "0";
                var__main_x = "0";
                var__main_m = "0";
                var__main_o = "1";
                var__main_a = "0";
                // Resets indices 0 through 9 of the price arrays before any record is loaded.
                // Every weight becomes 1, every price 0 and every date empty, so values from an
                // earlier bill do not remain. var__main_a is set to var__i + 1 each pass, so
                // var__k equals the loop counter.
                for (var__end = 9, var__i = NumOrZero(var__main_a); var__i <= var__end; var__i++)
                {
                    var__k = NumOrZero(var__main_a);
                    var__main_wsp[(int)var__k] = 1;
                    var__main_ceny1[(int)var__k] = 0;
                    var__main_ceny2[(int)var__k] = 0;
                    var__main_ceny3[(int)var__k] = 0;
                    var__main_ceny4[(int)var__k] = 0;
                    var__main_ceny5[(int)var__k] = 0;
                    var__main_ceny6[(int)var__k] = 0;
                    var__main_ceny7[(int)var__k] = 0;
                    var__main_ceny8[(int)var__k] = 0;
                    var__main_ceny9[(int)var__k] = 0;
                    var__main_ceny10[(int)var__k] = 0;
                    var__main_data[(int)var__k] = "";
                    var__main_ceny11[(int)var__k] = 0;
                    var__main_ceny12[(int)var__k] = 0;
                    var__main_ceny13[(int)var__k] = 0;
                    var__main_ceny14[(int)var__k] = 0;
                    var__main_a = (var__i + 1).ToString(cul);
                }
                // From here var__main_a counts price periods from 1; index 0 is not used by the
                // calculation.
                var__main_a = "1";
                var__main_opt = var__main_fkopst;
                var__main_swtyp = "0";
                // Fixed fees apply only when opst is positive and at least one of these holds: the
                // character at index 3 of fkgrupa is W with opst "1", zaklad is R, or opt is V or
                // Q.
                if (NumOrZero(var__main_opst) > 0)
                {
                    if (this.Other.SubString(var__main_fkgrupa, 3, 1) == "W" && LCompareEqual(var__main_opst, "1"))
                    {
                        var__main_swtyp = "1";
                    }
                    if (LCompareEqual(var__main_zaklad, "R"))
                    {
                        var__main_swtyp = "1";
                    }
                    if (LCompareEqual(var__main_opt, "V") || LCompareEqual(var__main_opt, "Q"))
                    {
                        var__main_swtyp = "1";
                    }
                }
                // The price file is kat + "CENNIK.ODB" under b4pdir, read as UTF-8. It is
                // registered in htStreams under "_main_cc" so that the early return, the normal
                // path and the catch block can each close and remove it by that key.
                htStreams.Add("_main_cc", new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_kat + "CENNIK.ODB"),
                    System.Text.Encoding.UTF8));
                // A null from ReadLine is replaced by the sentinel "@eof@", so each loop condition
                // can test for end of file with a string comparison.
                var__main_s = ((System.IO.StreamReader)htStreams["_main_cc"]).ReadLine() ?? "@eof@";
                // Skips lines until the first two characters match grup. The file is read in
                // order, so this finds the start of the group's block.
                while (!LCompareEqual(var__main_s, "@eof@") &&
                    !LCompareEqual(var__main_grup, this.Other.SubString(var__main_s, 0, 2)))
                {
                    var__main_s = ((System.IO.StreamReader)htStreams["_main_cc"]).ReadLine() ?? "@eof@";
                }
                // Moves through the group's records while the record date (8 characters from
                // offset 3) is not after the range start. s1 keeps the last record read, and sx
                // ends up holding the first record past the start, or the first line after the
                // block.
                while (!LCompareEqual(var__main_s, "@eof@") &&
                    double.Parse(__main_datediff(this.Other.SubString(var__main_s, 3, 8), var__main_datas), cul) < 1 &&
                    LCompareEqual(var__main_grup, __main_lefts(var__main_s, "2")))
                {
                    var__main_s1 = var__main_s;
                    var__main_s = ((System.IO.StreamReader)htStreams["_main_cc"]).ReadLine() ?? "@eof@";
                }
                // The record in force at the range start becomes the current line, and the line
                // read after it is kept in sx so that it is not lost.
                var__main_sx = var__main_s;
                var__main_s = var__main_s1;
                // If the chosen record's date is still after the range start, or the record is
                // from another group, no price covers the bill. The file is closed, a message with
                // the date and group is shown, and "0" is returned.
                if (double.Parse(__main_datediff(this.Other.SubString(var__main_s, 3, 8), var__main_datas), cul) > 1 ||
                    !LCompareEqual(var__main_grup, __main_lefts(var__main_s, "2")))
                {
                    if (htStreams.Contains("_main_cc"))
                    {
                        ((IStream)htStreams["_main_cc"]).Close();
                        htStreams.Remove("_main_cc");
                        System.GC.Collect();
                    }
                    __main_info("Brak cen-" + __main_dateinc(var__main_datas, "0") + "-" + var__main_grup);
                    return "0";
                }
                // Collection starts at period 1 with the record in force at the range start.
                var__main_a = "1";
                // Loads one price record per period until a record dated after the range end, a
                // different group, or end of file. The fields are fixed-width: an 8-character date
                // at offset 3, then 8-character amounts at offsets 12, 21, 30 and onward in steps
                // of 9, up to 129.
                while (!LCompareEqual(var__main_s, "@eof@") &&
                    double.Parse(__main_datediff(var__main_i, this.Other.SubString(var__main_s, 3, 8)), cul) >= 0 &&
                    LCompareEqual(var__main_grup, __main_lefts(var__main_s, "2")))
                {
                    var__k = NumOrZero(var__main_a);
                    var__main_data[(int)var__k] = this.Other.SubString(var__main_s, 3, 8);
                    var__main_ceny1[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 12, 8), cul);
                    var__main_ceny2[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 21, 8), cul);
                    var__main_ceny3[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 30, 8), cul);
                    var__main_ceny4[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 39, 8), cul);
                    var__main_ceny5[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "48", "8"), cul);
                    var__main_ceny6[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "57", "8"), cul);
                    var__main_ceny7[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "66", "8"), cul);
                    var__main_ceny8[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "75", "8"), cul);
                    var__main_ceny9[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 84, 8), cul);
                    var__main_ceny10[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "93", "8"), cul);
                    var__main_ceny11[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 102, 8), cul);
                    var__main_ceny12[(int)var__k] = double.Parse(this.Other.SubString(var__main_s, 111, 8), cul);
                    var__main_ceny13[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "120", "8"), cul);
                    var__main_ceny14[(int)var__k] = double.Parse(__main_msubstring(var__main_s, "129", "8"), cul);
                    // The first period whose record year (4 characters at offset 3) is 2011 or
                    // later is stored in nkwiu8. The printed labels switch to their 8-suffixed
                    // variants from that period on; with records from 2010 and then 2011, period 1
                    // uses the old label and period 2 the new one.
                    if (LCompareEqual(var__main_nkwiu8, "30") &&
                        double.Parse(this.Other.SubString(var__main_s, 3, 4), cul) + 0 >= 2011)
                    {
                        var__main_nkwiu8 = var__main_a;
                    }
                    var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                    // After the first record, the next line comes from the sx saved earlier. sx is
                    // then set to a one-character string so that later periods read from the file.
                    if (var__main_sx.Length > 1)
                    {
                        var__main_s = var__main_sx;
                        var__main_sx = " ";
                    }
                    else
                    {
                        var__main_s = ((System.IO.StreamReader)htStreams["_main_cc"]).ReadLine() ?? "@eof@";
                    }
                }
                // The price file is no longer needed after collection, so it is closed and removed
                // here. A later exception finds no "_main_cc" entry to close.
                if (htStreams.Contains("_main_cc"))
                {
                    ((IStream)htStreams["_main_cc"]).Close();
                    htStreams.Remove("_main_cc");
                    System.GC.Collect();
                }
                // After the loop var__main_a is one past the last period, so data[w+1] becomes the
                // range end and every period k has an end date data[k+1].
                var__main_data[(int)NumOrZero(var__main_a)] = var__main_i;
                var__main_w = (NumOrZero(var__main_a) - 1).ToString(cul);
                // The first period starts at the billed start date rather than at its record's
                // effective date, so the weights cover only the billed range.
                var__main_data[1] = var__main_datas;
                var__main_a = "1";
                // wsp[1] is 1 when there is a single period, so that period gets the whole
                // consumption; with more periods the loop below replaces it.
                var__main_wsp[1] = 1;
                // Each period except the last gets a weight equal to its length divided by dni.
                // With dni 90 and a first period of 45, wsp[1] is 0.5. The last period takes no
                // weight because the split below gives it the remainder.
                while (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                {
                    var__k = NumOrZero(var__main_a);
                    var__main_wsp[(int)var__k] = double.Parse(__main_datediff(var__main_data[(int)(var__k + 1)] ?? "",
                        var__main_data[(int)var__k] ?? ""), cul) / NumOrZero(var__main_dni);
                    var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                }
                // z and sa sum the water and sewage quantities given to the earlier periods, so
                // that the last period can take exactly what is left.
                var__main_z = "0";
                var__main_zz = "0";
                var__main_sa = "0";
                var__main_a = "1";
                // The net and VAT buckets are cleared before the calculation loop. The totals
                // rebuilt from them when vatk is "1" therefore include only this bill's amounts.
                var__main_vat7 = 0;
                var__main_vat22 = 0;
                var__main_net7 = 0;
                var__main_net22 = 0;
                var__main_net0 = 0;
                var__main_netzw = 0;
                var__main_netnp = 0;
                var__main_vat8 = 0;
                var__main_net8 = 0;
                var__main_net23 = 0;
                var__main_vat23 = 0;
                // Runs once for each period 1 to w. Periods before w get weighted shares, and
                // period w gets the remainder.
                while (NumOrZero(var__main_a) < NumOrZero(var__main_w) + 1)
                {
                    var__k = NumOrZero(var__main_a);
                    if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                    {
                        // The water quantity for this period is its weight times the consumption,
                        // passed through __main_round0 with "1". With consumption 100 and weight
                        // 0.5 this is 50.
                        var__main_zz = __main_round0((var__main_wsp[(int)var__k] * NumOrZero(var__main_zuzycie)).ToString(cul), "1");
                        if (__main_lefts(var__main_grup, "1") == "X")
                        {
                            // For groups starting with X, the sewage quantity is weight × fkwis ×
                            // consumption, scaled by 10 before RoundNum and by 0.1 after.
                            var__main_zzs = (RoundNum(var__main_wsp[(int)var__k] * NumOrZero(var__main_fkwis) *
                                NumOrZero(var__main_zuzycie) * 10, "1") * 0.1).ToString(cul);
                        }
                        else
                        {
                            // For other groups, fkwis × consumption is rounded first and then
                            // weighted, which can differ in the last digit from the X path.
                            var__main_zzs = __main_round0((var__main_wsp[(int)var__k] *
                                RoundNum(NumOrZero(var__main_fkwis) * NumOrZero(var__main_zuzycie), "1")).ToString(cul), "1");
                        }
                        var__main_z = (NumOrZero(var__main_z) + NumOrZero(var__main_zz)).ToString(cul);
                        var__main_sa = (NumOrZero(var__main_sa) + NumOrZero(var__main_zzs)).ToString(cul);
                    }
                    else
                    {
                        // The last period gets consumption minus the quantities already given out,
                        // so the periods add up exactly to the consumption. Continuing the
                        // example, 100 − 50 gives 50 for period 2.
                        var__main_zz = (NumOrZero(var__main_zuzycie) - NumOrZero(var__main_z)).ToString(cul);
                        if (__main_lefts(var__main_grup, "1") == "X")
                        {
                            // The sewage remainder is found the same way as the water remainder,
                            // with the same X-group scaling as above.
                            var__main_zzs = (RoundNum((NumOrZero(var__main_zuzycie) * NumOrZero(var__main_fkwis) -
                                NumOrZero(var__main_sa)) * 10, "1") * 0.1).ToString(cul);
                        }
                        else
                        {
                            var__main_zzs = (RoundNum(NumOrZero(var__main_zuzycie) * NumOrZero(var__main_fkwis), "1") -
                                NumOrZero(var__main_sa)).ToString(cul);
                        }
                    }
                    // When tylkoq is "0", water and sewage are charged. When it is "1", only the
                    // ceny4 charge below applies, because swnar is then forced to "1".
                    if (LCompareEqual(var__main_tylkoq, "0"))
                    {
                        if ("WP".IndexOf(var__main_gr, 0) > -1)
                        {
                            // The water charge is the period quantity times ceny1, rounded with
                            // "2". ceny6 of the same period is passed with it to __main_sumnet.
                            var__main_net1 = __main_round0((NumOrZero(var__main_zz) * var__main_ceny1[(int)var__k]).ToString(cul), "2");
                        }
                        else
                        {
                            var__main_net1 = "0";
                        }
                        var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_net1)).ToString(cul);
                        __main_sumnet(var__main_ceny6[(int)var__k].ToString(cul), var__main_net1);
                        // When znetto is "1", the total also gets this line's VAT: net × the value
                        // from __main_sprv for the rate × 0.01, rounded. A net of 100 with 23 from
                        // __main_sprv adds 23.00.
                        if (LCompareEqual(var__main_znetto, "1"))
                        {
                            var__main_x = (NumOrZero(var__main_x) + RoundNum(NumOrZero(var__main_net1) *
                                double.Parse(__main_sprv(var__main_ceny6[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                        }
                        if ("SP".IndexOf(var__main_gr, 0) > -1)
                        {
                            // The sewage charge is the rounded product of quantity and ceny2,
                            // multiplied by fkwks and rounded again. ceny7 is passed with it as
                            // the rate.
                            var__main_net1 = __main_round0((RoundNum(NumOrZero(var__main_zzs) * var__main_ceny2[(int)var__k], "2") *
                                NumOrZero(var__main_fkwks)).ToString(cul), "2");
                        }
                        else
                        {
                            var__main_net1 = "0";
                        }
                        var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_net1)).ToString(cul);
                        __main_sumnet(var__main_ceny7[(int)var__k].ToString(cul), var__main_net1);
                        if (LCompareEqual(var__main_znetto, "1"))
                        {
                            var__main_x = (NumOrZero(var__main_x) + RoundNum(NumOrZero(var__main_net1) *
                                double.Parse(__main_sprv(var__main_ceny7[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                        }
                    }
                    // The ceny4 charge applies only when opt is Q or q, or when only that charge
                    // is billed.
                    if (LCompareEqual(var__main_opt, "Q") || LCompareEqual(var__main_opt, "q") || LCompareEqual(var__main_tylkoq, "1"))
                    {
                        var__main_swnar = "1";
                    }
                    else
                    {
                        var__main_swnar = "0";
                    }
                    if (LCompareEqual(var__main_swnar, "1"))
                    {
                        // This charge uses the water quantity zz of the period, priced with ceny4
                        // and taxed at the rate from ceny5.
                        var__main_net1 = __main_round0((NumOrZero(var__main_zz) * var__main_ceny4[(int)var__k]).ToString(cul), "2");
                        var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_net1)).ToString(cul);
                        __main_sumnet(var__main_ceny5[(int)var__k].ToString(cul), var__main_net1);
                        if (LCompareEqual(var__main_znetto, "1"))
                        {
                            var__main_x = (NumOrZero(var__main_x) + RoundNum(NumOrZero(var__main_net1) *
                                double.Parse(__main_sprv(var__main_ceny5[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                        }
                    }
                    var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                }
                // zq holds the optional ceny9 fee. It stays "0" unless opt is Q, so adding it in
                // the sums below has no effect otherwise.
                var__main_zq = "0";
                if (LCompareEqual(var__main_swtyp, "1"))
                {
                    // With opst "2", the fee is charged once per bill at the price of the last
                    // period, w. ceny3 is the fee with rate ceny8, and for opt Q ceny9 is added
                    // with rate ceny10.
                    if (LCompareEqual(var__main_opst, "2"))
                    {
                        var__k = NumOrZero(var__main_w);
                        var__main_m = var__main_ceny3[(int)var__k].ToString(cul);
                        var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_m)).ToString(cul);
                        __main_sumnet(var__main_ceny8[(int)var__k].ToString(cul), var__main_m);
                        if (LCompareEqual(var__main_opt, "Q"))
                        {
                            var__main_zq = var__main_ceny9[(int)var__k].ToString(cul);
                            var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_zq)).ToString(cul);
                            __main_sumnet(var__main_ceny10[(int)var__k].ToString(cul), var__main_zq);
                        }
                        if (LCompareEqual(var__main_znetto, "1"))
                        {
                            var__main_x = (NumOrZero(var__main_x) +
                                RoundNum(NumOrZero(var__main_m) * double.Parse(__main_sprv(var__main_ceny8[(int)var__k].ToString(cul)), cul) * 0.01, "2") +
                                RoundNum(NumOrZero(var__main_zq) * double.Parse(__main_sprv(var__main_ceny10[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                        }
                    }
                    else
                    {
                        // For other opst values, the fee is charged per period and prorated by the
                        // length of each period.
                        var__main_a = "1";
                        while (!(NumOrZero(var__main_a) > NumOrZero(var__main_w)))
                        {
                            var__k = NumOrZero(var__main_a);
                            // The period length is the date difference to the next period's start.
                            // The last period gets one more so that the range end counts, as in
                            // dni above.
                            var__main_dni = __main_datediff(var__main_data[(int)(var__k + 1)] ?? "", var__main_data[(int)var__k] ?? "");
                            if (CompareEqual(var__main_a, var__main_w))
                            {
                                var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                            }
                            // Default proration is length × yearly price / 365, rounded. Example:
                            // 31 × 36.50 / 365 = 3.10.
                            var__main_z = __main_round0((NumOrZero(var__main_dni) * var__main_ceny3[(int)var__k] / 365).ToString(cul), "2");
                            if (LCompareEqual(var__main_opt, "Q"))
                            {
                                var__main_zq = __main_round0((NumOrZero(var__main_dni) * var__main_ceny9[(int)var__k] / 365).ToString(cul), "2");
                            }
                            // With opst "3", the fee is priced per month instead. The dates are
                            // read as year × 12 + month from their first 4 and next 2 characters,
                            // and the length computed above is replaced.
                            if (LCompareEqual(var__main_opst, "3"))
                            {
                                var__main_dni = (double.Parse(__main_lefts(var__main_data[(int)(var__k + 1)] ?? "", "4"), cul) * 12 +
                                    double.Parse(this.Other.SubString(var__main_data[(int)(var__k + 1)] ?? "", 4, 2), cul)).ToString(cul);
                                var__main_dni = (NumOrZero(var__main_dni) - double.Parse(__main_lefts(var__main_data[(int)var__k] ?? "", "4"), cul) * 12 -
                                    double.Parse(this.Other.SubString(var__main_data[(int)var__k] ?? "", 4, 2), cul)).ToString(cul);
                                // Day adjustments: when the next period starts on day 01 (and this
                                // is not the last period), one month is removed; when this period
                                // starts on day 01, one is added. Example: 20230115 to 20230401
                                // gives 4 − 1 = 3, minus 1 gives 2; a start of 20230101 would add
                                // 1 again.
                                if ((double.Parse(__main_rights(var__main_data[(int)(var__k + 1)] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                {
                                    if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                                    {
                                        var__main_dni = (NumOrZero(var__main_dni) - 1).ToString(cul);
                                    }
                                }
                                if ((double.Parse(__main_rights(var__main_data[(int)var__k] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                {
                                    var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                }
                                // A negative count, which can come from the adjustments when both
                                // dates fall in the same month, is set to zero.
                                if (NumOrZero(var__main_dni) < 0)
                                {
                                    var__main_dni = "0";
                                }
                                // For groups starting with V and grvopst "1", the month count is
                                // multiplied by fknrfabr.
                                if (__main_lefts(var__main_grup, "1") == "V" && LCompareEqual(var__main_grvopst, "1"))
                                {
                                    var__main_dni = (NumOrZero(var__main_dni) * NumOrZero(var__main_fknrfabr)).ToString(cul);
                                }
                                // When opstd is "1", the price is first scaled by fkwiw and
                                // rounded, then multiplied by the count.
                                if (LCompareEqual(var__main_opstd, "1"))
                                {
                                    var__main_z = __main_round0((NumOrZero(var__main_dni) *
                                        RoundNum(var__main_ceny3[(int)var__k] * NumOrZero(var__main_fkwiw), "2")).ToString(cul), "2");
                                }
                                else
                                {
                                    var__main_z = __main_round0((NumOrZero(var__main_dni) * var__main_ceny3[(int)var__k]).ToString(cul), "2");
                                }
                                if (LCompareEqual(var__main_opt, "Q"))
                                {
                                    if (LCompareEqual(var__main_opstd, "1"))
                                    {
                                        var__main_zq = __main_round0((NumOrZero(var__main_dni) *
                                            RoundNum(var__main_ceny9[(int)var__k] * NumOrZero(var__main_fkwiw), "2")).ToString(cul), "2");
                                    }
                                    else
                                    {
                                        var__main_zq = __main_round0((NumOrZero(var__main_dni) * var__main_ceny9[(int)var__k]).ToString(cul), "2");
                                    }
                                }
                            }
                            // Each period's fee joins the total and m. The ceny8 and ceny10 rates
                            // go to __main_sumnet even when zq is "0".
                            var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_z) + NumOrZero(var__main_zq)).ToString(cul);
                            var__main_m = (NumOrZero(var__main_m) + NumOrZero(var__main_z)).ToString(cul);
                            __main_sumnet(var__main_ceny8[(int)var__k].ToString(cul), var__main_z);
                            __main_sumnet(var__main_ceny10[(int)var__k].ToString(cul), var__main_zq);
                            if (LCompareEqual(var__main_znetto, "1"))
                            {
                                var__main_x = (NumOrZero(var__main_x) +
                                    RoundNum(NumOrZero(var__main_z) * double.Parse(__main_sprv(var__main_ceny8[(int)var__k].ToString(cul)), cul) * 0.01, "2") +
                                    RoundNum(NumOrZero(var__main_zq) * double.Parse(__main_sprv(var__main_ceny10[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                            }
                            var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                        }
                    }
                    // Two monthly fees follow for every fixed-fee bill, each counted in months
                    // with the same adjustments as above. ceny11 (rate ceny13) is skipped when gr
                    // is S, and ceny12 (rate ceny14) is skipped when gr is W.
                    var__main_a = "1";
                    while (!(NumOrZero(var__main_a) > NumOrZero(var__main_w)))
                    {
                        var__k = NumOrZero(var__main_a);
                        var__main_dni = (double.Parse(__main_lefts(var__main_data[(int)(var__k + 1)] ?? "", "4"), cul) * 12 +
                            double.Parse(this.Other.SubString(var__main_data[(int)(var__k + 1)] ?? "", 4, 2), cul)).ToString(cul);
                        var__main_dni = (NumOrZero(var__main_dni) - double.Parse(__main_lefts(var__main_data[(int)var__k] ?? "", "4"), cul) * 12 -
                            double.Parse(this.Other.SubString(var__main_data[(int)var__k] ?? "", 4, 2), cul)).ToString(cul);
                        if ((double.Parse(__main_rights(var__main_data[(int)(var__k + 1)] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                        {
                            if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                            {
                                var__main_dni = (NumOrZero(var__main_dni) - 1).ToString(cul);
                            }
                        }
                        if ((double.Parse(__main_rights(var__main_data[(int)var__k] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                        {
                            var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                        }
                        if (NumOrZero(var__main_dni) < 0)
                        {
                            var__main_dni = "0";
                        }
                        if (!LCompareEqual(var__main_gr, "S"))
                        {
                            if (LCompareEqual(var__main_opstd, "1"))
                            {
                                var__main_z = __main_round0((NumOrZero(var__main_dni) *
                                    RoundNum(var__main_ceny11[(int)var__k] * NumOrZero(var__main_fkwiw), "2")).ToString(cul), "2");
                            }
                            else
                            {
                                var__main_z = __main_round0((NumOrZero(var__main_dni) * var__main_ceny11[(int)var__k]).ToString(cul), "2");
                            }
                            var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_z)).ToString(cul);
                            var__main_m = (NumOrZero(var__main_m) + NumOrZero(var__main_z)).ToString(cul);
                            __main_sumnet(var__main_ceny13[(int)var__k].ToString(cul), var__main_z);
                            if (LCompareEqual(var__main_znetto, "1"))
                            {
                                var__main_x = (NumOrZero(var__main_x) + RoundNum(NumOrZero(var__main_z) *
                                    double.Parse(__main_sprv(var__main_ceny13[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                            }
                        }
                        if (!LCompareEqual(var__main_gr, "W"))
                        {
                            if (LCompareEqual(var__main_opstd, "1"))
                            {
                                var__main_z = __main_round0((NumOrZero(var__main_dni) *
                                    RoundNum(var__main_ceny12[(int)var__k] * NumOrZero(var__main_fkwiw), "2")).ToString(cul), "2");
                            }
                            else
                            {
                                var__main_z = __main_round0((NumOrZero(var__main_dni) * var__main_ceny12[(int)var__k]).ToString(cul), "2");
                            }
                            var__main_x = (NumOrZero(var__main_x) + NumOrZero(var__main_z)).ToString(cul);
                            var__main_m = (NumOrZero(var__main_m) + NumOrZero(var__main_z)).ToString(cul);
                            __main_sumnet(var__main_ceny14[(int)var__k].ToString(cul), var__main_z);
                            if (LCompareEqual(var__main_znetto, "1"))
                            {
                                var__main_x = (NumOrZero(var__main_x) + RoundNum(NumOrZero(var__main_z) *
                                    double.Parse(__main_sprv(var__main_ceny14[(int)var__k].ToString(cul)), cul) * 0.01, "2")).ToString(cul);
                            }
                        }
                        var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                    }
                }
                // zaokr sets the number of decimals used when quantities are formatted from here
                // on.
                var__main_o = var__main_zaokr;
                // fksrednia is set from the first period's share of consumption only when that
                // value is below 9999. Otherwise the field keeps its previous value.
                if (var__main_wsp[1] * NumOrZero(var__main_zuzycie) < 9999)
                {
                    var__main_fksrednia = __main_fix(__main_round0((var__main_wsp[1] * NumOrZero(var__main_zuzycie)).ToString(cul), "1"),
                        var__main_o, "6");
                }
                // When vatk is "1", the running total is replaced by the net buckets filled since
                // the reset. With znetto "1", each bucket's VAT is added at its fixed rate, so
                // net23 = 100 and net8 = 50 give 100 + 23 + 50 + 4 = 177.
                if (LCompareEqual(var__main_vatk, "1"))
                {
                    if (LCompareEqual(var__main_znetto, "1"))
                    {
                        var__main_x = (var__main_net0 + var__main_netzw + var__main_netnp +
                            var__main_net7 + RoundNum(var__main_net7 * 0.07, "2") +
                            var__main_net22 + RoundNum(var__main_net22 * 0.22, "2") +
                            var__main_net8 + RoundNum(var__main_net8 * 0.08, "2") +
                            var__main_net23 + RoundNum(var__main_net23 * 0.23, "2")).ToString(cul);
                    }
                    else
                    {
                        var__main_x = (var__main_net0 + var__main_netzw + var__main_netnp + var__main_net7 + var__main_net22 +
                            var__main_net8 + var__main_net23).ToString(cul);
                    }
                }
                // The buckets are cleared again after the total is fixed, so the printing section
                // below starts with them empty and cannot change x.
                var__main_vat7 = 0;
                var__main_vat22 = 0;
                var__main_net7 = 0;
                var__main_net22 = 0;
                var__main_net0 = 0;
                var__main_netzw = 0;
                var__main_netnp = 0;
                var__main_vat8 = 0;
                var__main_net8 = 0;
                var__main_vat23 = 0;
                var__main_net23 = 0;
                // Printing runs only when druk is "1". It repeats the quantity and amount
                // arithmetic of the calculation, so the printed lines match x only if both places
                // are changed together.
                if (LCompareEqual(var__main_druk, "1"))
                {
                    // The unit shown is m3 by default, GJ when both ceny1 and ceny2 of period 1
                    // are zero, and the text from __main_jednrycz for groups whose first character
                    // is V or later.
                    var__main_s = "  m3  ";
                    if (LCompareEqual(var__main_ceny1[1].ToString(cul), "0") && LCompareEqual(var__main_ceny2[1].ToString(cul), "0"))
                    {
                        var__main_s = "  GJ ";
                    }
                    if (__main_lefts(var__main_grup, "1")[0] >= 'V')
                    {
                        var__main_s = __main_jednrycz(__main_lefts(var__main_grup, "1"));
                    }
                    // The coefficient line is printed unless fkwiw + fkwis + fkwks formats as "3",
                    // as it does when all three are 1.
                    if (!LCompareEqual((NumOrZero(var__main_fkwiw) + NumOrZero(var__main_fkwis) + NumOrZero(var__main_fkwks)).ToString(cul), "3"))
                    {
                        __main_lprintm("Wsp. il. wody:" + __main_fix(var__main_fkwiw, "2", "5") +
                            "  Wsp.il.ścieków:" + __main_fix(var__main_fkwis, "2", "5") + "  Wsp.kw.ścieków:"
                            + __main_fix(var__main_fkwks, "2", "5"));
                    }
                    __main_linia67();
                    // The header and its column captions depend on znetto and vatk through
                    // __main_iif, so the captions match how x was computed.
                    __main_lprintm("Nazwa towaru  " + var__main_kwiu + "  Ilość J.m.    Cena  Wartość Podatek VAT ");
                    __main_mlinia("|                                     ");
                    __main_mlinia(__main_iif(var__main_znetto, "1", " netto    netto", "brutto   brutto"));
                    __main_mlinialn(__main_iif(var__main_vatk, "1", " stawka      |", "  %    kwota |"));
                    __main_linia67();
                    // Water lines are printed only when consumption is not zero and the last
                    // period has a non-zero ceny1. Each period's share is recomputed as in the
                    // calculation, and the last period takes the remainder when there is more than
                    // one period.
                    if ("WP".IndexOf(var__main_gr, 0) > -1 && !LCompareEqual(var__main_zuzycie, "0"))
                    {
                        if (!LCompareEqual(var__main_ceny1[(int)NumOrZero(var__main_w)].ToString(cul), "0"))
                        {
                            var__main_z = "0";
                            var__main_a = "1";
                            while (NumOrZero(var__main_a) <= NumOrZero(var__main_w))
                            {
                                var__k = NumOrZero(var__main_a);
                                var__main_zz = __main_round0((var__main_wsp[(int)var__k] * NumOrZero(var__main_zuzycie)).ToString(cul), "1");
                                if (NumOrZero(var__main_a) > 1 && CompareEqual(var__main_a, var__main_w))
                                {
                                    var__main_zz = __main_round0((NumOrZero(var__main_zuzycie) - NumOrZero(var__main_z)).ToString(cul), "1");
                                }
                                var__main_z = (NumOrZero(var__main_z) + NumOrZero(var__main_zz)).ToString(cul);
                                __main_mlinia("| Woda        ");
                                // Periods before nkwiu8 use the label in swww, and later ones the
                                // one in swww8.
                                if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                {
                                    __main_mlinia(var__main_swww);
                                }
                                else
                                {
                                    __main_mlinia(var__main_swww8);
                                }
                                __main_mlinia(__main_fix(var__main_zz, var__main_o, "9") + var__main_s);
                                // sx and nx are set to this line's rate and amount just before
                                // __main_liczvat, which takes no arguments. The same order is used
                                // for every printed charge line below.
                                var__main_sx = var__main_ceny6[(int)var__k].ToString(cul);
                                var__main_nx = RoundNum(NumOrZero(var__main_zz) * var__main_ceny1[(int)var__k], "2");
                                __main_mlinia(__main_fix(var__main_ceny1[(int)var__k].ToString(cul), var__main_md, "7")
                                    + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                __main_liczvat();
                                var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                            }
                        }
                    }
                    // Sewage lines follow the same share-and-remainder pattern, always with the
                    // weighted-product rounding used in the calculation for X groups.
                    if ("SP".IndexOf(var__main_gr, 0) > -1 && !LCompareEqual(var__main_zuzycie, "0"))
                    {
                        var__main_z = "0";
                        var__main_sa = "0";
                        var__main_a = "1";
                        while (NumOrZero(var__main_a) <= NumOrZero(var__main_w))
                        {
                            var__k = NumOrZero(var__main_a);
                            if (__main_lefts(var__main_grup, "1") == "X")
                            {
                                var__main_zzs = (RoundNum(var__main_wsp[(int)var__k] * NumOrZero(var__main_fkwis) *
                                    NumOrZero(var__main_zuzycie) * 10, "1") * 0.1).ToString(cul);
                            }
                            else
                            {
                                var__main_zzs = __main_round0((var__main_wsp[(int)var__k] * NumOrZero(var__main_fkwis) *
                                    NumOrZero(var__main_zuzycie)).ToString(cul), "1");
                            }
                            if (CompareEqual(var__main_a, var__main_w))
                            {
                                if (__main_lefts(var__main_grup, "1") == "X")
                                {
                                    var__main_zzs = (RoundNum((NumOrZero(var__main_zuzycie) * NumOrZero(var__main_fkwis) -
                                        NumOrZero(var__main_sa)) * 10, "1") * 0.1).ToString(cul);
                                }
                                else
                                {
                                    var__main_zzs = __main_round0((NumOrZero(var__main_zuzycie) * NumOrZero(var__main_fkwis) -
                                        NumOrZero(var__main_sa)).ToString(cul), "1");
                                }
                            }
                            var__main_sa = (NumOrZero(var__main_sa) + NumOrZero(var__main_zzs)).ToString(cul);
                            __main_mlinia("| ");
                            // The label is chosen from smieci ("Śmieci" or "Odpady") when the
                            // first character of fkopst is before X and that of grup is X or
                            // later; otherwise sciek is used. The label variant again depends on
                            // nkwiu8.
                            if (var__main_fkopst[0] < 'X' && var__main_grup[0] >= 'X')
                            {
                                __main_mlinia(__main_iif(var__main_smieci, "1", "Śmieci", "Odpady") + "      ");
                                if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                {
                                    __main_mlinia(var__main_swwx);
                                }
                                else
                                {
                                    __main_mlinia(var__main_swwx8);
                                }
                            }
                            else
                            {
                                __main_mlinia(var__main_sciek + "      ");
                                if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                {
                                    __main_mlinia(var__main_swws);
                                }
                                else
                                {
                                    __main_mlinia(var__main_swws8);
                                }
                            }
                            var__main_sx = var__main_ceny7[(int)var__k].ToString(cul);
                            // For X groups the quantity is printed at one tenth (3 decimals) and
                            // the price at ten times, so the product printed matches the amount
                            // charged.
                            if (__main_lefts(var__main_grup, "1") == "X")
                            {
                                __main_mlinia(__main_fix((NumOrZero(var__main_zzs) * 0.1).ToString(cul), "3", "9") + var__main_s +
                                    __main_fix((var__main_ceny2[(int)var__k] * 10).ToString(cul), var__main_md, "7"));
                            }
                            else
                            {
                                __main_mlinia(__main_fix(var__main_zzs, var__main_o, "9") + var__main_s +
                                    __main_fix(var__main_ceny2[(int)var__k].ToString(cul), var__main_md, "7"));
                            }
                            // The amount uses the same two roundings as the calculation: quantity
                            // × ceny2, then × fkwks.
                            var__main_nx = RoundNum(RoundNum(NumOrZero(var__main_zzs) * var__main_ceny2[(int)var__k], "2") *
                                NumOrZero(var__main_fkwks), "2");
                            __main_mlinia(__main_fix(var__main_nx.ToString(cul), "2", "9"));
                            __main_liczvat();
                            var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                        }
                    }
                    // Fixed-fee lines are printed only when fees apply and the fee total m is not
                    // "0".
                    if (NumOrZero(var__main_swtyp) > 0 && !LCompareEqual(var__main_m, "0"))
                    {
                        if (LCompareEqual(var__main_opst, "2"))
                        {
                            var__k = NumOrZero(var__main_w);
                            var__main_sx = var__main_ceny8[(int)var__k].ToString(cul);
                            // With opst "2", a single line shows one charge at the last period's
                            // ceny3, printed only when positive.
                            var__main_nx = var__main_ceny3[(int)var__k];
                            if (var__main_nx > 0)
                            {
                                __main_mlinia("| ");
                                if (NumOrZero(var__main_w) < NumOrZero(var__main_nkwiu8))
                                {
                                    __main_mlinia(var__main_ostxt);
                                }
                                else
                                {
                                    __main_mlinia(var__main_ostxt8);
                                }
                                __main_mlinia("  1 okr" + __main_fix(var__main_nx.ToString(cul), var__main_md, "9") +
                                    __main_fix(var__main_nx.ToString(cul), "2", (-9d).ToString(cul)));
                                __main_liczvat();
                            }
                        }
                        else
                        {
                            var__main_a = "1";
                            while (!(NumOrZero(var__main_a) > NumOrZero(var__main_w)))
                            {
                                var__k = NumOrZero(var__main_a);
                                var__main_sx = var__main_ceny8[(int)var__k].ToString(cul);
                                if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                {
                                    var__main_s = "| " + var__main_ostxt;
                                }
                                else
                                {
                                    var__main_s = "| " + var__main_ostxt8;
                                }
                                // For opst "3" each period prints its month count, unit price and
                                // amount, with the same month arithmetic and day adjustments as in
                                // the calculation.
                                if (LCompareEqual(var__main_opst, "3"))
                                {
                                    var__main_dni = (double.Parse(__main_lefts(var__main_data[(int)(var__k + 1)] ?? "", "4"), cul) * 12 +
                                        double.Parse(this.Other.SubString(var__main_data[(int)(var__k + 1)] ?? "", 4, 2), cul)).ToString(cul);
                                    var__main_dni = (NumOrZero(var__main_dni) - double.Parse(__main_lefts(var__main_data[(int)var__k] ?? "", "4"), cul) * 12 -
                                        double.Parse(this.Other.SubString(var__main_data[(int)var__k] ?? "", 4, 2), cul)).ToString(cul);
                                    if ((double.Parse(__main_rights(var__main_data[(int)(var__k + 1)] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                    {
                                        if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                                        {
                                            var__main_dni = (NumOrZero(var__main_dni) - 1).ToString(cul);
                                        }
                                    }
                                    if ((double.Parse(__main_rights(var__main_data[(int)var__k] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                    {
                                        var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                    }
                                    if (NumOrZero(var__main_dni) < 0)
                                    {
                                        var__main_dni = "0";
                                    }
                                    if (__main_lefts(var__main_grup, "1") == "V" && LCompareEqual(var__main_grvopst, "1"))
                                    {
                                        var__main_dni = (NumOrZero(var__main_dni) * NumOrZero(var__main_fknrfabr)).ToString(cul);
                                    }
                                    if (LCompareEqual(var__main_opstd, "1"))
                                    {
                                        var__main_z = __main_round0((var__main_ceny3[(int)var__k] * NumOrZero(var__main_fkwiw)).ToString(cul), "2");
                                    }
                                    else
                                    {
                                        var__main_z = var__main_ceny3[(int)var__k].ToString(cul);
                                    }
                                    var__main_nx = RoundNum(NumOrZero(var__main_dni) * NumOrZero(var__main_z), "2");
                                    if (var__main_nx > 0)
                                    {
                                        __main_mlinia(var__main_s + __main_fix(var__main_dni, "0", "3") + " m-c" +
                                            __main_fix(var__main_z, var__main_md, "9") + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                    }
                                }
                                else
                                {
                                    // Otherwise each period prints its length with the "dni/365"
                                    // label, and the amount is length × price / 365, rounded.
                                    var__main_dni = __main_datediff(var__main_data[(int)(var__k + 1)] ?? "", var__main_data[(int)var__k] ?? "");
                                    if (CompareEqual(var__main_a, var__main_w))
                                    {
                                        var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                    }
                                    if (LCompareEqual(var__main_opstd, "1"))
                                    {
                                        var__main_z = __main_round0((var__main_ceny3[(int)var__k] * NumOrZero(var__main_fkwiw)).ToString(cul), "2");
                                    }
                                    else
                                    {
                                        var__main_z = var__main_ceny3[(int)var__k].ToString(cul);
                                    }
                                    var__main_nx = RoundNum(NumOrZero(var__main_dni) * NumOrZero(var__main_z) / 365, "2");
                                    if (var__main_nx > 0)
                                    {
                                        __main_mlinia(var__main_s + __main_fix(var__main_dni, "0", "3") + "dni/365" +
                                            __main_fix(var__main_z, var__main_md, "6") + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                    }
                                }
                                // __main_liczvat is called only for positive amounts, so periods
                                // with zero fees add nothing.
                                if (var__main_nx > 0)
                                {
                                    __main_liczvat();
                                }
                                var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                            }
                        }
                        // The two monthly fees are printed period by period with the same S and W
                        // exclusions as in the calculation.
                        var__main_a = "1";
                        if (!LCompareEqual(var__main_gr, "S"))
                        {
                            while (!(NumOrZero(var__main_a) > NumOrZero(var__main_w)))
                            {
                                var__k = NumOrZero(var__main_a);
                                var__main_sx = var__main_ceny13[(int)var__k].ToString(cul);
                                if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                {
                                    var__main_s = "| " + var__main_osgw;
                                }
                                else
                                {
                                    var__main_s = "| " + var__main_osgw8;
                                }
                                var__main_dni = (double.Parse(__main_lefts(var__main_data[(int)(var__k + 1)] ?? "", "4"), cul) * 12 +
                                    double.Parse(this.Other.SubString(var__main_data[(int)(var__k + 1)] ?? "", 4, 2), cul)).ToString(cul);
                                var__main_dni = (NumOrZero(var__main_dni) - double.Parse(__main_lefts(var__main_data[(int)var__k] ?? "", "4"), cul) * 12 -
                                    double.Parse(this.Other.SubString(var__main_data[(int)var__k] ?? "", 4, 2), cul)).ToString(cul);
                                if ((double.Parse(__main_rights(var__main_data[(int)(var__k + 1)] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                {
                                    if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                                    {
                                        var__main_dni = (NumOrZero(var__main_dni) - 1).ToString(cul);
                                    }
                                }
                                if ((double.Parse(__main_rights(var__main_data[(int)var__k] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                {
                                    var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                }
                                if (NumOrZero(var__main_dni) < 0)
                                {
                                    var__main_dni = "0";
                                }
                                if (LCompareEqual(var__main_opstd, "1"))
                                {
                                    var__main_z = __main_round0((var__main_ceny11[(int)var__k] * NumOrZero(var__main_fkwiw)).ToString(cul), "2");
                                }
                                else
                                {
                                    var__main_z = var__main_ceny11[(int)var__k].ToString(cul);
                                }
                                var__main_nx = RoundNum(NumOrZero(var__main_dni) * NumOrZero(var__main_z), "2");
                                if (var__main_nx > 0)
                                {
                                    __main_mlinia(var__main_s + __main_fix(var__main_dni, "0", "3") + " m-c" +
                                        __main_fix(var__main_z, var__main_md, "9") + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                }
                                if (var__main_nx > 0)
                                {
                                    __main_liczvat();
                                }
                                var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                            }
                        }
                        var__main_a = "1";
                        if (!LCompareEqual(var__main_gr, "W"))
                        {
                            while (!(NumOrZero(var__main_a) > NumOrZero(var__main_w)))
                            {
                                var__k = NumOrZero(var__main_a);
                                var__main_sx = var__main_ceny14[(int)var__k].ToString(cul);
                                if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                {
                                    var__main_s = "| " + var__main_osgs;
                                }
                                else
                                {
                                    var__main_s = "| " + var__main_osgs8;
                                }
                                var__main_dni = (double.Parse(__main_lefts(var__main_data[(int)(var__k + 1)] ?? "", "4"), cul) * 12 +
                                    double.Parse(this.Other.SubString(var__main_data[(int)(var__k + 1)] ?? "", 4, 2), cul)).ToString(cul);
                                var__main_dni = (NumOrZero(var__main_dni) - double.Parse(__main_lefts(var__main_data[(int)var__k] ?? "", "4"), cul) * 12 -
                                    double.Parse(this.Other.SubString(var__main_data[(int)var__k] ?? "", 4, 2), cul)).ToString(cul);
                                if ((double.Parse(__main_rights(var__main_data[(int)(var__k + 1)] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                {
                                    if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                                    {
                                        var__main_dni = (NumOrZero(var__main_dni) - 1).ToString(cul);
                                    }
                                }
                                if ((double.Parse(__main_rights(var__main_data[(int)var__k] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                {
                                    var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                }
                                if (NumOrZero(var__main_dni) < 0)
                                {
                                    var__main_dni = "0";
                                }
                                if (LCompareEqual(var__main_opstd, "1"))
                                {
                                    var__main_z = __main_round0((var__main_ceny12[(int)var__k] * NumOrZero(var__main_fkwiw)).ToString(cul), "2");
                                }
                                else
                                {
                                    var__main_z = var__main_ceny12[(int)var__k].ToString(cul);
                                }
                                var__main_nx = RoundNum(NumOrZero(var__main_dni) * NumOrZero(var__main_z), "2");
                                if (var__main_nx > 0)
                                {
                                    __main_mlinia(var__main_s + __main_fix(var__main_dni, "0", "3") + " m-c" +
                                        __main_fix(var__main_z, var__main_md, "9") + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                }
                                if (var__main_nx > 0)
                                {
                                    __main_liczvat();
                                }
                                var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                            }
                        }
                    }
                    // Heating lines: the loop also runs for period 1 when there is only one
                    // period, which then holds the whole consumption because wsp[1] is 1. With
                    // more periods the loop covers 1 to w−1.
                    if (NumOrZero(var__main_swnar) > 0 && !LCompareEqual(var__main_zuzycie, "0"))
                    {
                        var__main_z = "0";
                        var__main_a = "1";
                        while (NumOrZero(var__main_a) < NumOrZero(var__main_w) || LCompareEqual(var__main_a, "1"))
                        {
                            var__k = NumOrZero(var__main_a);
                            var__main_zz = __main_round0((var__main_wsp[(int)var__k] * NumOrZero(var__main_zuzycie)).ToString(cul), "1");
                            var__main_z = (NumOrZero(var__main_z) + NumOrZero(var__main_zz)).ToString(cul);
                            var__main_sx = var__main_ceny5[(int)var__k].ToString(cul);
                            var__main_nx = RoundNum(NumOrZero(var__main_zz) * var__main_ceny4[(int)var__k], "2");
                            if (var__main_ceny4[(int)var__k] > 0)
                            {
                                // The label and unit depend on whether ceny1 of period 1 is zero:
                                // "Energia cieplna" in GJ, or "Podgrzanie wody" in m3.
                                __main_mlinia(__main_iif(var__main_ceny1[1].ToString(cul), "0", "| Energia cieplna", "| Podgrzanie wody"));
                                __main_mlinia(__main_fix(var__main_zz, var__main_o, "14") +
                                    __main_iif(var__main_ceny1[1].ToString(cul), "0", " GJ", " m3") +
                                    __main_fix(var__main_ceny4[(int)var__k].ToString(cul), var__main_md, "10") +
                                    __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                __main_liczvat();
                            }
                            var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                        }
                        // With more than one period, the last period is printed separately with
                        // the remaining quantity, as in the calculation.
                        if (NumOrZero(var__main_w) > 1)
                        {
                            if (var__main_ceny4[(int)NumOrZero(var__main_w)] > 0)
                            {
                                var__main_zz = __main_round0((NumOrZero(var__main_zuzycie) - NumOrZero(var__main_z)).ToString(cul), "1");
                                var__main_a = var__main_w;
                                var__k = NumOrZero(var__main_a);
                                var__main_sx = var__main_ceny5[(int)var__k].ToString(cul);
                                var__main_nx = RoundNum(NumOrZero(var__main_zz) * var__main_ceny4[(int)var__k], "2");
                                __main_mlinia("|" + __main_fix(var__main_zz, var__main_o, "28") +
                                    __main_fix(var__main_ceny4[(int)var__k].ToString(cul), var__main_md, "9") +
                                    __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                __main_liczvat();
                            }
                        }
                    }
                    // The ceny9 fee lines print only for fixed-fee bills when opt is Q or opst is
                    // "1", and the per-period branch skips periods whose ceny9 is not positive.
                    if (NumOrZero(var__main_swtyp) > 0)
                    {
                        if (LCompareEqual(var__main_opt, "Q") || LCompareEqual(var__main_opst, "1"))
                        {
                            // With opst "2", the fee is a single line at the last period's price.
                            if (LCompareEqual(var__main_opst, "2"))
                            {
                                var__k = NumOrZero(var__main_w);
                                if (NumOrZero(var__main_w) < NumOrZero(var__main_nkwiu8))
                                {
                                    var__main_s = "| " + var__main_oscw;
                                }
                                else
                                {
                                    var__main_s = "| " + var__main_oscw8;
                                }
                                __main_mlinia(var__main_s + "  1 okr" + __main_fix(var__main_ceny9[(int)var__k].ToString(cul), var__main_md, "9"));
                                var__main_sx = var__main_ceny10[(int)var__k].ToString(cul);
                                var__main_nx = var__main_ceny9[(int)var__k];
                                __main_mlinia(__main_fix(var__main_nx.ToString(cul), "2", "9"));
                                __main_liczvat();
                            }
                            else
                            {
                                var__main_a = "1";
                                while (!(NumOrZero(var__main_a) > NumOrZero(var__main_w)))
                                {
                                    var__k = NumOrZero(var__main_a);
                                    if (var__main_ceny9[(int)var__k] > 0)
                                    {
                                        var__main_sx = var__main_ceny10[(int)var__k].ToString(cul);
                                        if (NumOrZero(var__main_a) < NumOrZero(var__main_nkwiu8))
                                        {
                                            var__main_s = "| " + var__main_oscw;
                                        }
                                        else
                                        {
                                            var__main_s = "| " + var__main_oscw8;
                                        }
                                        if (LCompareEqual(var__main_opst, "3"))
                                        {
                                            var__main_dni = (double.Parse(__main_lefts(var__main_data[(int)(var__k + 1)] ?? "", "4"), cul) * 12 +
                                                double.Parse(this.Other.SubString(var__main_data[(int)(var__k + 1)] ?? "", 4, 2), cul)).ToString(cul);
                                            var__main_dni = (NumOrZero(var__main_dni) - double.Parse(__main_lefts(var__main_data[(int)var__k] ?? "", "4"), cul) * 12 -
                                                double.Parse(this.Other.SubString(var__main_data[(int)var__k] ?? "", 4, 2), cul)).ToString(cul);
                                            if ((double.Parse(__main_rights(var__main_data[(int)(var__k + 1)] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                            {
                                                if (NumOrZero(var__main_a) < NumOrZero(var__main_w))
                                                {
                                                    var__main_dni = (NumOrZero(var__main_dni) - 1).ToString(cul);
                                                }
                                            }
                                            if ((double.Parse(__main_rights(var__main_data[(int)var__k] ?? "", "2"), cul) + 0).ToString(cul) == "1")
                                            {
                                                var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                            }
                                            if (NumOrZero(var__main_dni) < 0)
                                            {
                                                var__main_dni = "0";
                                            }
                                            if (LCompareEqual(var__main_opstd, "1"))
                                            {
                                                var__main_z = __main_round0((var__main_ceny9[(int)var__k] * NumOrZero(var__main_fkwiw)).ToString(cul), "2");
                                            }
                                            else
                                            {
                                                var__main_z = var__main_ceny9[(int)var__k].ToString(cul);
                                            }
                                            var__main_nx = RoundNum(NumOrZero(var__main_dni) * NumOrZero(var__main_z), "2");
                                            if (var__main_nx > 0)
                                            {
                                                __main_mlinia(var__main_s + __main_fix(var__main_dni, "0", "3") + " m-c" +
                                                    __main_fix(var__main_z, var__main_md, "9") + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                            }
                                        }
                                        else
                                        {
                                            // The day-based branch prints its line even when the
                                            // amount is zero; __main_liczvat still runs only for
                                            // positive amounts.
                                            var__main_dni = __main_datediff(var__main_data[(int)(var__k + 1)] ?? "", var__main_data[(int)var__k] ?? "");
                                            if (CompareEqual(var__main_a, var__main_w))
                                            {
                                                var__main_dni = (NumOrZero(var__main_dni) + 1).ToString(cul);
                                            }
                                            if (LCompareEqual(var__main_opstd, "1"))
                                            {
                                                var__main_z = __main_round0((var__main_ceny9[(int)var__k] * NumOrZero(var__main_fkwiw)).ToString(cul), "2");
                                            }
                                            else
                                            {
                                                var__main_z = var__main_ceny9[(int)var__k].ToString(cul);
                                            }
                                            var__main_nx = RoundNum(NumOrZero(var__main_dni) * NumOrZero(var__main_z) / 365, "2");
                                            __main_mlinia(var__main_s + __main_fix(var__main_dni, "0", "3") + "dni/365" +
                                                __main_fix(var__main_z, var__main_md, "6") + __main_fix(var__main_nx.ToString(cul), "2", "9"));
                                        }
                                        if (var__main_nx > 0)
                                        {
                                            __main_liczvat();
                                        }
                                    }
                                    var__main_a = (NumOrZero(var__main_a) + 1).ToString(cul);
                                }
                            }
                        }
                    }
                }
                // x holds either the running total or the value rebuilt from the net buckets.
                ret = var__main_x;
                #endregion
            }
            catch (System.Exception ex_)
            {
                // Any exception, such as a price field that is not a number, ends here. The price
                // file is closed if it is still open, the error is shown, and "" is returned
                // instead of a number.
                if (htStreams.Contains("_main_cc"))
                {
                    ((IStream)htStreams["_main_cc"]).Close();
                    htStreams.Remove("_main_cc");
                    System.GC.Collect();
                }
                ShowError(ex_, "_main_oblicz");
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// Converts a stored string to a number with the culture cul. An empty string gives 0, so
        /// fields that were never set can be added safely. Any other non-numeric text throws, and
        /// __main_oblicz's catch handles it.
        /// </summary>
        private double NumOrZero(string value)
        {
            if (value == "")
            {
                return 0d;
            }
            return double.Parse(value, cul);
        }

        /// <summary>
        /// Rounds by formatting the value with cul, passing it to __main_round0 with the places
        /// string, and parsing the result back. Its rounding is therefore the same as the
        /// string-based rounding used elsewhere.
        /// </summary>
        private double RoundNum(double value, string places)
        {
            return double.Parse(__main_round0(value.ToString(cul), places), cul);
        }
        #endregion
    }
}
