/*
 * Computes and prints the VAT for one invoice line and adds it to running totals per rate, all
 * held in fields of the partial class. __main_liczvat reads the rate text sx, the amount nx and
 * the flags znetto and vatk, sets vx, adds nx and vx to the totals for the matching rate, and
 * writes the rate and tax columns. __main_sumnet adds a net amount to the same net totals but
 * leaves the VAT totals alone. __main_sprv turns a negative rate into "0". Each method catches
 * exceptions, reports them through ShowError and returns "".
 */
using System;
using System.Windows.Forms;



namespace Telnorel
{
    public partial class b4p
    {
///  Program wykonuje obliczenia na netto na vat
private string __main_liczvat()
{
    try
    {
    // Reset first, so a rate of zero or below gives no tax and the previous line's tax is never
    // carried over.
    var__main_vx=0;
    if((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))>0)
    {
     // With znetto "1", nx is a net amount and tax is net × rate / 100; for example 100 at 23
     // gives 23. Otherwise nx is treated as gross and the tax inside it is taken out: 123 × 23 /
     // 123 = 23. Both results go through __main_round0 with "2" and are parsed back with cul.
     if(LCompareEqual(var__main_znetto,"1"))
     {
    var__main_vx=double.Parse(__main_round0((var__main_nx*(var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))*(0.01)).ToString(cul),"2"),cul);
     }
    else
     {
    var__main_vx=double.Parse(__main_round0(((var__main_nx*(var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul)))/((100)+(var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul)))).ToString(cul),"2"),cul);
     }
    }
    // Rates are matched as text after being parsed and formatted again with cul, so "23.0" matches
    // "23". The values -1 and -2 add to net totals only, and a rate not listed here, such as 5,
    // adds to no total.
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),(-1d).ToString(cul)))
    {
    var__main_netzw=var__main_netzw+var__main_nx;
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),(-2d).ToString(cul)))
    {
    var__main_netnp=var__main_netnp+var__main_nx;
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),"0"))
    {
    var__main_net0=var__main_net0+var__main_nx;
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),"7"))
    {
    var__main_net7=var__main_net7+var__main_nx;
    var__main_vat7=var__main_vat7+var__main_vx;
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),"22"))
    {
    var__main_net22=var__main_net22+var__main_nx;
    var__main_vat22=var__main_vat22+var__main_vx;
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),"8"))
    {
    var__main_net8=var__main_net8+var__main_nx;
    var__main_vat8=var__main_vat8+var__main_vx;
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),"23"))
    {
    var__main_net23=var__main_net23+var__main_nx;
    var__main_vat23=var__main_vat23+var__main_vx;
    }
    // Negative special rates print a fixed label with a zero tax column in place of a number.
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),(-1d).ToString(cul)))
    {
    __main_mlinialn(" zw.    0.00 |");
    }
    if(LCompareEqual(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0).ToString(cul),(-2d).ToString(cul)))
    {
    __main_mlinialn(" np.    0.00 |");
    }
    // A rate of zero or above prints its value through __main_fix; with vatk "1" the tax column is
    // left blank.
    if(((var__main_sx=="" ? 0d : double.Parse(var__main_sx,cul))+0)>=0)
    {
    __main_mlinia(__main_fix(var__main_sx,"0","3"));
    if(LCompareEqual(var__main_vatk,"1"))
    {
    __main_mlinialn("         |");
    }
    else
    {
    __main_mlinialn(__main_fix(var__main_vx.ToString(cul),"2","9")+" |");
    }
    }
    return "";
    }
    catch(Exception _e)
    {
    ShowError(_e,"_main_liczvat");
    return "";
    }
}



///  Procedura generuje sume wartosci netto wedlug stawki vat
///  sy: stawka vat
///  x: wartosc do sumy
private string __main_sumnet(string var__main_sy,string var__main_x)
{
    try
    {
    // The rate is matched in the same way as in __main_liczvat, and at most one branch adds. An
    // empty x adds 0, and text that does not parse goes to the catch block.
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),"0"))
    {
    var__main_net0=var__main_net0+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),(-1d).ToString(cul)))
    {
    var__main_netzw=var__main_netzw+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),(-2d).ToString(cul)))
    {
    var__main_netnp=var__main_netnp+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),"7"))
    {
    var__main_net7=var__main_net7+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),"22"))
    {
    var__main_net22=var__main_net22+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),"8"))
    {
    var__main_net8=var__main_net8+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    if(LCompareEqual(((var__main_sy=="" ? 0d : double.Parse(var__main_sy,cul))+0).ToString(cul),"23"))
    {
    var__main_net23=var__main_net23+(var__main_x=="" ? 0d : double.Parse(var__main_x,cul));
    }
    return "";
    }
    catch(Exception _e)
    {
    ShowError(_e,"_main_sumnet");
    return "";
    }
}



///  Procedura sprawdza poprawnosc wskazanej stawki vat
///  stawka: stawka
private string __main_sprv(string var__main_stawka)
{
    try
    {
    // An empty rate parses as 0 and is returned as "" unchanged; "-1" gives "0" and "7" gives "7".
    if((var__main_stawka=="" ? 0d : double.Parse(var__main_stawka,cul))<0)
    {
    return "0";
    }
    return var__main_stawka;
    }
    catch(Exception _e)
    {
    ShowError(_e,"_main_sprv");
    return "";
    }
}

}
}
