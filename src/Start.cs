/*
 * Starts the main INKAS form, sets up its shared state and provides small helpers that the rest of
 * the program calls. _globals fills every var__main_* field with its default, builds the lookup
 * tables and sets the first state of several form controls. __main_app_start checks that three
 * data files exist, then creates helper objects and records each one in htControls. It then loads
 * button images from mybmp.dat, wires numbered controls to shared handlers, applies settings and
 * layout, starts the clock timer and writes a log line. __main_testpliku reports back through the
 * shared var__main_m0 flag, and the timer tick and log writer depend on dateFormat, which
 * __main_app_start sets.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Telnorel {
public partial class b4p {
/// <summary>
/// Gives every shared var__main_* field its start value. Each value goes into a local arg__
/// variable first and is then copied to the field. It also sets the selection and check state of
/// several form controls, so those controls must already exist when this runs. It always returns
/// "".
/// </summary>
string _globals(){
// mybuffer starts empty and mybuffer2 starts as a 2048-byte buffer; nothing here writes into
// either of them.
byte[] arg__main_mybuffer=new byte[]{};
var__main_mybuffer=arg__main_mybuffer;
byte[] arg__main_mybuffer2=new byte[2048];
var__main_mybuffer2=arg__main_mybuffer2;
string[] arg__main_mycontrols=new string[]{};
var__main_mycontrols=arg__main_mycontrols;
string[] arg__main_cards=new string[]{};
var__main_cards=arg__main_cards;
// Array sizes use inclusive bounds written as (upper-lower)+1. For example, (10-0)+1 gives 11
// slots, indexed 0 to 10. In the same way, (17-0)+1 gives 18 slots and (2-0)+1 gives 3.
string[] arg__main_x100=new string[(10-0)+1];
var__main_x100=arg__main_x100;
string[] arg__main_x10=new string[(10-0)+1];
var__main_x10=arg__main_x10;
string[] arg__main_x1x=new string[(10-0)+1];
var__main_x1x=arg__main_x1x;
string[] arg__main_data=new string[(9-0)+1];
var__main_data=arg__main_data;
// a1, a2 and a3 each get 18 integers, one for every index from 0 to 17; the values are set further
// down in this method.
int[] arg__main_a1=new int[(17-0)+1];
var__main_a1=arg__main_a1;
int[] arg__main_a2=new int[(17-0)+1];
var__main_a2=arg__main_a2;
int[] arg__main_a3=new int[(17-0)+1];
var__main_a3=arg__main_a3;
int[] arg__main_odb=new int[(2-0)+1];
var__main_odb=arg__main_odb;
int[] arg__main_odc=new int[(2-0)+1];
var__main_odc=arg__main_odc;
int[] arg__main_rach=new int[(2-0)+1];
var__main_rach=arg__main_rach;
int[] arg__main_wpl=new int[(2-0)+1];
var__main_wpl=arg__main_wpl;
double[] arg__main_kwota=new double[(2-0)+1];
var__main_kwota=arg__main_kwota;
double[] arg__main_kwods=new double[(2-0)+1];
var__main_kwods=arg__main_kwods;
double[] arg__main_kwotan=new double[(2-0)+1];
var__main_kwotan=arg__main_kwotan;
double[] arg__main_ceny1=new double[(9-0)+1];
var__main_ceny1=arg__main_ceny1;
double[] arg__main_ceny2=new double[(9-0)+1];
var__main_ceny2=arg__main_ceny2;
double[] arg__main_ceny3=new double[(9-0)+1];
var__main_ceny3=arg__main_ceny3;
double[] arg__main_ceny4=new double[(9-0)+1];
var__main_ceny4=arg__main_ceny4;
double[] arg__main_ceny5=new double[(9-0)+1];
var__main_ceny5=arg__main_ceny5;
double[] arg__main_ceny6=new double[(9-0)+1];
var__main_ceny6=arg__main_ceny6;
double[] arg__main_ceny7=new double[(9-0)+1];
var__main_ceny7=arg__main_ceny7;
double[] arg__main_ceny8=new double[(9-0)+1];
var__main_ceny8=arg__main_ceny8;
double[] arg__main_ceny9=new double[(9-0)+1];
var__main_ceny9=arg__main_ceny9;
double[] arg__main_ceny10=new double[(9-0)+1];
var__main_ceny10=arg__main_ceny10;
double[] arg__main_ceny11=new double[(9-0)+1];
var__main_ceny11=arg__main_ceny11;
double[] arg__main_ceny12=new double[(9-0)+1];
var__main_ceny12=arg__main_ceny12;
double[] arg__main_ceny13=new double[(9-0)+1];
var__main_ceny13=arg__main_ceny13;
double[] arg__main_ceny14=new double[(9-0)+1];
var__main_ceny14=arg__main_ceny14;
double[] arg__main_wsp=new double[(9-0)+1];
var__main_wsp=arg__main_wsp;
// drbaud holds six serial speeds in ascending order, from 4800 at index 0 up to 115200 at index 5.
int[] arg__main_drbaud=new int[(5-0)+1];
var__main_drbaud=arg__main_drbaud;
int[] arg__main_tck26=new int[(28-0)+1];
var__main_tck26=arg__main_tck26;
var__main_drbaud[0]=4800;
var__main_drbaud[1]=9600;
var__main_drbaud[2]=19200;
var__main_drbaud[3]=38400;
var__main_drbaud[4]=57600;
var__main_drbaud[5]=115200;
var__main_a1[0]=261;
var__main_a1[1]=263;
var__main_a1[2]=281;
var__main_a1[3]=322;
var__main_a1[4]=324;
var__main_a1[5]=243;
var__main_a1[6]=347;
var__main_a1[7]=378;
var__main_a1[8]=380;
var__main_a1[9]=260;
var__main_a1[10]=262;
var__main_a1[11]=280;
var__main_a1[12]=321;
var__main_a1[13]=323;
var__main_a1[14]=211;
var__main_a1[15]=346;
var__main_a1[16]=377;
var__main_a1[17]=379;
var__main_a2[0]=134;
var__main_a2[1]=141;
var__main_a2[2]=145;
var__main_a2[3]=146;
var__main_a2[4]=164;
var__main_a2[5]=162;
var__main_a2[6]=158;
var__main_a2[7]=166;
var__main_a2[8]=167;
var__main_a2[9]=143;
var__main_a2[10]=149;
var__main_a2[11]=144;
var__main_a2[12]=156;
var__main_a2[13]=165;
var__main_a2[14]=163;
var__main_a2[15]=152;
var__main_a2[16]=160;
var__main_a2[17]=161;
var__main_a3[0]=165;
var__main_a3[1]=134;
var__main_a3[2]=169;
var__main_a3[3]=136;
var__main_a3[4]=228;
var__main_a3[5]=162;
var__main_a3[6]=152;
var__main_a3[7]=171;
var__main_a3[8]=190;
var__main_a3[9]=164;
var__main_a3[10]=143;
var__main_a3[11]=168;
var__main_a3[12]=157;
var__main_a3[13]=227;
var__main_a3[14]=224;
var__main_a3[15]=151;
var__main_a3[16]=141;
var__main_a3[17]=189;
// Polish word tables looked up by digit, each word starting with a space so the words can be
// joined directly. x10[k] is k tens and x1x[k] is k units, but x100 is shifted by one: x100[k] is
// (k-1) hundreds, and x100[1] is empty for "no hundreds". So 345 gives x100[4]+x10[4]+x1x[5] = "
// trzysta czterdzieści pięć". Index 0 is never set in any of the three tables, so it stays null.
var__main_x100[1]="";
var__main_x10[1]=" dziesięć";
var__main_x100[2]=" sto";
var__main_x10[2]=" dwadzieścia";
var__main_x100[3]=" dwieście";
var__main_x10[3]=" trzydzieści";
var__main_x100[4]=" trzysta";
var__main_x10[4]=" czterdzieści";
var__main_x100[5]=" czterysta";
var__main_x10[5]=" pięćdziesiąt";
var__main_x100[6]=" pięćset";
var__main_x10[6]=" sześćdziesiąt";
var__main_x100[7]=" sześćset";
var__main_x10[7]=" siedemdziesiąt";
var__main_x100[8]=" siedemset";
var__main_x10[8]=" osiemdziesiąt";
var__main_x100[9]=" osiemset";
var__main_x10[9]=" dziewięćdziesiąt";
var__main_x100[10]=" dziewięćset";
var__main_x1x[1]=" jeden";
var__main_x1x[2]=" dwa";
var__main_x1x[3]=" trzy";
var__main_x1x[4]=" cztery";
var__main_x1x[5]=" pięć";
var__main_x1x[6]=" sześć";
var__main_x1x[7]=" siedem";
var__main_x1x[8]=" osiem";
var__main_x1x[9]=" dziewięć";
// Most settings and counters are kept as strings, even numeric ones. Code in this class parses
// them with cul when needed and treats "" as 0.
string arg__main_ostxt="";
var__main_ostxt=arg__main_ostxt;
string arg__main_osgw="";
var__main_osgw=arg__main_osgw;
string arg__main_osgs="";
var__main_osgs=arg__main_osgs;
string arg__main_oscw="";
var__main_oscw=arg__main_oscw;
string arg__main_ostxt8="";
var__main_ostxt8=arg__main_ostxt8;
string arg__main_osgw8="";
var__main_osgw8=arg__main_osgw8;
string arg__main_osgs8="";
var__main_osgs8=arg__main_osgs8;
string arg__main_oscw8="";
var__main_oscw8=arg__main_oscw8;
string arg__main_odckor="1";
var__main_odckor=arg__main_odckor;
string arg__main_nkwiu8="30";
var__main_nkwiu8=arg__main_nkwiu8;
string arg__main_fv_p="";
var__main_fv_p=arg__main_fv_p;
string arg__main_fv_s="";
var__main_fv_s=arg__main_fv_s;
string arg__main_pkod="0";
var__main_pkod=arg__main_pkod;
string arg__main_pilr="1";
var__main_pilr=arg__main_pilr;
string arg__main_ppotw="0";
var__main_ppotw=arg__main_ppotw;
string arg__main_pdruk="10";
var__main_pdruk=arg__main_pdruk;
string arg__main_pterm="14";
var__main_pterm=arg__main_pterm;
string arg__main_pods="0";
var__main_pods=arg__main_pods;
string arg__main_ryczmc="0";
var__main_ryczmc=arg__main_ryczmc;
string arg__main_opst="0";
var__main_opst=arg__main_opst;
string arg__main_grvopst="0";
var__main_grvopst=arg__main_grvopst;
string arg__main_swww8="";
var__main_swww8=arg__main_swww8;
string arg__main_swws8="";
var__main_swws8=arg__main_swws8;
string arg__main_swwx8="";
var__main_swwx8=arg__main_swwx8;
string arg__main_zaklad=" ";
var__main_zaklad=arg__main_zaklad;
string arg__main_pkopia="0";
var__main_pkopia=arg__main_pkopia;
string arg__main_korekta="0";
var__main_korekta=arg__main_korekta;
string arg__main_kwiu="";
var__main_kwiu=arg__main_kwiu;
string arg__main_swww="";
var__main_swww=arg__main_swww;
string arg__main_swws="";
var__main_swws=arg__main_swws;
string arg__main_swwx="";
var__main_swwx=arg__main_swwx;
string arg__main_opstd="0";
var__main_opstd=arg__main_opstd;
string arg__main_p255="0";
var__main_p255=arg__main_p255;
string arg__main_inkasen="";
var__main_inkasen=arg__main_inkasen;
string arg__main_datas="0";
var__main_datas=arg__main_datas;
string arg__main_dlnr="8";
var__main_dlnr=arg__main_dlnr;
string arg__main_czytp="0";
var__main_czytp=arg__main_czytp;
string arg__main_dfirma="0";
var__main_dfirma=arg__main_dfirma;
string arg__main_sumods="0";
var__main_sumods=arg__main_sumods;
string arg__main_czypobrac="1";
var__main_czypobrac=arg__main_czypobrac;
string arg__main_prnw1="";
var__main_prnw1=arg__main_prnw1;
string arg__main_prnw0="";
var__main_prnw0=arg__main_prnw0;
string arg__main_prnsp="";
var__main_prnsp=arg__main_prnsp;
string arg__main_reset=" ";
var__main_reset=arg__main_reset;
string arg__main_wysuw="0";
var__main_wysuw=arg__main_wysuw;
string arg__main_kat="";
var__main_kat=arg__main_kat;
string arg__main_katd="";
var__main_katd=arg__main_katd;
string arg__main_tylkoq="0";
var__main_tylkoq=arg__main_tylkoq;
string arg__main_drobny="0";
var__main_drobny=arg__main_drobny;
string arg__main_znetto="0";
var__main_znetto=arg__main_znetto;
string arg__main_kodnip="0";
var__main_kodnip=arg__main_kodnip;
string arg__main_md="2";
var__main_md=arg__main_md;
string arg__main_opoz="0";
var__main_opoz=arg__main_opoz;
string arg__main_pdata1="yyyymmdd";
var__main_pdata1=arg__main_pdata1;
string arg__main_pdata="dd.mm.yyyy";
var__main_pdata=arg__main_pdata;
// These double totals, and the set with the x suffix below, all start at zero.
double arg__main_vat7=0;
var__main_vat7=arg__main_vat7;
double arg__main_vat22=0;
var__main_vat22=arg__main_vat22;
double arg__main_net7=0;
var__main_net7=arg__main_net7;
double arg__main_net0=0;
var__main_net0=arg__main_net0;
double arg__main_netzw=0;
var__main_netzw=arg__main_netzw;
double arg__main_netnp=0;
var__main_netnp=arg__main_netnp;
double arg__main_net22=0;
var__main_net22=arg__main_net22;
string arg__main_sx="0";
var__main_sx=arg__main_sx;
double arg__main_nx=0;
var__main_nx=arg__main_nx;
double arg__main_vx=0;
var__main_vx=arg__main_vx;
double arg__main_vat7x=0;
var__main_vat7x=arg__main_vat7x;
double arg__main_vat22x=0;
var__main_vat22x=arg__main_vat22x;
double arg__main_net7x=0;
var__main_net7x=arg__main_net7x;
double arg__main_net0x=0;
var__main_net0x=arg__main_net0x;
double arg__main_netzwx=0;
var__main_netzwx=arg__main_netzwx;
double arg__main_netnpx=0;
var__main_netnpx=arg__main_netnpx;
double arg__main_net22x=0;
var__main_net22x=arg__main_net22x;
string arg__main_zmgr="";
var__main_zmgr=arg__main_zmgr;
string arg__main_xxdni="0";
var__main_xxdni=arg__main_xxdni;
double arg__main_vat8=0;
var__main_vat8=arg__main_vat8;
double arg__main_vat8x=0;
var__main_vat8x=arg__main_vat8x;
double arg__main_net8=0;
var__main_net8=arg__main_net8;
double arg__main_net8x=0;
var__main_net8x=arg__main_net8x;
double arg__main_vat23=0;
var__main_vat23=arg__main_vat23;
double arg__main_vat23x=0;
var__main_vat23x=arg__main_vat23x;
double arg__main_net23=0;
var__main_net23=arg__main_net23;
double arg__main_net23x=0;
var__main_net23x=arg__main_net23x;
string arg__main_wystfv="1";
var__main_wystfv=arg__main_wystfv;
string arg__main_zaokr="0";
var__main_zaokr=arg__main_zaokr;
string arg__main_vatk="0";
var__main_vatk=arg__main_vatk;
string arg__main_typopst="0";
var__main_typopst=arg__main_typopst;
string arg__main_cwsc="0";
var__main_cwsc=arg__main_cwsc;
string arg__main_iban="";
var__main_iban=arg__main_iban;
string arg__main_nrewfv="1";
var__main_nrewfv=arg__main_nrewfv;
string arg__main_nr2k="";
var__main_nr2k=arg__main_nr2k;
string arg__main_s="";
var__main_s=arg__main_s;
string arg__main_s1="";
var__main_s1=arg__main_s1;
string arg__main_r="0";
var__main_r=arg__main_r;
string arg__main_r1="0";
var__main_r1=arg__main_r1;
string arg__main_dl="0";
var__main_dl=arg__main_dl;
string arg__main_od="0";
var__main_od=arg__main_od;
string arg__main_raportodb="0";
var__main_raportodb=arg__main_raportodb;
string arg__main_blil="0";
var__main_blil=arg__main_blil;
string arg__main_blmc="0";
var__main_blmc=arg__main_blmc;
string arg__main_blkw="0";
var__main_blkw=arg__main_blkw;
string arg__main_smieci="";
var__main_smieci=arg__main_smieci;
string arg__main_sciek="";
var__main_sciek=arg__main_sciek;
// cr, lf and esc are one-character strings for codes 13, 10 and 27, ready to be added into output
// text.
string arg__main_cr=((char)13).ToString(cul);
var__main_cr=arg__main_cr;
string arg__main_lf=((char)10).ToString(cul);
var__main_lf=arg__main_lf;
string arg__main_m0="0";
var__main_m0=arg__main_m0;
string arg__main_m6="0";
var__main_m6=arg__main_m6;
string arg__main_m7="0";
var__main_m7=arg__main_m7;
string arg__main_m8="0";
var__main_m8=arg__main_m8;
string arg__main_m9="0";
var__main_m9=arg__main_m9;
string arg__main_c2rach="";
var__main_c2rach=arg__main_c2rach;
string arg__main_crach="";
var__main_crach=arg__main_crach;
string arg__main_kw1="0";
var__main_kw1=arg__main_kw1;
string arg__main_czydl="0";
var__main_czydl=arg__main_czydl;
string arg__main_pobrdl="0";
var__main_pobrdl=arg__main_pobrdl;
string arg__main_l="0";
var__main_l=arg__main_l;
string arg__main_ll="0";
var__main_ll=arg__main_ll;
string arg__main_kwotafv="0";
var__main_kwotafv=arg__main_kwotafv;
string arg__main_blank="";
var__main_blank=arg__main_blank;
string arg__main_param="";
var__main_param=arg__main_param;
string arg__main_odcn="1";
var__main_odcn=arg__main_odcn;
string arg__main_rr="0";
var__main_rr=arg__main_rr;
string arg__main_ktr="1";
var__main_ktr=arg__main_ktr;
string arg__main_haslo="";
var__main_haslo=arg__main_haslo;
string arg__main_plznak="1";
var__main_plznak=arg__main_plznak;
string arg__main_czyrach="1";
var__main_czyrach=arg__main_czyrach;
string arg__main_pnrks="";
var__main_pnrks=arg__main_pnrks;
string arg__main_esc=((char)27).ToString(cul);
var__main_esc=arg__main_esc;
string arg__main_fkpos="1";
var__main_fkpos=arg__main_fkpos;
string arg__main_fkrec="252";
var__main_fkrec=arg__main_fkrec;
string arg__main_fklinia="";
var__main_fklinia=arg__main_fklinia;
string arg__main_fkcount="0";
var__main_fkcount=arg__main_fkcount;
string arg__main_fknrew="";
var__main_fknrew=arg__main_fknrew;
string arg__main_fknrfabr="";
var__main_fknrfabr=arg__main_fknrfabr;
string arg__main_fknazwa="";
var__main_fknazwa=arg__main_fknazwa;
string arg__main_fkadres="";
var__main_fkadres=arg__main_fkadres;
string arg__main_fkgodzina="";
var__main_fkgodzina=arg__main_fkgodzina;
string arg__main_fkminuta="";
var__main_fkminuta=arg__main_fkminuta;
string arg__main_fkdata1="";
var__main_fkdata1=arg__main_fkdata1;
string arg__main_fkdata2="";
var__main_fkdata2=arg__main_fkdata2;
string arg__main_fkgrupa="";
var__main_fkgrupa=arg__main_fkgrupa;
string arg__main_fkwiw="1";
var__main_fkwiw=arg__main_fkwiw;
string arg__main_fkwks="1";
var__main_fkwks=arg__main_fkwks;
string arg__main_fkadr=" ";
var__main_fkadr=arg__main_fkadr;
string arg__main_fkwis="1";
var__main_fkwis=arg__main_fkwis;
string arg__main_fkopst=" ";
var__main_fkopst=arg__main_fkopst;
string arg__main_fkstatus="0";
var__main_fkstatus=arg__main_fkstatus;
string arg__main_fkind="";
var__main_fkind=arg__main_fkind;
string arg__main_fkstan1="0";
var__main_fkstan1=arg__main_fkstan1;
string arg__main_fkstan2="0";
var__main_fkstan2=arg__main_fkstan2;
string arg__main_fkzuzycie="0";
var__main_fkzuzycie=arg__main_fkzuzycie;
string arg__main_fkkwota="0";
var__main_fkkwota=arg__main_fkkwota;
string arg__main_fkkorekta="0";
var__main_fkkorekta=arg__main_fkkorekta;
string arg__main_fkinkas="0";
var__main_fkinkas=arg__main_fkinkas;
string arg__main_fkdlug="0";
var__main_fkdlug=arg__main_fkdlug;
string arg__main_fkods="0";
var__main_fkods=arg__main_fkods;
string arg__main_fksrednia="0";
var__main_fksrednia=arg__main_fksrednia;
string arg__main_fkpodl="";
var__main_fkpodl=arg__main_fkpodl;
string arg__main_fknip="";
var__main_fknip=arg__main_fknip;
string arg__main_fkszukaj="";
var__main_fkszukaj=arg__main_fkszukaj;
string arg__main_liniaprn="";
var__main_liniaprn=arg__main_liniaprn;
// Sets the starting selections of the print, port, character-set and baud combo boxes, and the
// starting state of several check boxes.
__main_cbdruk.SelectedIndex=9;
__main_cbport.SelectedIndex=5;
__main_cbplznaki.SelectedIndex=0;
__main_cbbold.Checked=false;
__main_cbdrobny.Checked=false;
__main_cbbaud.SelectedIndex=0;
string arg__main_czylg="0";
var__main_czylg=arg__main_czylg;
string arg__main_fklg="";
var__main_fklg=arg__main_fklg;
string arg__main_mraptxt="";
var__main_mraptxt=arg__main_mraptxt;
__main_cbnazwaiadres.Checked=true;
string arg__main_nrform="1";
var__main_nrform=arg__main_nrform;
__main_cbvk.Checked=false;
__main_cbscreen.Checked=false;
string arg__main_idpocketpc="";
var__main_idpocketpc=arg__main_idpocketpc;
string arg__main_sn="0";
var__main_sn=arg__main_sn;
string arg__main_skala="2";
var__main_skala=arg__main_skala;
string arg__main_operator="";
var__main_operator=arg__main_operator;
string arg__main_blncleared="false";
var__main_blncleared=arg__main_blncleared;
string arg__main_firstnumber="0";
var__main_firstnumber=arg__main_firstnumber;
string arg__main_aut="2022b";
var__main_aut=arg__main_aut;
string arg__main_inkasin="1";
var__main_inkasin=arg__main_inkasin;
string arg__main_datakomp=" 2019-11-13";
var__main_datakomp=arg__main_datakomp;
string arg__main_r2="0";
var__main_r2=arg__main_r2;
string arg__main_klawisz=" ";
var__main_klawisz=arg__main_klawisz;
string arg__main_ostznak=" ";
var__main_ostznak=arg__main_ostznak;
string arg__main_operacja=" ";
var__main_operacja=arg__main_operacja;
string arg__main_liczba="";
var__main_liczba=arg__main_liczba;
return "";
}
/// <summary>
/// Startup sequence for the main form. If any of the three required files is missing, it shows a
/// message and closes the program. Any exception that escapes the steps is caught at the end: the
/// method closes the inkas.tmp stream if it is still open, shows the error and returns "".
/// </summary>
string __main_app_start() {
string _nn="";
string _nstr="";
double _i, _ii, _iii, _iiii;
{
try {
var__main_kat=b4pdir;

var__main_kat="";
var__main_katd=var__main_kat;
__main_form1.show();
__main_form1.Text="INKAS "+var__main_aut;
// m0 is set to "1" here, and __main_testpliku sets it to "0" for any missing file. Each missing
// file also shows its own warning, so two missing files give two warnings and then one final
// message.
var__main_m0="1";
__main_testpliku("FIRMA.ODB");
__main_testpliku("CENNIK.ODB");
__main_testpliku("INKASENT.ODB");
if (LCompareEqual(var__main_m0,"0")) {
MessageBox.Show("Wykonaj transmisję cennika - WORKCE opcja 3!","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
if (mainForm != null) mainForm.Close(); else CloseProgram();
return "";
}
// m0 is put back to "0" after the check so it can be used again later.
var__main_m0="0";
// The hard-key handler and the device ID are set up only when cPPC is "true". Otherwise lid is
// left as it is and var__main_s stays "".
if (cPPC == "true") {
// Every helper is registered the same way. If a helper was registered before, its old reverse-name
// entry is removed, then the new object is stored in htControls and named in htShemotAzamim. This
// keeps the reverse map from holding stale objects.
if (htControls.ContainsKey("__main_hk"))
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hk"]);
__main_hk=new System.HardKeys((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","FrmInkas"),true,true,true);
htControls["__main_hk"]=__main_hk;
CEnhancedObject.htShemotAzamim[__main_hk]="__main_hk";

__main_hk.HardKeyPressed += new System.EventHandler(CEnhancedObject.MetapelEruim);



if (htControls.ContainsKey("__main_hardware1"))
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hardware1"]);
__main_hardware1=new System.Hardware();
htControls["__main_hardware1"]=__main_hardware1;
CEnhancedObject.htShemotAzamim[__main_hardware1]="__main_hardware1";
// A null device ID is turned into "", so var__main_s and the label text never hold null.
var__main_idpocketpc=__main_hardware1.GetDeviceID();
if (var__main_idpocketpc==null) {
var__main_idpocketpc="";
}
var__main_s=var__main_idpocketpc;
__main_lid.Text="ID: "+var__main_idpocketpc;
}
if (htControls.ContainsKey("__main_myserial"))
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_myserial"]);
// Creates the serial port helper; it is not opened here.
__main_myserial=new Serial.Serial();
htControls["__main_myserial"]=__main_myserial;
CEnhancedObject.htShemotAzamim[__main_myserial]="__main_myserial";




// OpenOrCreate means that if mybmp.dat is missing, an empty file is created. In that case the
// image reads below fail and end up in the catch.
htStreams.Add("_main_c1",new CStreamRandom(System.IO.Path.Combine(b4pdir,"mybmp.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
if (htControls.ContainsKey("__main_mbf"))
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_mbf"]);
__main_mbf=new BinaryFile.BinaryFile(((System.IO.Stream)(htStreams["_main_c1"])),true);
htControls["__main_mbf"]=__main_mbf;
CEnhancedObject.htShemotAzamim[__main_mbf]="__main_mbf";

try {
// RetrieveImage reads the images one after another from the stream, so the order of these
// assignments decides which image each control gets. Nine images are read: im1 to im8, then im0.
__main_im1.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im2.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im3.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im4.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im5.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im6.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im7.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
// imp is not read from the file. It gets a new Bitmap copied from im7, and im9 likewise gets a
// copy of im8.
__main_imp.MyBitmap=this.Other.GetBitmapFromString(new System.Drawing.Bitmap(__main_im7.MyBitmap));

__main_im8.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
__main_im9.MyBitmap=this.Other.GetBitmapFromString(new System.Drawing.Bitmap(__main_im8.MyBitmap));
__main_im0.MyBitmap=this.Other.GetBitmapFromString(__main_mbf.RetrieveImage());
} catch (Exception e) {
// If ShowError returns true, startup stops here, and the steps after this point do not run.
if (ShowError(e, "_main_app_start")) return "";
}
// The image stream is closed once all reads are done, and its htStreams entry is removed, so the
// "_main_c1" key is free again.
if (htStreams.Contains("_main_c1")) {((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); System.GC.Collect();}

// The three main buttons send their keypress events to the same handler, BInk_Keypress.
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bKs", "main"),"keypress","_"+Telnorel.Other.FixRuntimeControlName("BInk_Keypress", "main"));
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bDruk", "main"),"keypress","_"+Telnorel.Other.FixRuntimeControlName("BInk_Keypress", "main"));
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bRaport", "main"),"keypress","_"+Telnorel.Other.FixRuntimeControlName("BInk_Keypress", "main"));
// In each wiring loop, _nstr is both the starting value of the counter and the control-name
// suffix, and it is moved to counter+1 at the end of each pass. Here that gives RadioBtnS0,
// RadioBtnS1 and RadioBtnS2, all wired to Skalowanie.
_nstr="0";
for (
_i=(_nstr==""?0:double.Parse(_nstr,cul));
_i<=(2);
_i+=1) {
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("RadioBtnS"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("Skalowanie", "main"));
_nstr=(_i+1).ToString(cul);
}
if (htControls.ContainsKey("__main_formlib"))
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_formlib"]);
// formlib must be created before the first __main_mbold call below, because mbold calls
// formlib.SetFontStyle.
__main_formlib=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","Form1"),this);
htControls["__main_formlib"]=__main_formlib;
CEnhancedObject.htShemotAzamim[__main_formlib]="__main_formlib";

_nstr="0";
for (
_ii=(_nstr==""?0:double.Parse(_nstr,cul));
_ii<=(9);
_ii+=1) {
// Wires number buttons b0 to b9 to Numpad and makes each one bold.
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("b"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("Numpad", "main"));
__main_mbold("b"+_nstr);
_nstr=(_ii+1).ToString(cul);
}

// bd and bp are wired to a handler written as "NUmpad", while bk and bm use "Numpad"; both names
// go through FixRuntimeControlName.
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bd", "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("NUmpad", "main"));
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bp", "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("NUmpad", "main"));
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bk", "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("Numpad", "main"));
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("bm", "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("Numpad", "main"));

// Wires ks1 to ks6 to ksx_click and makes each one bold.
_nstr="1";
for (
_iii=(_nstr==""?0:double.Parse(_nstr,cul));
_iii<=(6);
_iii+=1) {
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("ks"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("ksx_click", "main"));
__main_mbold("ks"+_nstr);
_nstr=(_iii+1).ToString(cul);
}
// Wires im1 to im9 to Imx_click; imp and im0 are wired to imy_click instead.
_nstr="1";
for (
_iiii=(_nstr==""?0:double.Parse(_nstr,cul));
_iiii<=(9);
_iiii+=1) {
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("im"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("Imx_click", "main"));
_nstr=(_iiii+1).ToString(cul);
}
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("imp", "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("imy_click", "main"));
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("im0", "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("imy_click", "main"));
_nstr="1";
// Wires BKey1 to BKey46 to BKeyX_click. The next loop starts at BKey60, so BKey47 to BKey59 are
// not wired here.
for (_i=(_nstr==""?0:double.Parse(_nstr,cul));_i<=46;_i+=1) {
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("BKey"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("BKeyX_click", "main"));
__main_mbold("BKey"+_nstr);
_nstr=(_i+1).ToString(cul);
}
_nstr="60";
// Wires BKey60 to BKey71 to BKeyX2_click.
for (_i=(_nstr==""?0:double.Parse(_nstr,cul));_i<=71;_i+=1) {
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("BKey"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("BKeyX2_click", "main"));
__main_mbold("BKey"+_nstr);
_nstr=(_i+1).ToString(cul);
}
// Wires BCalc0 to BCalc16, 17 buttons in all, to CalcB_click.
_nstr="0";
for (_i=(_nstr==""?0:double.Parse(_nstr,cul));_i<=16;_i+=1) {
AddRuntimeEvent("_"+Telnorel.Other.FixRuntimeControlName("BCalc"+_nstr, "main"),"click","_"+Telnorel.Other.FixRuntimeControlName("CalcB_click", "main"));
__main_mbold("BCalc"+_nstr);
_nstr=(_i+1).ToString(cul);
}
var__main_pnrks="ks1001.odb";
// Settings are loaded before dateFormat is built, so the conversion on the next line uses whatever
// pdata holds after __main_ustawienia runs.
__main_ustawienia("0");
// Turns the pattern into a .NET format string: it lowercases it, then turns every m into M. For
// example, "dd.mm.yyyy" becomes "dd.MM.yyyy". Any lowercase m in the pattern, including one meant
// for minutes, becomes M.
dateFormat=var__main_pdata.ToLower(cul).Replace("m","M");

__main_open0();

__main_sprnip();
__main_zapiszdr();
__main_bink.Focus();



// When cbscreen is not checked, lb0, lnr and bodcz are moved to fixed positions scaled by fixX and
// fixY. For example, a left of 235 with fixX = 1.5 becomes 352.
if (!__main_cbscreen.Checked) {
__main_lb0.Top=(int)(70*fixY);
__main_lb0.Left=(int)(235*fixX);
__main_lnr.Top=(int)(90*fixY);
__main_lnr.Left=(int)(235*fixX);
__main_bodcz.Top=(int)(25*fixY);
__main_bodcz.Left=(int)(250*fixX);
}

// Opening inkas.tmp with append set to false and closing it right away leaves the file empty,
// whether or not it existed before.
htStreams.Add("_main_ccc",new CStreamWriter(System.IO.Path.Combine(b4pdir,var__main_kat+"inkas.tmp"),false, System.Text.Encoding.UTF8));
if (htStreams.Contains("_main_ccc")) {((IStream)htStreams["_main_ccc"]).Close(); htStreams.Remove("_main_ccc"); System.GC.Collect();}
// Picks the number for Bitwise from the character-set combo box: index 0 or 2 gives 852, 1 gives
// 1250 and 3 gives 437. Any other index leaves _nn empty, and the parse below turns that into 0.
_nstr=__main_cbplznaki.SelectedIndex.ToString(cul);
if (LCompareEqual(_nstr,"0")||LCompareEqual(_nstr,"2")) {
_nn="852";
}
if (LCompareEqual(_nstr,"1")) {
_nn="1250";
}
if (LCompareEqual(_nstr,"3")) {
_nn="437";
}
if (htControls.ContainsKey("__main_bitwise"))
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bitwise"]);
__main_bitwise=new Bitwise.Bitwise((int)((_nn==""?0:double.Parse(_nn,cul))));
htControls["__main_bitwise"]=__main_bitwise;
CEnhancedObject.htShemotAzamim[__main_bitwise]="__main_bitwise";


// Fires once a second to refresh the clock label. It is started only after dateFormat is set,
// because the tick handler uses it.
__main_timer1.Interval=1000;
__main_timer1.Enabled=true;
// None of M, S or T appears in "HH:mm:ss", so the Replace calls leave it unchanged and timeFormat
// is "HH:mm:ss".
timeFormat="HH:mm:ss".Replace("M","m").Replace("S","s").Replace("T","t");

__main_formlib.ChangeFont((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","TextBox16"),"Courier New");

__main_mbold("LNazwa");
__main_mbold("LAdres");
__main_mbold("LData");
__main_mbold("LDlug");
__main_mbold("LNr");
__main_mbold("LStan");
__main_mbold("LOds");
__main_mbold("LGrupa");

__main_mbold("BKs");
__main_mbold("BInk");
__main_mbold("BDruk");
__main_mbold("Braport");
// LStan, LNr, LDlug, LData and LOds all get the same alignment setting, 3, from formlib.
__main_formlib.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","LStan"),3);
__main_formlib.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","LNr"),3);
__main_formlib.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","LDlug"),3);
__main_formlib.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","LData"),3);
__main_formlib.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","LOds"),3);
// The open event is logged last, once dateFormat and timeFormat are both ready for the log line.
__main_zapiszlog("INKASCE Open");
return "";
}
catch (Exception e) {

// Closes inkas.tmp if the exception happened while it was open, so no file handle stays behind in
// htStreams.
if (htStreams.Contains("_main_ccc")) {((IStream)htStreams["_main_ccc"]).Close(); htStreams.Remove("_main_ccc"); System.GC.Collect();}
ShowError(e, "_main_app_start");
return "";}
}
}
/// <summary>
/// Adds one line to INKASCE.LOG in b4pdir, made of date, time and the message, separated by spaces.
/// The file is opened in append mode and closed on every call, so earlier lines stay.
/// Encoding.ASCII turns any non-ASCII character, such as a Polish letter, into '?'. Adding the
/// "_main_fps" key throws if it is already there, and the catch then closes that stream and removes
/// the key.
/// </summary>
string __main_zapiszlog(string _sss) {
{
try {

htStreams.Add("_main_fps",new CStreamWriter(System.IO.Path.Combine(b4pdir,"INKASCE.LOG"),true, System.Text.Encoding.ASCII));
((StreamWriter)htStreams["_main_fps"]).WriteLine

(System.DateTime.Now.ToString(dateFormat, cul)+" "+
System.DateTime.Now.ToString(timeFormat, cul)+" "+_sss);
if (htStreams.Contains("_main_fps")) {((IStream)htStreams["_main_fps"]).Close(); htStreams.Remove("_main_fps"); System.GC.Collect();}
return "";
}
catch (Exception e) {

if (htStreams.Contains("_main_fps")) {((IStream)htStreams["_main_fps"]).Close(); htStreams.Remove("_main_fps"); System.GC.Collect();}
ShowError(e, "_main_zapiszlog");
return "";}
}
}
/// <summary>
/// Sets the named control to bold through formlib, passing true only as the first style flag.
/// formlib must exist first; otherwise ShowError reports the failure.
/// </summary>
string __main_mbold(string _mc) {
{
try {

__main_formlib.SetFontStyle((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main",_mc),true,false,false,false);
return "";
}
catch (Exception e) {

ShowError(e, "_main_mbold");
return "";}
}
}
/// <summary>
/// Returns "1" when no password is set (haslo is empty) or when the password box matches haslo.
/// Otherwise it shows "Błędne hasło" and returns "0". If an exception occurs it returns "", which
/// callers testing for "1" treat as a failure.
/// </summary>
string __main_sprhaslo() {
{
try {
if (LCompareEqual(var__main_haslo,"") || RCompareEqual(__main_thaslo.Text,var__main_haslo)) {
return "1";
}
__main_info("Błędne hasło");
return "0";
}
catch (Exception e) {

ShowError(e, "_main_sprhaslo");
return "";}
}
}
/// <summary>
/// Turns inputPanel on while the password box has focus; the lost-focus handler below turns it off
/// again.
/// </summary>
string __main_thaslo_gotfocus() {
{
try {
inputPanel.Enabled=true;
return "";
}
catch (Exception e) {

ShowError(e, "_main_thaslo_gotfocus");
return "";}
}
}
string __main_thaslo_lostfocus() {
{
try {
inputPanel.Enabled=false;
return "";
}
catch (Exception e) {

ShowError(e, "_main_thaslo_lostfocus");
return "";}
}
}
/// <summary>
/// Shows the current date and time, separated by three spaces, using the dateFormat and timeFormat
/// set in __main_app_start.
/// </summary>
string __main_timer1_tick() {
{
try {


__main_ltime.Text=System.DateTime.Now.ToString(dateFormat, cul)+"   "+System.DateTime.Now.ToString(timeFormat, cul);
return "";
}
catch (Exception e) {

ShowError(e, "_main_timer1_tick");
return "";}
}
}
/// <summary>
/// Looks for the file under b4pdir. When the file is missing, it sets var__main_m0 to "0" and shows
/// a warning; when the file exists, m0 is left unchanged.
/// </summary>
string __main_testpliku(string _fl) {
{
try {
if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir,_fl))) {
var__main_m0="0";
MessageBox.Show("Brak pliku "+_fl,"  Uwaga",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
}

return "";
}
catch (Exception e) {

ShowError(e, "_main_testpliku");
return "";}
}
}
/// <summary>
/// Rounds the number in _rx to the number of decimal places in _b and returns it as a string
/// formatted with cul. An empty _rx or _b counts as 0. If an exception occurs, the error is shown
/// and the method returns "". For example, a _b above 15 or below 0 makes Math.Round throw, so the
/// result is "".
/// </summary>
string __main_round0(string _rx,string _b) {
string functionReturnValue = "";
{
try {
// Math.Round rounds a midpoint to the even neighbour, and many decimals are stored slightly too
// low. Adding 1e-7 to a positive value pushes it over the midpoint. So ("2.5","0") gives 3 instead
// of 2, and ("1.005","2") gives 1.01 instead of 1. Negative values are not adjusted, so
// ("-2.5","0") still gives -2.
if ((_rx==""?0:double.Parse(_rx,cul))>0) {
_rx=((_rx==""?0:double.Parse(_rx,cul))+0.0000001).ToString(cul);
}
functionReturnValue=System.Math.Round((_rx==""?0:double.Parse(_rx,cul)),(int)((_b==""?0:double.Parse(_b,cul)))).ToString(cul);

return functionReturnValue;
}
catch (Exception e) {

ShowError(e, "_main_round0");
return functionReturnValue;}
}
}}
}
