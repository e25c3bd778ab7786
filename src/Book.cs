/*
 * Lists the book files matching ks*.odb so the user can choose one. It then opens the chosen book
 * as a random-access file of fixed-size records, steps through the records with a status filter
 * and a text search, and decodes names and addresses byte by byte through a character table. It
 * also writes edited fields back in place and prepares print.txt for printing. State passes
 * through shared fields: var__main_pnrks names the book, var__main_fkrec is the record length,
 * var__main_fkpos and var__main_fkcount are the 1-based position and the record count, and the
 * "_main_ffk" entry in htStreams holds the open file. __main_otwks must succeed before
 * __main_fkmove, __main_ustawekran or __main_fkupdate run, and __main_fkmove loads the fields that
 * the other two show and write.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Telnorel;
using Telnorel.EnhancedControls;

namespace Telnorel
{
    public partial class b4p
    {
        /// <summary>
        /// Fills the six Ks label slots with the books found in b4pdir and shows the selection
        /// form; it returns "" on every path, including when no book exists.
        /// </summary>
        string __main_bks_click()//Skoroszyt
        {
            // var__main_exit receives the number of matching files as a string; it bounds the
            // listing loop and is shown as the top of the choice range.
            string var__main_exit = "";
            string var__main_b = "";
            string var__main_i = "";
        
            try
            {
                __main_zapiszlog("BKs IN");
                __main_alfiles.Clear();
                // FileSearch fills the list named by its first argument and returns the count; the
                // list is cleared first so entries from an earlier search don't remain.
                var__main_exit = Other.FileSearch("__main_alfiles", b4pdir, "ks*.odb").ToString(cul);
                var__main_b = "1";
                // Counts b from 1 to 6 inclusive, so all six slots are blanked and hidden before
                // any is refilled; slots beyond the number of books found stay hidden.
                double loope = 6; double stepe = 1; double pose = var__main_b == "" ? 0 : double.Parse(var__main_b, cul);
                for (;!(pose>loope);){
                    ((IText)htControls[("_" + Other.FixRuntimeControlName("Ks" + var__main_b, "main").ToLower(cul))]).Text = " ";
                    ((Control)htControls[("_" + Other.FixRuntimeControlName("Ks" + var__main_b, "main").ToLower(cul))]).Visible = false;
                    // Advances the double counter and mirrors it into var__main_b, which names the
                    // next control ("Ks2", "Ks3", ...).
                    pose=pose+stepe;var__main_b=pose.ToString(cul);}
                // Shows the current choice as four characters of var__main_pnrks from index 2.
                __main_kswybor.Text = "Wybrano: " + Other.SubString(var__main_pnrks, 2, 4);
                // var__main_b is reused here as the length of the directory name, used below to
                // cut the book code out of each found entry.
                var__main_b = b4pdir.Length.ToString(cul);
                var__main_i = "1";
                // The slots are cleared before this check, so an empty search leaves every slot
                // hidden.
                if (LCompareEqual(var__main_exit, "0"))
                {
                    this.__main_info("Brak danych");
                    return "";
                }//EXIT
                // Lists at most six books: i stops at 7 or after the last found file, whichever
                // comes first, so with 9 files only slots 1 to 6 are filled. Each slot gets "i. "
                // plus four characters of entry i-1 from index directory length + 3; for a
                // 10-character directory that is index 13, just past a separator and the "ks"
                // prefix when the entry is a full path.
                for (;((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))) < 7 && ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))) <= ((var__main_exit == "" ? 0 : double.Parse(var__main_exit, cul)));)
                {
                    ((IText)htControls[("_" + Other.FixRuntimeControlName("Ks" + var__main_i, "main").ToLower(cul))]).Text = var__main_i + ". " + Other.SubString(__main_alfiles[(int)(((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) - 1) ) ].ToString(), (int)(((var__main_b == "" ? 0 : double.Parse(var__main_b, cul))+3)),4);
                    ((Control)htControls[("_" + Other.FixRuntimeControlName("Ks" + var__main_i, "main").ToLower(cul))]).Visible = true;
                    var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))+1).ToString(cul);
                }
                // The range shows the full count even when more than six books exist and only six
                // slots are filled.
                __main_ksopis.Text = "Wybierz:  1 - " + var__main_exit;
                __main_frmks.show();
                ((Control)__main_tbks1).Focus();
                return "";//EXIT SUB
            }
            catch (Exception e)
            {
                // Failures are reported with the method name and turned into an empty result, so a
                // caller can't tell an error from a normal return.
                ShowError(e, "_main_bks_click");
                return "";
            }
        }
        /// <summary>
        /// Waits var__main_p seconds by spinning on the clock, which blocks the calling thread and
        /// its message handling; an empty value means zero seconds.
        /// </summary>
        string __main_pauza(string var__main_p)
        {
            try
            {
                // The parameter is reused to hold the target moment as a tick count; "2" gives now
                // plus 20,000,000 ticks.
                var__main_p = System.DateTime.Now.AddSeconds(((var__main_p == "" ? 0 : double.Parse(var__main_p, cul)))).Ticks.ToString(cul);
                // The loop has no body: it only rereads the clock until the target tick count is
                // reached.
                for (;System.DateTime.Now.Ticks < ((var__main_p == "" ? 0 : double.Parse(var__main_p, cul))););
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_pauza");
                return "";
            }
        }
        /// <summary>
        /// Opens the collection screen: it checks the password, writes the PS.ODB header file,
        /// opens the chosen book and shows the first record that passes the default filter.
        /// </summary>
        string __main_bink_click()
        {
            string var__main_exit = "";
            string var__main_b = "";
            string var__main_i = "";
            string var__main_as34AS = "";
            try
            {
                // __main_sprhaslo returning "0" stops here, before anything is logged or written.
                if (this.__main_sprhaslo() == "0")
                {return "";}//EXIT
                ((Control)__main_thaslo).Text = "";
                __main_zapiszlog("BInkas In");
                __main_alfiles.Clear();
                var__main_exit = Other.FileSearch("__main_alfiles", b4pdir, "ks*.odb").ToString(cul);
                // As in __main_bks_click, the directory length sets where each book code starts
                // inside a found entry.
                var__main_b = b4pdir.Length.ToString(cul);
                var__main_i = "1";
                var__main_as34AS = "";
                if (LCompareEqual(var__main_exit, "0"))
                {
                    this.__main_info("Brak danych");
                    return "";
                }//EXIT
                // Joins the four-character codes of at most the first six found books, each
                // followed by a space, e.g. "0001 0002 ".
                for (;((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))) < 7 && ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))) <= ((var__main_exit == "" ? 0 : double.Parse(var__main_exit, cul)));)
                {
                    var__main_as34AS = var__main_as34AS + Other.SubString(__main_alfiles[(int)(((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) - 1) ) ].ToString(), (int)(((var__main_b == "" ? 0 : double.Parse(var__main_b, cul))+3)),4) + " ";
                    var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))+1).ToString(cul);
                }
                // PS.ODB is deleted and rewritten on each call, so it holds only the one line
                // written below.
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,  "PS.ODB")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(b4pdir,  "PS.ODB"));
                }//ENDIF
                // The writer is registered under "_main_fps" so the catch block can find and close
                // it if writing fails.
                htStreams.Add("_main_fps",new CStreamWriter(System.IO.Path.Combine(b4pdir,  "PS.ODB"),false,System.Text.Encoding.ASCII)); //open_out
                // var__main_s is a shared field and is overwritten here. The line written is
                // __main_lefts of var__main_idpocketpc with "11", a space, the converted
                // var__main_inkasen, a bar, then the book codes.
                var__main_s = this.__main_utf2asc(var__main_inkasen);
                ((System.IO.StreamWriter)htStreams["_main_fps"]).WriteLine(this.__main_lefts(var__main_idpocketpc, "11")+" "+var__main_s+"|"+var__main_as34AS); //printto
                if (htStreams.Contains("_main_fps")) { ((IStream)htStreams["_main_fps"]).Close(); htStreams.Remove("_main_fps"); GC.Collect(); }
                // __main_sprnip reports through the shared var__main_sn field, and "0" there stops
                // the screen from opening.
                this.__main_sprnip();
                if (LCompareEqual(var__main_sn, "0"))
                {
                    this.__main_info("Prosimy o kontakt z autorem");
                    return "";
                }//EXIT
                // __main_otwks may itself show the book list or a message; "0" means no book is
                // open and nothing more is done.
                if (this.__main_otwks() == "0")
                {
                    return "";
                }//EXIT
                // var__main_inkasin "1" tells __main_fkmove that the collection screen is active,
                // so a failed search widens the filter instead of closing the screen.
                var__main_inkasin = "1";
                var__main_fkszukaj = "";
                ((ListControl)__main_cbklient).SelectedIndex = 0;
                // With the search text cleared and status filter index 0, a move of zero starts at
                // record 1 (set by __main_otwks) and goes forward to the first record whose status
                // is '0'.
                __main_fkmove("0");
                __main_ustawekran();
                __main_frminkas.show();
                return "";
            }
            catch (Exception e)
            {
                // Closes the PS.ODB writer if the failure happened while it was open, so the
                // "_main_fps" key is free on the next call.
                if (htStreams.Contains("_main_fps")) { ((IStream)htStreams["_main_fps"]).Close(); htStreams.Remove("_main_fps"); GC.Collect(); }
                ShowError(e, "_main_bink_click");
                return "";}
        }
        /// <summary>
        /// Opens the selected book as the random-access stream "_main_ffk" and returns "1". It
        /// returns "0" when no book is chosen, when the file is missing or when the file is shorter
        /// than one record.
        /// </summary>
        string __main_otwks()
        {
            try
            {
                // With no book chosen, the selection list is shown first; the check repeats
                // because __main_bks_click only shows a form and doesn't set var__main_pnrks.
                if (LCompareEqual(var__main_pnrks, ""))
                {
                    this.__main_bks_click();
                }//ENDIF
                if (LCompareEqual(var__main_pnrks, ""))
                {
                    return "0";
                }//EXIT
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,  var__main_pnrks)) == false) 
                {
                    this.__main_info("Nie wybrano książki!");
                    return "0";
                }//EXIT
                // A file shorter than var__main_fkrec bytes can't hold a full record; an empty
                // var__main_fkrec parses as 0, and then this test never fires.
                if (new System.IO.FileInfo(System.IO.Path.Combine(b4pdir,  var__main_pnrks)).Length < (var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul)))
                {
                    this.__main_info("Książka " + var__main_pnrks + " nie zawiera żadnej pozycji!");
                    return "0";
                }//EXIT
                // The stream stays open in htStreams for __main_fkmove and __main_fkupdate;
                // nothing in this method closes it.
                htStreams.Add("_main_ffk",new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_pnrks),System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.ReadWrite)); //RANDOM OPEN
                var__main_fkpos = "1";
                // The record count is the file length over the record length, rounded down: 2600
                // bytes with 250-byte records gives 10 records, and the 100 trailing bytes are
                // never read.
                var__main_fkcount = System.Math.Floor(new System.IO.FileInfo(System.IO.Path.Combine(b4pdir, var__main_pnrks)).Length/(var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul))).ToString(cul);
                return "1";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_otwks");
                return "0";}
        }
        /// <summary>
        /// Turns one byte value, given as a decimal string, into a one-character string. Values
        /// below 134 map to the character with that code, listed values map to a letter from
        /// var__main_znaki, and any other value maps to its own code.
        /// </summary>
        string __main_zamienutf(string var__main_b)//TTS1250
        {
            string var__main_a = "";//[0/8,str]
            string var__main_znaki = "";//[0/8,str]
            string var__main_c = "";//[0/8,str]
            try
            {
                if (((var__main_b == "" ? 0 : double.Parse(var__main_b, cul))) < 134)
                {return ((char)(ushort)(var__main_b == "" ? 0 : double.Parse(var__main_b, cul))).ToString(cul);}//EXITFUNCTION
                // Each code is three digits plus a comma, so a three-digit value can only match a
                // whole entry, and the match index times 0.25 gives the letter's position; "141"
                // sits at index 4, giving position 1, 'ć'.
                var__main_a = ("134,141,145,146,164,162,158,166,167,143,149,144,156,165,163,152,160,161");
                var__main_znaki = ("ąćęłńóśźżĄĆĘŁŃÓŚŹŻ");
                var__main_c = (var__main_a.IndexOf(var__main_b, 0) * 0.25).ToString(cul);
                // IndexOf returns -1 for an unlisted code, which gives -0.25, so the value is
                // returned as its own character.
                if (((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))) < 0)
                {return ((char)(ushort)(var__main_b == "" ? 0 : double.Parse(var__main_b, cul))).ToString(cul);}//EXITFUNCTION
                return (var__main_znaki[(int)((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))) ]).ToString(cul);
            }
            catch (Exception e)
            {
                ShowError(e, "_main_zamienutf");
                return "";}
        }
        /// <summary>
        /// Moves var__main_fkpos by var__main_nrrec records, then keeps stepping in the same
        /// direction (forward for 0) until a record passes the status filter and the text search.
        /// It then loads that record's fields into the shared var__main_fk* fields.
        /// </summary>
        string __main_fkmove(string var__main_nrrec)//Suwak
        {
            string var__main_a = ""; //171////[0/8,str]
            string var__main_b = "";//[0/8,str]
            string var__main_c = "";//[0/8,str]
        
            try
            {
                // The move is relative: "0" rereads the current record, while "1" and "-1" step
                // one record.
                var__main_fkpos = ((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul)) + (var__main_nrrec == "" ? 0 : double.Parse(var__main_nrrec, cul))).ToString(cul);
                for (;;)
                {
                    // Clamps the position to 1..fkcount with a message; this only fires on the
                    // first pass, since the step checks below leave the loop before the position
                    // goes past either end.
                    if (((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul))) > ((var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul))))
                    {
                        var__main_fkpos = var__main_fkcount;
                        this.__main_info("Koniec bazy");
                    }//ENDIF
                    if (((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul))) < 1)
                    {
                        var__main_fkpos = "1";
                        this.__main_info("Początek bazy");
                    }//ENDIF
                    this.__main_infox("Szukam ... " + var__main_fkpos);
                    var__main_a = "0";
                    // var__main_b is the byte offset of the record start, (pos - 1) * record
                    // length; record 3 of 250 bytes starts at 500.
                    var__main_b = ((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul)) * (var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul)) - (var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul))).ToString(cul);
                    // Reads the whole record as one string for the fixed-offset fields below.
                    var__main_fklinia = Other.GetString(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul)) * (var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul)) - (var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul)))
                        ), (int)(var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul)));
                    // The status is the single character at offset 152.
                    var__main_fkstatus = Other.SubString(var__main_fklinia, 152, 1);
                    var__main_c = "1";
                    // Filter index 10 means no status filter, and an index of -1 is reset to 0.
                    // Otherwise index k wants character k of "013456789:", so index 1 wants '1'
                    // and index 2 wants '3'.
                    if (((ListControl)__main_cbklient).SelectedIndex.ToString(cul) != "10")
                    {
                        if (((ListControl)__main_cbklient).SelectedIndex.ToString(cul) == (-1).ToString(cul))
                        {
                            ((ListControl)__main_cbklient).SelectedIndex = 0;
                        }//ENDIF
                        if (!RCompareEqual("013456789:" [(int)(((ListControl)__main_cbklient).SelectedIndex) ].ToString(cul), var__main_fkstatus))
                        {
                            var__main_c = "0";
                        }//ENDIF
                    }//ENDIF
                    if (LCompareEqual(var__main_c, "1"))
                    {
                        // The name is built from bytes 24 to 53 of the record, read one at a time
                        // from the stream and decoded by __main_desc2 and then __main_zamienutf;
                        // var__main_fknrfabr is 14 characters from offset 9.
                        var__main_a = "24";
                        var__main_fknazwa = "";
                        var__main_fknrfabr = Other.SubString(var__main_fklinia, 9, 14);
                        for (;((var__main_a == "" ? 0 : double.Parse(var__main_a, cul))) < 54; var__main_a = ((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 1).ToString(cul))
                        {
                            var__main_fknazwa = var__main_fknazwa + this.__main_zamienutf(this.__main_desc2(Other.GetByte(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + (var__main_b == "" ? 0 : double.Parse(var__main_b, cul))))).ToString(cul)));
                        }
                        // The search text is compared against the upper-cased number and name
                        // without being upper-cased itself, so it only matches when given in upper
                        // case.
                        if (var__main_fkszukaj.Length > 0 &&(var__main_fknrfabr + var__main_fknazwa).ToUpper(cul).IndexOf(var__main_fkszukaj, 0) < 0)
                        {
                            var__main_c = "0";
                        }//ENDIF
                    }//ENDIF
                    // A record that passes both filters ends the search.
                    if (!LCompareEqual(var__main_c, "0"))
                    {
                        break;
                    }//EXITLOOP
                    // Negative moves keep searching backwards; zero or positive moves search
                    // forwards.
                    if (((var__main_nrrec == "" ? 0 : double.Parse(var__main_nrrec, cul))) < 0)
                    {
                        var__main_fkpos = ((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul)) - 1).ToString(cul);
                    }//ENDIF
                    if (((var__main_nrrec == "" ? 0 : double.Parse(var__main_nrrec, cul))) >= 0)
                    {
                        var__main_fkpos = ((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul)) + 1).ToString(cul);
                    }//ENDIF
                    // Leaving at either end keeps var__main_c at "0", which the block below treats
                    // as not found.
                    if (LCompareEqual(var__main_fkpos, "0"))
                    {
                        break;
                    }//EXITLOOP
                    if (((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul))) > ((var__main_fkcount == "" ? 0 : double.Parse(var__main_fkcount, cul))))
                    {
                        break;
                    }//EXITLOOP
                } //ENDLOOP
                // With no match, the position and the search text are reset. On the collection
                // screen the status filter is widened to all (index 10) and the method returns
                // before loading any field; otherwise the screen is closed.
                if (LCompareEqual(var__main_c, "0"))
                {
                    var__main_fkpos = "1";
                    var__main_fkszukaj = "";
                    if (LCompareEqual(var__main_inkasin, "1"))
                    {
                        ((Control)__main_bodcz).Focus();
                        ((ListControl)__main_cbklient).SelectedIndex = 10;
                        ((DialogResult)MessageBox.Show(("Koniec bazy") +'\r'.ToString(cul)+ "Widoczne są wszystkie pozycje!", ("      Info"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)).ToString(cul);
                        return "";
                    }//ENDIF
                    ((DialogResult)MessageBox.Show(("Nie znaleziono!"), ("      Info"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)).ToString(cul);
                    this.__main_frminkas_close();
                    return "";
                }//ENDIF
                // The address comes from bytes 55 to 97 of the same record and is decoded the same
                // way as the name; var__main_b still holds the record start.
                var__main_a = "55";
                var__main_fkadres = "";
                for (;((var__main_a == "" ? 0 : double.Parse(var__main_a, cul))) < 98; var__main_a = ((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 1).ToString(cul))
                {
                    var__main_fkadres = var__main_fkadres + this.__main_zamienutf(this.__main_desc2(Other.GetByte(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + (var__main_b == "" ? 0 : double.Parse(var__main_b, cul))))).ToString(cul)));
                }
                this.__main_infox("Odbiorcy");
                // The remaining fields are fixed-width slices of the record string, at the offsets
                // __main_fkupdate writes back to.
                var__main_fknrew = Other.SubString(var__main_fklinia, 0, 8);
                var__main_fknip = Other.SubString(var__main_fklinia, 101, 13);
                var__main_fkgodzina = Other.SubString(var__main_fklinia, 98, 1);
                var__main_fkminuta = Other.SubString(var__main_fklinia, 99, 1);
                var__main_fkdata1 = Other.SubString(var__main_fklinia, 115, 8);
                var__main_fkdata2 = Other.SubString(var__main_fklinia, 123, 8);
                var__main_fkgrupa = Other.SubString(var__main_fklinia, 132, 4);
                var__main_fkwiw = Other.SubString(var__main_fklinia, 136, 5);
                var__main_fkwks = Other.SubString(var__main_fklinia, 141, 5);
                var__main_fkadr = Other.SubString(var__main_fklinia, 146, 1);
                var__main_fkwis = Other.SubString(var__main_fklinia, 147, 4);
                var__main_fkopst = Other.SubString(var__main_fklinia, 151, 1);
                var__main_fkind = Other.SubString(var__main_fklinia, 154, 8);
                var__main_fkstan1 = Other.SubString(var__main_fklinia, 163, 8);
                var__main_fkstan2 = Other.SubString(var__main_fklinia, 172, 8);
                var__main_fkzuzycie = Other.SubString(var__main_fklinia, 181, 8);
                var__main_fkkwota = Other.SubString(var__main_fklinia, 190, 9);
                var__main_fklg = Other.SubString(var__main_fklinia, 199, 1);
                var__main_fkkorekta = Other.SubString(var__main_fklinia, 201, 7);
                var__main_fkinkas = Other.SubString(var__main_fklinia, 209, 9);
                var__main_fkdlug = Other.SubString(var__main_fklinia, 219, 9);
                var__main_fkods = Other.SubString(var__main_fklinia, 228, 9);
                var__main_fksrednia = Other.SubString(var__main_fklinia, 238, 6);
                var__main_fkpodl = Other.SubString(var__main_fklinia, 245, 5);
                // A minus anywhere in the field is replaced by a space and the parsed value is
                // negated, so with a '.' decimal mark both "0012.50-" and "-0012.50" become -12.5.
                if (var__main_fkdlug.IndexOf("-", 0) > -1)
                {
                    var__main_fkdlug = (double.Parse(var__main_fkdlug.Replace("-", " "), cul) * -1).ToString(cul);
                }//ENDIF
                if (var__main_fkkorekta.IndexOf("-", 0) > -1)
                {
                    var__main_fkkorekta = (double.Parse(var__main_fkkorekta.Replace("-", " "), cul) * -1).ToString(cul);
                }//ENDIF
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_fkmove");
                return "";}
        }
        /// <summary>
        /// Writes the edited fields of the current record back into the open book at the offsets
        /// they were read from. It needs "_main_ffk" open and var__main_fkpos unchanged since the
        /// record was loaded.
        /// </summary>
        string __main_fkupdate()//Zapis Znaczników
        {
            string var__main_a = "";//[0/8,str]
            string result;
            try
            {
                // var__main_a is the record start plus 6, so each constant below is the read
                // offset minus 6. For record 3 of 250 bytes, a = 506, and the status at a + 146
                // lands on byte 652, which is 500 + 152.
                var__main_a = ((((var__main_fkpos == "" ? 0 : double.Parse(var__main_fkpos, cul))*(var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul))) - (var__main_fkrec == "" ? 0 : double.Parse(var__main_fkrec, cul))+6)).ToString(cul);
                // Values are written as they stand, so the widths read in __main_fkmove (1 for
                // var__main_fkgodzina, 8 for var__main_fkstan2) are the room each field has before
                // the next one.
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 92)), var__main_fkgodzina);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 93)), var__main_fkminuta);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 117)), var__main_fkdata2);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 146)), var__main_fkstatus);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 148)), var__main_fkind);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 166)), var__main_fkstan2);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 175)), var__main_fkzuzycie);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 184)), var__main_fkkwota);
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 126)), var__main_fkgrupa);
                // Only var__main_fkkorekta goes through __main_fix with "1" and "7" first, because
                // __main_fkmove may have replaced its fixed-width text with a parsed number.
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 195)), this.__main_fix(var__main_fkkorekta, "1", "7"));
                Other.Put(((System.IO.FileStream)htStreams["_main_ffk"]), (long)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 203)), var__main_fkinkas);
                return result = "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_fkupdate");
                return "";}
        }
        /// <summary>
        /// Copies the loaded record fields into the collection screen labels, then focuses
        /// __main_bodcz and refreshes the form.
        /// </summary>
        string __main_ustawekran()//Sekcja Inkas Zużycie I Kontrola Prądu
        {
            try
            {
                __main_lnazwa.Text = var__main_fknazwa;
                __main_ladres.Text = var__main_fkadres;
                __main_ldlug.Text = var__main_fkdlug;
                __main_lods.Text = var__main_fkods;
                // A status below 49, the code of '1', shows var__main_fkstan1 and
                // var__main_fkdata1 under "Data pop:"; any other status shows the second pair. An
                // empty status throws here and ends in ShowError.
                if ((var__main_fkstatus[ (int)(0) ]) < 49)
                {
                    __main_lstan.Text = var__main_fkstan1;
                    // Calling __main_dateinc with "0" days only reformats the stored date.
                    __main_ldata.Text = this.__main_dateinc(var__main_fkdata1, "0");
                    __main_lb7.Text = "Data pop:";
                }
                else
                {
                    __main_lstan.Text = var__main_fkstan2;
                    __main_ldata.Text = this.__main_dateinc(var__main_fkdata2, "0");
                    __main_lb7.Text = "Data bież:";
                }//ENDIF
                __main_lnr.Text = var__main_fknrfabr;
                ((CEnhancedLabel)__main_lgrupa).Text = this.__main_lefts(var__main_fkgrupa, "3") + " "+var__main_fkstatus+" "+ this.__main_lefts(var__main_fkind, "1") + " " + var__main_fkpodl;
                __main_lrec.Text = this.__main_fix(var__main_fkpos, "0", "3") + "/" + this.__main_fix(var__main_fkcount, "0", "3");
                // Index 3 is the last of the four characters read into var__main_fkgrupa; a
                // shorter value throws here.
                if (var__main_fkgrupa[ (int)(3) ].ToString(cul) == "W")
                {
                    __main_lb0.Text = "Nrf.:";
                }
                else
                {
                    __main_lb0.Text = "Rycz:";
                }//ENDIF
                __main_lszuk.Text = "S: " + var__main_fkszukaj;
                ((Control)__main_bodcz).Focus();
                ((Control)__main_frminkas).Refresh();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_ustawekran");
                return "";
            }
        }
        /// <summary>
        /// Logs the button press and shows the printer form; nothing else happens here.
        /// </summary>
        string __main_bdruk_click()//Drukarka
        {
            try
            {
                __main_zapiszlog("BDruk IN");
                __main_frmdrukarka.show();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_bdruk_click");
                return "";
            }
        }
        /// <summary>
        /// Returns the days from var__main_d1 to var__main_d2 as a string, possibly fractional or
        /// negative. __main_str2d yields tick counts, and 8.64e+11 is the number of ticks per day
        /// (10,000,000 per second times 86,400).
        /// </summary>
        string __main_datediff(string var__main_d2, string var__main_d1)
        {
            try
            {
                return (((double.Parse(this.__main_str2d(var__main_d2), cul) - double.Parse(this.__main_str2d(var__main_d1), cul))/8.64e+11)).ToString(cul);
            }
            catch (Exception e)
            {
                ShowError(e, "_main_datediff");
                return "";
            }
        }
        /// <summary>
        /// Adds var__main_dni days to a date and formats the result with the pattern in
        /// var__main_pdata; "1" adds 864,000,000,000 ticks.
        /// </summary>
        string __main_dateinc(string var__main_d1, string var__main_dni)
        {
            string var__main_data1 = "";//[0/8,str]
            try
            {
                var__main_data1 = ((double.Parse(this.__main_str2d(var__main_d1), cul) + (var__main_dni == "" ? 0 : double.Parse(var__main_dni, cul)) * 8.64e+11)).ToString(cul);
                // Lower-casing and then turning every "m" into "M" makes the pattern mean months,
                // so "DD-MM-YYYY" becomes "dd-MM-yyyy", and minutes can't be expressed. The shared
                // dateFormat field is overwritten on each call.
                dateFormat = var__main_pdata.ToLower(cul).Replace("m","M");
                return new System.DateTime((long)(var__main_data1 == "" ? 0 : double.Parse(var__main_data1, cul))).ToString(dateFormat, cul);
            }
            catch (Exception e)
            {
                ShowError(e, "_main_dateinc");
                return "";
            }
        }
        /// <summary>
        /// Works like __main_dateinc but formats with var__main_pdata1.
        /// </summary>
        string __main_dateinc2(string var__main_d1, string var__main_dni)
        {
            string var__main_data1 = "";//[0/8,str]
            try
            {
                var__main_data1 = ((double.Parse(this.__main_str2d(var__main_d1), cul) + (var__main_dni == "" ? 0 : double.Parse(var__main_dni, cul)) * 8.64e+11)).ToString(cul);
                dateFormat = var__main_pdata1.ToLower(cul).Replace("m","M");
                return new System.DateTime((long)(var__main_data1 == "" ? 0 : double.Parse(var__main_data1, cul))).ToString(dateFormat, cul);
            }
            catch (Exception e)
            {
                ShowError(e, "_main_dateinc2");
                return "";
            }
        }
        /// <summary>
        /// Shows a message box and then calls __main_ustawfocus, so every message raised through
        /// here also resets focus.
        /// </summary>
        string __main_info(string var__main_sxx)
        {
            try
            {
                ((DialogResult)MessageBox.Show(var__main_sxx, ("      Info"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)).ToString(cul);
                this.__main_ustawfocus();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_info");
                return "";
            }
        }
        /// <summary>
        /// Reads print.txt, adds the var__main_reset prefix and trailing line breaks, converts the
        /// text to bytes and calls __main_wydruk2.
        /// </summary>
        string __main_wydruk()//Wydruk
        {
            try
            {
                this.__main_infox("Konwersja pliku ...");
                if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir,  "print.txt")))
                {
                    ((DialogResult)MessageBox.Show(("Brak pliku PRINT.TXT"), (""), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
                    return "";
                }//EXIT
                htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,  "print.txt"),System.Text.Encoding.UTF8)); //OPEN
                var__main_s = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadToEnd();
                if (htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); GC.Collect(); }
                // Three line breaks are appended, plus three more when index 7 is selected in
                // __main_cbdruk.
                var__main_s = var__main_reset + var__main_s + "\r\n" + "\r\n" + "\r\n";
                if (((ListControl)__main_cbdruk).SelectedIndex.ToString(cul) == "7")
                {
                    var__main_s = var__main_s + "\r\n" + "\r\n" + "\r\n";
                }//ENDIF
                // The converted bytes are left in the shared var__main_mybuffer field rather than
                // returned, so this call must come before __main_wydruk2.
                this.__main_konwersjazutf(var__main_s);
                this.__main_infox("");
                this.__main_wydruk2();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_wydruk");
                return "";
            }
        }
        /// <summary>
        /// Converts the text into bytes in var__main_mybuffer. When __main_cbplznaki has index 0,
        /// each byte above 128 found in var__main_a3 is replaced by the byte at the same position
        /// in var__main_a2.
        /// </summary>
        string __main_konwersjazutf(string var__main_sxx)
        {
            string var__main_a = "";//[0/8,str]
            string var__main_b = "";//[0/8,str]
            string var__main_c = "";//[0/8,str]
            string result;
            try
            {
                var__main_a = ((ListControl)__main_cbplznaki).SelectedIndex.ToString(cul);
                this.var__main_mybuffer=new byte[1];
                var__main_mybuffer = __main_bitwise.StringToBytes(var__main_sxx, 0, var__main_sxx.Length);
                // var__main_a holds the selected index and then, being "0", doubles as the byte
                // counter starting at 0; any other selection leaves the bytes unchanged.
                if (LCompareEqual(var__main_a, "0"))
                {
                    var__main_b = var__main_mybuffer.GetLength(0).ToString(cul);
                    for (; ((var__main_a == "" ? 0 : double.Parse(var__main_a, cul))) < ((var__main_b == "" ? 0 : double.Parse(var__main_b, cul))); var__main_a = ((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)) + 1).ToString(cul))
                    {
                        // Bytes of 128 and below are kept; for higher bytes, only the 18 table
                        // entries are searched.
                        if (var__main_mybuffer[ (int)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)))) ] > 128)
                        {
                            var__main_c = "0";
                            for (;((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))) < 18;)
                            {
                                if (CompareEqual(var__main_mybuffer[ (int)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)))) ].ToString(cul), var__main_a3[ (int)(((var__main_c == "" ? 0 : double.Parse(var__main_c, cul)))) ].ToString(cul)))
                                {
                                    var__main_mybuffer[ (int)(((var__main_a == "" ? 0 : double.Parse(var__main_a, cul)))) ] = (byte)var__main_a2[ (int)(((var__main_c == "" ? 0 : double.Parse(var__main_c, cul)))) ];
                                    // Setting the counter to 18 ends the search at the first
                                    // match, so each byte is replaced at most once.
                                    var__main_c = "18";
                                }
                                else
                                {
                                    var__main_c = ((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))+1).ToString(cul);
                                }//ENDIF
                            }
                        }//ENDIF
                    }
                }//ENDIF
                return result = "";
            }
            catch (Exception e)
            {
                ShowError(e, "_main_konwersjazutf");
                return "";
            }
        }
    }
}
