/*
 * Holds the program's shared state and its entry point. Main builds a b4p, and the constructor
 * does the rest. It creates the helper objects, works out the program directory and a platform
 * flag, and stores them in named thread data slots. It then calls initialize, _globals and
 * __main_app_start in that order, and starts the message loop on whatever form shownForm refers
 * to. Controls and open streams live in two name-keyed tables, htControls and htStreams. ShowError
 * walks those tables to pause and resume timers, and CloseProgram walks them to close forms and
 * streams and dispose objects. The CompareEqual methods treat an empty string and "0" as equal, in
 * one or both directions.
 */
#pragma warning disable 414, 3021, 219
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.IO;

namespace Telnorel {  
    public partial class b4p {  
        /// <summary>
        /// Assigned from shownForm at the moment Application.Run starts. ShowError closes it to end
        /// the message loop when the user declines to continue. CloseProgram's form-closing step
        /// skips it.
        /// </summary>
        public Telnorel.EnhancedControls.CEnhancedForm mainForm;
        /// <summary>
        /// The constructor enters Application.Run only if this is non-null once __main_app_start
        /// returns. CloseProgram sets it back to null.
        /// </summary>
        public Telnorel.EnhancedControls.CEnhancedForm shownForm;
        /// <summary>
        /// Built first in the constructor with this instance passed in. AddRuntimeEvent sends it
        /// every control that does not implement IEnhancedControl, and CloseProgram clears its
        /// htShemotAzamim table.
        /// </summary>
        public  Telnorel.EnhancedControls.CEnhancedObject CEnhancedObject; 
		/// <summary>
		/// transColor and foreBrush both start as violet.
		/// </summary>
		public Color transColor = Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Maps control names to control objects. AddRuntimeEvent looks entries up by name,
		/// ShowError scans them for running timers, and CloseProgram closes, disables and disposes
		/// them before clearing the table.
		/// </summary>
		public CHtControls htControls = new CHtControls();
		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		public string sender = "";
		/// <summary>
		/// CloseProgram casts every value to IStream to close it. Any value stored here that does
		/// not implement that interface makes the cast throw partway through shutdown.
		/// </summary>
		public Hashtable htStreams = new Hashtable();
		Random rnd = new Random();
		/// <summary>
		/// Set to true when the user answers No in ShowError and at the start of CloseProgram. Once
		/// it is true, ShowError returns true at once and shows no further dialogs.
		/// </summary>
		public bool quitFlag;
		 Other Other; 
    	object[] localVars;
		
        /// <summary>
        /// The constructor sets these to "MM/dd/yyyy" and "HH:mm".
        /// </summary>
        public string dateFormat, timeFormat;
        /// <summary>
        /// Holds the directory of the running assembly, with any file-URI prefix stripped in the
        /// constructor.
        /// </summary>
        public string b4pdir;
		/// <summary>
		/// Static, so every instance shares it. It holds the text "true" or "false", and the
		/// constructor turns it into a bool with Convert.ToBoolean before putting it in a thread
		/// slot.
		/// </summary>
		public static string cPPC;
		/// <summary>
		/// Created as part of field initialisation, so it already exists before the constructor
		/// body runs.
		/// </summary>
		Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
		/// <summary>
		/// Records the thread that ran the constructor, which is also the thread that later runs
		/// the message loop.
		/// </summary>
		public System.Threading.Thread tdRunning;
		public Exception lastError;
		
		
		
		
		// Main
		string[] var__main_args;
		/// <summary>
		/// Every per-name string value starts as an empty string, not null. CompareEqual and its
		/// variants therefore treat an untouched value as equal to "0".
		/// </summary>
		string var__main_f1 = ("");
		string var__main_ffk = ("");
		string var__main_fcen = ("");
		string var__main_fadr = ("");
		string var__main_ostxt = ("");
		string var__main_osgw = ("");
		string var__main_osgs = ("");
		string var__main_oscw = ("");
		string var__main_ostxt8 = ("");
		string var__main_osgw8 = ("");
		string var__main_osgs8 = ("");
		string var__main_oscw8 = ("");
		string var__main_odckor = ("");
		string var__main_nkwiu8 = ("");
		string var__main_fv_p = ("");
		string var__main_fv_s = ("");
		string var__main_pkod = ("");
		string var__main_pilr = ("");
		string var__main_ppotw = ("");
		string var__main_pdruk = ("");
		string var__main_pterm = ("");
		string var__main_pods = ("");
		string var__main_ryczmc = ("");
		string var__main_opst = ("");
		string var__main_grvopst = ("");
		string var__main_swww8 = ("");
		string var__main_swws8 = ("");
		string var__main_swwx8 = ("");
		string var__main_zaklad = ("");
		string var__main_pkopia = ("");
		string var__main_korekta = ("");
		string var__main_kwiu = ("");
		string var__main_swww = ("");
		string var__main_swws = ("");
		string var__main_swwx = ("");
		string var__main_opstd = ("");
		string var__main_p255 = ("");
		string var__main_inkasen = ("");
		string var__main_datas = ("");
		string var__main_dlnr = ("");
		string var__main_czytp = ("");
		string var__main_dfirma = ("");
		string var__main_sumods = ("");
		string var__main_czypobrac = ("");
		string var__main_prnw1 = ("");
		string var__main_prnw0 = ("");
		string var__main_prnsp = ("");
		string var__main_reset = ("");
		string var__main_wysuw = ("");
		string var__main_kat = ("");
		string var__main_katd = ("");
		string var__main_tylkoq = ("");
		string var__main_drobny = ("");
		string var__main_znetto = ("");
		string var__main_kodnip = ("");
		string var__main_md = ("");
		string var__main_opoz = ("");
		string var__main_pdata1 = ("");
		string var__main_pdata = ("");
		string var__main_sx = ("");
		string var__main_zmgr = ("");
		string var__main_xxdni = ("");
		string var__main_wystfv = ("");
		string var__main_zaokr = ("");
		string var__main_vatk = ("");
		string var__main_typopst = ("");
		string var__main_cwsc = ("");
		string var__main_iban = ("");
		string var__main_nrewfv = ("");
		string var__main_nr2k = ("");
		string var__main_s = ("");
		string var__main_s1 = ("");
		string var__main_r = ("");
		string var__main_r1 = ("");
		string var__main_dl = ("");
		string var__main_od = ("");
		string var__main_raportodb = ("");
		string var__main_blil = ("");
		string var__main_blmc = ("");
		string var__main_blkw = ("");
		string var__main_smieci = ("");
		string var__main_sciek = ("");
		string var__main_cr = ("");
		string var__main_lf = ("");
		string var__main_m0 = ("");
		string var__main_m6 = ("");
		string var__main_m7 = ("");
		string var__main_m8 = ("");
		string var__main_m9 = ("");
		string var__main_c2rach = ("");
		string var__main_crach = ("");
		string var__main_kw1 = ("");
		string var__main_czydl = ("");
		string var__main_pobrdl = ("");
		string var__main_l = ("");
		string var__main_ll = ("");
		string var__main_kwotafv = ("");
		string var__main_blank = ("");
		string var__main_param = ("");
		string var__main_odcn = ("");
		string var__main_rr = ("");
		string var__main_ktr = ("");
		string var__main_haslo = ("");
		string var__main_plznak = ("");
		string var__main_czyrach = ("");
		string var__main_pnrks = ("");
		string var__main_esc = ("");
		string var__main_fkpos = ("");
		string var__main_fkrec = ("");
		string var__main_fklinia = ("");
		string var__main_fkcount = ("");
		string var__main_fknrew = ("");
		string var__main_fknrfabr = ("");
		string var__main_fknazwa = ("");
		string var__main_fkadres = ("");
		string var__main_fkgodzina = ("");
		string var__main_fkminuta = ("");
		string var__main_fkdata1 = ("");
		string var__main_fkdata2 = ("");
		string var__main_fkgrupa = ("");
		string var__main_fkwiw = ("");
		string var__main_fkwks = ("");
		string var__main_fkadr = ("");
		string var__main_fkwis = ("");
		string var__main_fkopst = ("");
		string var__main_fkstatus = ("");
		string var__main_fkind = ("");
		string var__main_fkstan1 = ("");
		string var__main_fkstan2 = ("");
		string var__main_fkzuzycie = ("");
		string var__main_fkkwota = ("");
		string var__main_fkkorekta = ("");
		string var__main_fkinkas = ("");
		string var__main_fkdlug = ("");
		string var__main_fkods = ("");
		string var__main_fksrednia = ("");
		string var__main_fkpodl = ("");
		string var__main_fknip = ("");
		string var__main_fkszukaj = ("");
		string var__main_liniaprn = ("");
		string var__main_czylg = ("");
		string var__main_fklg = ("");
		string var__main_mraptxt = ("");
		string var__main_nrform = ("");
		string var__main_idpocketpc = ("");
		string var__main_sn = ("");
		string var__main_skala = ("");
		string var__main_operator = ("");
		string var__main_blncleared = ("");
		string var__main_firstnumber = ("");
		string var__main_aut = ("");
		string var__main_inkasin = ("");
		string var__main_datakomp = ("");
		string var__main_r2 = ("");
		string var__main_klawisz = ("");
		string var__main_ostznak = ("");
		string var__main_operacja = ("");
		string var__main_liczba = ("");
		
		
		
		
		/// <summary>
		/// None of these form, control and library references gets a value in its declaration, so
		/// each stays null until something assigns it. Using one before that throws a
		/// NullReferenceException.
		/// </summary>
		Telnorel.EnhancedControls.CEnhancedForm __main_frmraport;
		Telnorel.EnhancedControls.CEnhancedLabel __main_tbdata1;
		Telnorel.EnhancedControls.CEnhancedRadioBtn __main_rb3;
		Telnorel.EnhancedControls.CEnhancedRadioBtn __main_rb2;
		Telnorel.EnhancedControls.CEnhancedRadioBtn __main_rb1;
		Telnorel.EnhancedControls.CEnhancedButton __main_braportok;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbnazwaiadres;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label31;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey69;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey68;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey67;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey66;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey65;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey64;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey63;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey62;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey61;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey60;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey70;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey71;
		Telnorel.EnhancedControls.CEnhancedForm __main_frmnot;
		Telnorel.EnhancedControls.CEnhancedTable __main_textbox16;
		Telnorel.EnhancedControls.CEnhancedButton __main_button92;
		Telnorel.EnhancedControls.CEnhancedButton __main_button91;
		Telnorel.EnhancedControls.CEnhancedButton __main_buttond;
		Telnorel.EnhancedControls.CEnhancedForm __main_calc;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc13;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc15;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc16;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc11;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc7;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc12;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc14;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc8;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc9;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc10;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc4;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc3;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc2;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc1;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc5;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc6;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcalc0;
		Telnorel.EnhancedControls.CEnhancedTextBox __main_wynik;
		Telnorel.EnhancedControls.CEnhancedForm __main_frmodcz;
		Telnorel.EnhancedControls.CEnhancedButton __main_bm;
		Telnorel.EnhancedControls.CEnhancedButton __main_bk;
		Telnorel.EnhancedControls.CEnhancedButton __main_bp;
		Telnorel.EnhancedControls.CEnhancedButton __main_bd;
		Telnorel.EnhancedControls.CEnhancedButton __main_b9;
		Telnorel.EnhancedControls.CEnhancedButton __main_b3;
		Telnorel.EnhancedControls.CEnhancedButton __main_b8;
		Telnorel.EnhancedControls.CEnhancedButton __main_b5;
		Telnorel.EnhancedControls.CEnhancedButton __main_b4;
		Telnorel.EnhancedControls.CEnhancedButton __main_b2;
		Telnorel.EnhancedControls.CEnhancedButton __main_b6;
		Telnorel.EnhancedControls.CEnhancedButton __main_b7;
		Telnorel.EnhancedControls.CEnhancedButton __main_b1;
		Telnorel.EnhancedControls.CEnhancedButton __main_b0;
		Telnorel.EnhancedControls.CEnhancedButton __main_odczok;
		Telnorel.EnhancedControls.CEnhancedButton __main_odczesc;
		Telnorel.EnhancedControls.CEnhancedLabel __main_labedytuj2;
		Telnorel.EnhancedControls.CEnhancedTextBox __main_tbedytuj;
		Telnorel.EnhancedControls.CEnhancedLabel __main_labedytuj;
		Telnorel.EnhancedControls.CEnhancedForm __main_frmks;
		Telnorel.EnhancedControls.CEnhancedButton __main_tbks1;
		System.Collections.ArrayList __main_alfiles;
		Telnorel.EnhancedControls.CEnhancedButton __main_ks1;
		Telnorel.EnhancedControls.CEnhancedButton __main_ks2;
		Telnorel.EnhancedControls.CEnhancedButton __main_ks3;
		Telnorel.EnhancedControls.CEnhancedButton __main_ks4;
		Telnorel.EnhancedControls.CEnhancedButton __main_ks5;
		Telnorel.EnhancedControls.CEnhancedButton __main_ks6;
		Telnorel.EnhancedControls.CEnhancedLabel __main_ksopis;
		Telnorel.EnhancedControls.CEnhancedLabel __main_kswybor;
		Telnorel.EnhancedControls.CEnhancedForm __main_frmdrukarka;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label2;
		Telnorel.EnhancedControls.CEnhancedNumUpDown __main_num2;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbbt;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbauto;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label51;
		Telnorel.EnhancedControls.CEnhancedCombo __main_cbdruk;
		Telnorel.EnhancedControls.CEnhancedCombo __main_cbplznaki;
		Telnorel.EnhancedControls.CEnhancedCombo __main_cbport;
		Telnorel.EnhancedControls.CEnhancedCombo __main_cbbaud;
		Telnorel.EnhancedControls.CEnhancedNumUpDown __main_num1;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbbold;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbdrobny;
		Telnorel.EnhancedControls.CEnhancedButton __main_btestdruk;
		Telnorel.EnhancedControls.CEnhancedButton __main_bzapiszdruk;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label26;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label24;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label23;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label22;
		Telnorel.EnhancedControls.CEnhancedForm __main_frminfo;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_fdaty;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lid;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label58;
		Telnorel.EnhancedControls.CEnhancedRadioBtn __main_radiobtns2;
		Telnorel.EnhancedControls.CEnhancedRadioBtn __main_radiobtns1;
		Telnorel.EnhancedControls.CEnhancedRadioBtn __main_radiobtns0;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbscreen;
		Telnorel.EnhancedControls.CEnhancedCheckBox __main_cbvk;
		Telnorel.EnhancedControls.CEnhancedLabel __main_linfo;
		Telnorel.EnhancedControls.CEnhancedForm __main_frminkas;
		Telnorel.EnhancedControls.CEnhancedButton __main_bodcz;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey46;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey45;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey44;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey43;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey42;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey41;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey40;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey39;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey38;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey37;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey36;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey35;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey34;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey33;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey32;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey31;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey30;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey29;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey28;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey27;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey26;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey25;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey24;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey23;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey22;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey21;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey20;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey19;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey18;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey17;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey16;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey15;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey14;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey13;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey12;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey11;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey10;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey9;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey8;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey7;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey6;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey5;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey4;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey3;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey2;
		Telnorel.EnhancedControls.CEnhancedButton __main_bkey1;
		Telnorel.EnhancedControls.CEnhancedImage __main_im8;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lgrupa;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lszuk;
		Telnorel.EnhancedControls.CEnhancedButton __main_br;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lstan;
		Telnorel.EnhancedControls.CEnhancedLabel __main_ldlug;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lods;
		Telnorel.EnhancedControls.CEnhancedLabel __main_ldata;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lb7;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lb6;
		Telnorel.EnhancedControls.CEnhancedLabel __main_ladres;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lnazwa;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lnr;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lb0;
		Telnorel.EnhancedControls.CEnhancedImage __main_im7;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lb3;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lrec;
		Telnorel.EnhancedControls.CEnhancedCombo __main_cbklient;
		Telnorel.EnhancedControls.CEnhancedImage __main_im6;
		Telnorel.EnhancedControls.CEnhancedImage __main_im5;
		Telnorel.EnhancedControls.CEnhancedImage __main_im4;
		Telnorel.EnhancedControls.CEnhancedImage __main_im3;
		Telnorel.EnhancedControls.CEnhancedImage __main_im2;
		Telnorel.EnhancedControls.CEnhancedImage __main_im1;
		Telnorel.EnhancedControls.CEnhancedForm __main_form1;
		Telnorel.EnhancedControls.CEnhancedTextBox __main_thaslo;
		Telnorel.EnhancedControls.CEnhancedLabel __main_lhaslo;
		Telnorel.EnhancedControls.CEnhancedButton __main_bff;
		Telnorel.EnhancedControls.CEnhancedButton __main_bcc;
		Telnorel.EnhancedControls.CEnhancedLabel __main_ltime;
		Telnorel.EnhancedControls.CEnhancedTimer __main_timer1;
		Telnorel.EnhancedControls.CEnhancedImage __main_imp;
		Telnorel.EnhancedControls.CEnhancedImage __main_im0;
		Telnorel.EnhancedControls.CEnhancedImage __main_im9;
		Telnorel.EnhancedControls.CEnhancedButton __main_bink;
		Telnorel.EnhancedControls.CEnhancedButton __main_bks;
		Telnorel.EnhancedControls.CEnhancedButton __main_braport;
		Telnorel.EnhancedControls.CEnhancedButton __main_bdruk;
		Telnorel.EnhancedControls.CEnhancedLabel __main_label1;
		/// <summary>
		/// References to helper library objects. Like the control fields above, each starts null.
		/// </summary>
		System.Hardware __main_hardware1;
		BinaryFile.BinaryFile __main_mybinaryfile;
		System.HardKeys __main_hk;
		FormLib.FormLib __main_formlib;
		Bitwise.Bitwise __main_bitwise;
		BinaryFile.BinaryFile __main_mbf;
		Serial.Serial __main_myserial;
		Registry.Registry __main_reg1;
		/// <summary>
		/// None of these arrays is allocated here. Each is null until it is created with a size.
		/// </summary>
		byte[] var__main_mybuffer;
		byte[] var__main_mybuffer2;
		string[] var__main_mycontrols;
		string[] var__main_cards;
		string[] var__main_x100;
		string[] var__main_x10;
		string[] var__main_x1x;
		string[] var__main_data;
		int[] var__main_a1;
		int[] var__main_a2;
		int[] var__main_a3;
		int[] var__main_odb;
		int[] var__main_odc;
		int[] var__main_rach;
		int[] var__main_wpl;
		double[] var__main_kwota;
		double[] var__main_kwods;
		double[] var__main_kwotan;
		double[] var__main_ceny1;
		double[] var__main_ceny2;
		double[] var__main_ceny3;
		double[] var__main_ceny4;
		double[] var__main_ceny5;
		double[] var__main_ceny6;
		double[] var__main_ceny7;
		double[] var__main_ceny8;
		double[] var__main_ceny9;
		double[] var__main_ceny10;
		double[] var__main_ceny11;
		double[] var__main_ceny12;
		double[] var__main_ceny13;
		double[] var__main_ceny14;
		double[] var__main_wsp;
		int[] var__main_drbaud;
		int[] var__main_tck26;
		/// <summary>
		/// These numeric accumulators start at zero, so adding to them works before any other
		/// assignment.
		/// </summary>
		double var__main_vat7 = 0;
		double var__main_vat22 = 0;
		double var__main_net7 = 0;
		double var__main_net0 = 0;
		double var__main_net22 = 0;
		double var__main_nx = 0;
		double var__main_vx = 0;
		double var__main_netzw = 0;
		double var__main_netzwx = 0;
		double var__main_netnp = 0;
		double var__main_netnpx = 0;
		double var__main_vat7x = 0;
		double var__main_vat22x = 0;
		double var__main_net7x = 0;
		double var__main_net0x = 0;
		double var__main_net22x = 0;
		double var__main_vat8 = 0;
		double var__main_vat8x = 0;
		double var__main_net8 = 0;
		double var__main_net8x = 0;
		double var__main_vat23 = 0;
		double var__main_vat23x = 0;
		double var__main_net23 = 0;
		double var__main_net23x = 0;
		/// <summary>
		/// Starts at zero.
		/// </summary>
		int err_main_oport = 0;
				
		
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the thread that shows forms and runs
		/// the message loop.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// All the work, including the message loop, happens inside the constructor. Main
			// returns only when the loop ends, when no form was shown, or after the constructor's
			// catch block has shown its error.
			new b4p (args);
		}
		
		/// <summary>
		/// Sets up shared state, runs the startup routines in a fixed order and then blocks in
		/// Application.Run. The whole body sits in one try, so a failure at any step, including
		/// inside the message loop, ends in the same error dialog.
		/// </summary>
		public b4p(string[] args) 
		{
		try{
			// Created before anything else, because both helpers receive this instance and
			// AddRuntimeEvent depends on CEnhancedObject.
			this.CEnhancedObject = new Telnorel.EnhancedControls.CEnhancedObject(this);
			this.Other = new Other(this);
			dateFormat = "MM/dd/yyyy";
			timeFormat = "HH:mm";
            
			// Captured before any other thread can be involved, so it identifies the thread that
			// owns the forms.
			tdRunning = Thread.CurrentThread;
			
            // save the parent directory for later use
        	b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
        	// Defaults to "true". It becomes "false" only when the path starts with a file-URI
        	// prefix and the OS is not Windows CE.
        	cPPC = "true";
        	// With "file:/" only five characters are removed and the slash stays, so
        	// "file:/Storage/app" becomes "/Storage/app". With the backslash form all six prefix
        	// characters go.
        	if (b4pdir.StartsWith("file:\\") || b4pdir.StartsWith("file:/")){
        		b4pdir = b4pdir.Remove(0, b4pdir.StartsWith("file:/") ? 5 : 6);
        		// A path without either prefix leaves cPPC as "true", even on a desktop OS.
        		if(System.Environment.OSVersion.Platform != PlatformID.WinCE){
    				cPPC = "false";
        		}
        	}
			// Named data slots are per thread, so these four values can be read only on the thread
			// that ran this constructor. Code running on any other thread gets null from the same
			// slots.
			Thread.SetData(Thread.GetNamedDataSlot("cPPC"), Convert.ToBoolean(cPPC));
        	Thread.SetData(Thread.GetNamedDataSlot("optimized"), true);
        	Thread.SetData(Thread.GetNamedDataSlot("b4p"), this);
        	// The version is stored as a double, not a string.
        	Thread.SetData(Thread.GetNamedDataSlot("version"), 6.90); 
        	var__main_args = args;
			autoScale = true;
			// initialize runs before _globals, and _globals runs before __main_app_start. That way
			// the start routine can see the globals and controls set up by the two earlier steps.
			initialize();
			
		_globals();
			
            
		__main_app_start();
        // If the start routine left shownForm null, no message loop runs. The constructor then
        // returns and the process ends when Main returns.
        if (shownForm != null)
        	Application.Run(mainForm = shownForm);
		} catch(Exception x){
		// The title and the "Error loading program." prefix are fixed; only the exception text
		// changes. After the dialog closes the constructor returns normally.
		MessageBox.Show ("Error loading program.\n" + x.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
		}


		/** Creates event calling at runtime.
		  * eventName is the event's name.
		  * subName is the name of the sub the event calls.
		  */
		private void AddRuntimeEvent(string name, string eventName, string subName){
			// A name that is missing from htControls gives null, which fails the is test. Missing
			// names therefore go to CEnhancedObject's overload together with the name, the same as
			// controls that do not implement IEnhancedControl.
			if(htControls[name] is IEnhancedControl)
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
			else this.CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);

		}

		/// <summary>
		/// Symmetric: an empty string on either side equals "0" on the other. Other values are
		/// compared as plain strings, so "0" against "0.0" is false and "" against "" is true.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide){
			
			if((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) return true;
            return lSide == rSide;
				
		}

		/// <summary>
		/// One-directional. ("", "0") gives true but ("0", "") falls through to string equality and
		/// gives false.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide){
            if (lSide == "" && rSide == "0")
                return true;
            return lSide == rSide;	
		}


		/// <summary>
		/// The mirror of LCompareEqual. ("0", "") gives true and ("", "0") gives false.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide){
            if (lSide == "0" && rSide == "")
                return true;
            return lSide == rSide;	
		}
		
		/// <summary>
		/// The return value tells the caller whether to stop: true means stop, false means carry
		/// on. The cursor is reset first so a wait cursor is not left showing while the dialog is
		/// up. Once quitFlag is set, later errors get no dialog and simply report true.
		/// </summary>
		public bool ShowError(Exception ex, string subName){
			Cursor.Current = Cursors.Default;
			if(quitFlag == true) return true;
			// Only timers that were running are recorded. On Continue, exactly those are
			// restarted, and timers that were already off stay off.
			ArrayList tdList = new ArrayList();
			foreach(DictionaryEntry de in htControls){
                // The as-cast gives null for every entry that is not a Windows Forms timer, which
                // filters out all other controls.
                System.Windows.Forms.Timer timer = de.Value as System.Windows.Forms.Timer;
                if (timer != null && timer.Enabled)
                {
					timer.Enabled = false;
					tdList.Add(timer);
				}
			}
			
            
			// Yes is the default button. The message contains the sub name and the exception text.
			if(MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1) == DialogResult.No){
				// Setting quitFlag before closing the main form stops any error raised during the
				// close from opening another dialog.
				this.quitFlag = true;
                // Closing mainForm ends Application.Run in the constructor. If no main form
                // exists, the program only remembers that it should quit.
                if (mainForm != null)
					mainForm.Close();
				return true;
			} else{ // continue
				// Runs only on Continue, and restarts the timers in the order they were collected.
				foreach(System.Windows.Forms.Timer td in tdList){
					td.Enabled = true;
				}				

				return false;
			}
		}

		/// <summary>
		/// Marks the program as quitting and drops shownForm. It then clears CEnhancedObject's name
		/// table, closes every stream, and walks every control to close secondary forms, stop
		/// timers and dispose objects. Finally it empties the tables.
		/// </summary>
		public void CloseProgram(){
			this.quitFlag = true;
            shownForm = null;
			if(this.CEnhancedObject.htShemotAzamim != null)
				this.CEnhancedObject.htShemotAzamim.Clear();
			// The table is cleared after the loop instead of inside it, because changing a
			// Hashtable while enumerating it throws.
			foreach(DictionaryEntry de in this.htStreams){
				((IStream)de.Value).Close();
			}
			this.htStreams.Clear();
            foreach (DictionaryEntry de in this.htControls)
            {
                // Each secondary form is closed. mainForm is not closed here, but it still falls
                // through to the dispose step below like any other IDisposable entry.
                if (de.Value is Telnorel.EnhancedControls.CEnhancedForm && de.Value != (object)mainForm)
                {
                    Telnorel.EnhancedControls.CEnhancedForm ceff = (Telnorel.EnhancedControls.CEnhancedForm)de.Value;
                    ceff.Close();
                }
                else if (de.Value is System.Windows.Forms.Timer)
                {
                    System.Windows.Forms.Timer ceff = (System.Windows.Forms.Timer)de.Value;
                    ceff.Enabled = false;
                }
                // Errors thrown by Dispose are ignored, so one failing entry does not stop the
                // remaining entries from being disposed.
                try
                {
                    if (de.Value != null && de.Value is IDisposable)
                        ((System.IDisposable)de.Value).Dispose();
                }
                catch { }
            }
            
			// Cleared only after the loop has finished, for the same enumeration reason as the
			// stream table.
			this.htControls.Clear();
            // Forces a collection once the tables no longer hold references to the disposed
            // controls.
            GC.Collect();
            Cursor.Current = Cursors.Default;
		}
		

    } 
}
#pragma warning restore 414, 3021, 219
