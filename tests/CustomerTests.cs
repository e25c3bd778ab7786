using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Inkas.Tests
{
	/// The customers of the book on FrmInkas.
	public class CustomerTests
	{
		static readonly string Today = DateTime.Now.ToString("yyyyMMdd");

		static void Open(Inkas x)
		{
			x.C("thaslo").Text = "4321";
			x.Click("bink");
		}

		static string Port(Inkas x)
		{
			return new string(File.ReadAllBytes(x.At("COM5.prn")).Select(b => (char)b).ToArray());
		}

		[Fact]
		public void Browse_moves_filters_searches_and_returns()
		{
			Inkas p = new Inkas().Run(x =>
			{
				Open(x);
				Assert.Equal("frminkas", x.Shown);
				Assert.Equal(new[] { "Kowalski Jan", "Wodnowo, ul. Polna 1", "0.00", "1250", "15.09.2024", "WM123456", "Nrf.:", "A P 0", "1/  6" },
					new[] { "lnazwa", "ladres", "ldlug", "lstan", "ldata", "lnr", "lb0", "lgrupa", "lrec" }.Select(c => x.C(c).Text.Trim()));
				x.Click("im4");
				Assert.Equal("Wiśniewska Anna", x.C("lnazwa").Text.Trim());
				Assert.Equal("Rycz:", x.C("lb0").Text);
				x.Click("im3");
				x.Click("im3");
				x.Click("im5");
				Assert.Equal("  6/  6", x.C("lrec").Text);
				x.Click("im2");
				Assert.Equal("  1/  6", x.C("lrec").Text);
				x.Click("im6");
				Assert.Equal("Spółdzielnia Mieszkaniowa Łąka", x.C("lnazwa").Text.Trim());
				x.Click("im1");
				((ComboBox)x.C("cbklient")).SelectedIndex = 2;
				Assert.Equal("Lewandowski Piotr", x.C("lnazwa").Text.Trim());
				Assert.Equal("Data bież:", x.C("lb7").Text);
				((ComboBox)x.C("cbklient")).SelectedIndex = 10;
				x.Keys("bodcz", "ZI");
				x.Click("bkey5");
				Assert.Equal("Zielińska Maria", x.C("lnazwa").Text.Trim());
				Assert.Equal("S: ZIE", x.C("lszuk").Text);
				Assert.Equal("150.00", x.C("ldlug").Text.Trim());
				Assert.Equal("12.35", x.C("lods").Text.Trim());
				x.Click("bkey36");
				Assert.Equal("S: ", x.C("lszuk").Text);
				x.Click("bkey34");
				Assert.Equal("form1", x.Shown);
			});
			Assert.Equal(new[] { "Początek bazy", "Koniec bazy", "Początek bazy" }, p.Boxes.Skip(2));
			Assert.Contains("Wybrano 3 - faktura", p.Read("INKASCE.LOG"));
			Inkas q = new Inkas { AllowErrors = true };
			q.Put(1, 115, "        ");
			q.Run(x =>
			{
				using (new FileStream(x.At("ks1001.odb"), FileMode.Open, FileAccess.Read, FileShare.None))
					Open(x);
				Assert.Equal("form1", x.Shown);
				Open(x);
				Assert.Equal("", x.C("ldata").Text);
				x.Keys("bodcz", "\u001b");
				x.Call("timer1_tick");
				Assert.Matches(@"^\d\d\.\d\d\.\d{4} ", x.C("ltime").Text);
			});
			Assert.Equal(new[] { "_main_otwks", "_main_str2d", "_main_dateinc", "_main_str2d", "_main_dateinc" }.Select(s => "An error occurred on sub " + s), q.Boxes.Where(b => b.StartsWith("An error")).Select(b => b.Split('.')[0]));
		}

		[Fact]
		public void Reading_makes_the_invoice_numbers_it_writes_the_book_and_prints_it()
		{
			Inkas p = new Inkas("Pobierasz FV=No").Run(x =>
			{
				Open(x);
				x.Keys("bodcz", "\r");
				Assert.Equal("frmodcz", x.Shown);
				Assert.Contains("Odczyt 1:     1250", x.C("labedytuj").Text);
				Assert.Contains("Prognoza:", x.C("labedytuj").Text);
				foreach (string k in new[] { "1", "3", "1", "9", "d", "k", "1", "3", "1", "p", "0" }) x.Click("b" + k);
				Assert.Equal("131.0", x.C("tbedytuj").Text);
				x.Click("bd");
				x.Click("bd");
				x.Click("b0");
				x.Click("odczok");
				Assert.Equal("frminkas", x.Shown);
			});
			string record = p.Record(1);
			Assert.Equal("3", record.Substring(152, 1));
			Assert.Equal(Today, record.Substring(123, 8));
			Assert.Equal("    1310      60", record.Substring(172, 8) + record.Substring(181, 8));
			Assert.Equal(" 500041A", record.Substring(154, 8));
			Assert.Equal("   42 A", p.Read("nrrach.odb").Substring(0, 7));
			string amount = record.Substring(190, 9);
			Assert.Equal(amount, record.Substring(209, 9));
			Assert.True(double.Parse(amount, Telnorel.b4p.cul) > 0);
			Assert.Contains("Do zapłaty:" + amount + "\rChcesz drukować FV na kwotę " + amount + " zł?", p.Boxes);
			string print = p.Read("print.txt");
			Assert.Contains("| FAKTURA NR FV/10001/00041/A/" + Today.Substring(0, 4), print);
			Assert.Contains("Korekta:         0   Nr fabr.        WM123456  Zużycie:      60 |", print);
			Assert.Contains("DO ZAPŁATY:" + amount, print);
			Assert.Contains("--- Odcinek dla zleceniodawcy ----", print);
			Assert.Contains("POTWIERDZENIE ODBIORU FAKTURY", print);
			Assert.Contains("BLANKIET PROGNOZOWY 1", print);
			Assert.Contains("FAKTURA NR FV/10001/00041/A/", Port(p));
			// an empty invoice counter fails the invoice, and the counter's file is let go
			p = new Inkas("Pobierasz FV=No") { AllowErrors = true };
			File.WriteAllBytes(p.At("nrrach.odb"), new byte[0]);
			p.Run(x =>
			{
				Open(x);
				x.Keys("bodcz", "\r");
				x.C("tbedytuj").Text = "1310";
				x.Click("odczok");
				x.Keys("bodcz", "\u001b");
				x.Click("bdruk");
				x.Keys("bzapiszdruk", "9");
			});
			Assert.Equal(new[] { "An error occurred on sub _main_inkas2" }, p.Boxes.Where(b => b.StartsWith("An error")).Select(b => b.Split('.')[0]));
			Assert.Equal("1", p.Record(1).Substring(152, 1));
			Assert.True(File.Exists(p.At("inkas.cfg")));
		}

		[Fact]
		public void Reading_warns_on_low_use_and_roll_over_refuses_a_non_number_and_esc_leaves_the_record()
		{
			Inkas p = new Inkas("Niskie zużycie=No", "Chcesz drukować FV=No");
			p.AllowErrors = true;
			string before = p.Record(1);
			p.Run(x =>
			{
				Open(x);
				x.Keys("bodcz", "\r");
				x.C("tbedytuj").Text = "abc";
				x.Click("odczok");
				Assert.Equal("frmodcz", x.Shown);
				x.C("tbedytuj").Text = "1260";
				x.Click("odczok");
				Assert.Equal("frmodcz", x.Shown);
				Assert.Equal(before, x.Record(1));
				x.Click("odczesc");
				Assert.Equal("frminkas", x.Shown);
				Assert.Equal(before, x.Record(1));
				x.Keys("bodcz", "\r");
				x.C("tbedytuj").Text = "50";
				x.Click("odczok");
			});
			Assert.Contains(p.Boxes, b => b.StartsWith("An error occurred on sub _main_round0"));
			Assert.Contains("Niskie zużycie. Zapisać odczyt?", p.Boxes);
			Assert.Contains("Przekrecenie wodomierza 50", p.Boxes);
			Assert.Equal("1   98800", p.Record(1).Substring(152, 1) + p.Record(1).Substring(181, 8));
			Assert.Contains("Wpr odczytu - rezygnacja", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void Lump_sum_asks_to_charge_the_use_of_its_days()
		{
			Inkas p = new Inkas("Naliczyć zużycie=No", "Pobierasz FV=No").Run(x =>
			{
				Open(x);
				x.Click("im4");
				x.Keys("bodcz", "\r");
				Assert.Equal("0", x.Record(2).Substring(152, 1));
				x.Keys("bodcz", "\r");
			});
			Assert.Equal(2, p.Boxes.Count(b => b.StartsWith("Ryczałt     3.00 m3/m-c\rData pop: 30.09.2024") && b.EndsWith("Naliczyć zużycie ?")));
			string record = p.Record(2);
			double days = (DateTime.Today - new DateTime(2024, 9, 30)).TotalDays;
			Assert.Equal("3" + Today, record.Substring(152, 1) + record.Substring(123, 8));
			Assert.Equal(Math.Round(Math.Round((days + 1) / 30.5 * 3 + 1e-7, 1) + 1e-7, 0), double.Parse(record.Substring(181, 8), Telnorel.b4p.cul));
			Assert.Contains("Ryczałt[m3/m-c]:    3.00", p.Read("print.txt"));
		}

		[Fact]
		public void Dollar_takes_cash_for_a_bank_invoice_changes_the_group_and_enters_a_correction()
		{
			Inkas p = new Inkas().Run(x =>
			{
				Open(x);
				x.Keys("bodcz", "$");
				Assert.Equal("frmodcz", x.Shown);
				Assert.Equal("Korekta:", x.C("labedytuj2").Text);
				Assert.True(x.C("bm").Visible && !x.C("bp").Visible);
				foreach (string k in new[] { "m", "5" }) x.Click("b" + k);
				x.Click("odczok");
				Assert.Equal("frminkas", x.Shown);
				// a print after the correction comes back to the customer list, not to the correction form
				x.Keys("bodcz", "X");
				Assert.Equal("frminkas", x.Shown);
				((ComboBox)x.C("cbklient")).SelectedIndex = 10;
				x.Click("im4");
				x.Click("im4");
				x.Click("im4");
				x.Keys("bodcz", "$");
			});
			Assert.Contains("Zmienić grupę z A na B?", p.Boxes);
			Assert.Contains("Zapisać korektę -5", p.Boxes);
			Assert.Equal("B PW   -5.0", p.Record(1).Substring(132, 4) + p.Record(1).Substring(201, 7));
			Assert.Contains("Pobierasz FV:   554.69 zł", p.Boxes);
			Assert.Equal("7", p.Record(4).Substring(152, 1));
			Assert.Contains("Zapłacono gotówką    554.69", p.Read("print.txt"));
			Assert.Contains("10001004 - FV do banku -> pobor gotowki", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void Collective_invoice_counts_the_sub_meter_and_numbers_both_points()
		{
			Inkas p = new Inkas("Pobierasz FV=No").Run(x =>
			{
				Open(x);
				((ComboBox)x.C("cbklient")).SelectedIndex = 10;
				x.Click("im6");
				x.Keys("bodcz", "\r");
				x.C("tbedytuj").Text = "830";
				x.Click("odczok");
				Assert.Equal("  5/  6", x.C("lrec").Text);
			});
			// the sub-meter was read on an earlier day: the FZV prices it again up to today
			string point = p.Record(6);
			p.Put(6, 123, "20241010");
			p.Put(6, 190, "     9.99");
			p.Run(x =>
			{
				Open(x);
				((ComboBox)x.C("cbklient")).SelectedIndex = 10;
				x.Click("im6");
				x.Click("im3");
				x.Keys("bodcz", "\r");
				x.C("tbedytuj").Text = "5100";
				x.Click("odczok");
			});
			Assert.Equal(point.Substring(123, 8) + point.Substring(190, 9), p.Record(6).Substring(123, 8) + p.Record(6).Substring(190, 9));
			Assert.Contains(" UWAGA!  Wodomierz główny!", p.Boxes);
			Assert.Equal(2, p.Boxes.Count(b => b.StartsWith("Można wystawić FZV")));
			Assert.Contains("Przygotować FZV?", p.Boxes);
			Assert.Equal("3 Z600041A   30.0", p.Record(5).Substring(152, 10) + p.Record(5).Substring(201, 7));
			Assert.Equal("3 Z500041A", p.Record(6).Substring(152, 10));
			string print = p.Read("print.txt");
			Assert.Contains("| FAKTURA FV/10002/00041/A/" + Today.Substring(0, 4), print);
			Assert.Contains("Korekta     30.0 m3 składa się z poboru następujących punktów:", print);
			Assert.Contains("| Nr punktu:10002002", print);
			Assert.Contains("Zużycie:      70 |", print);
			// an empty invoice counter fails the FZV, and the counter's file is let go
			p = new Inkas("Pobierasz FV=No") { AllowErrors = true };
			File.WriteAllBytes(p.At("nrrach.odb"), new byte[0]);
			p.Run(x =>
			{
				Open(x);
				((ComboBox)x.C("cbklient")).SelectedIndex = 10;
				x.Click("im6");
				foreach (string reading in new[] { "830", "5100" })
				{
					x.Keys("bodcz", "\r");
					x.C("tbedytuj").Text = reading;
					x.Click("odczok");
				}
				x.Keys("bodcz", "\u001b");
				x.Click("bdruk");
				x.Keys("bzapiszdruk", "9");
			});
			Assert.Equal(new[] { "An error occurred on sub _main_zb" }, p.Boxes.Where(b => b.StartsWith("An error")).Select(b => b.Split('.')[0]));
			Assert.True(File.Exists(p.At("inkas.cfg")));
		}

		[Fact]
		public void An_invoiced_record_is_reprinted()
		{
			Action<Inkas> reprint = x =>
			{
				Open(x);
				((ComboBox)x.C("cbklient")).SelectedIndex = 2;
				x.Keys("bodcz", "\r");
			};
			Inkas p = new Inkas().Run(reprint);
			Assert.Contains("Wydruk faktury?", p.Boxes);
			Assert.Contains("| FAKTURA NR FV/10001/40/A/2024", p.Read("print.txt"));
			Assert.Equal("3", p.Record(4).Substring(152, 1));
			// the 'R' plant: names begin with the payer's code, the second slip carries the bar code of date and amount
			p = new Inkas();
			p.Replace("CENNIK.ODB", "## T2T NNAT", "## T2T NNRT");
			p.Put(4, 24, "000123");
			p.Run(reprint);
			Assert.Contains("\u001dkF\u000c202400055469\0", p.Read("print.txt"));
		}

		[Fact]
		public void Notice_for_an_absent_customer_prints_the_text_of_firma_or_the_built_in_one()
		{
			Inkas p = new Inkas();
			byte[] firma = File.ReadAllBytes(p.At("FIRMA.ODB"));
			File.WriteAllBytes(p.At("FIRMA.ODB"), Enumerable.Range(0, firma.Length / 72).Select(i => firma.Skip(i * 72).Take(72).ToArray())
				.Where(r => r[68] != '3' || r[69] != 'R').SelectMany(r => r).ToArray());
			string metered = null;
			p.Run(x =>
			{
				Open(x);
				x.Keys("bodcz", "X");
				metered = x.Read("print.txt");
				x.Click("im4");
				x.Keys("bodcz", "x");
			});
			Assert.Contains("ZAWIADOMIENIE O BRAKU MOŻLIWOŚCI ODCZYTU", metered);
			Assert.Contains("Odb. 10001001-Kowalski Jan", metered);
			Assert.Contains("Stan     1250", metered);
			Assert.Contains("Prosimy podać stan wodomierza", metered);
			Assert.Contains("Ze względu na brak możliwości dokonania rozliczenia za wodę", p.Read("print.txt"));
			Assert.Contains("10001002 - druk odcinka o braku odbiorcy", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void Customer_list_prints_the_status_shown_or_all()
		{
			string zero = null;
			Inkas p = new Inkas().Run(x =>
			{
				Open(x);
				x.Click("br");
				zero = x.Read("print.txt");
				((ComboBox)x.C("cbklient")).SelectedIndex = 10;
				x.Click("br");
			});
			Assert.Contains("Raport książki ks1001.odb", zero);
			Assert.Contains("WM123456 Kowalski Jan", zero);
			Assert.DoesNotContain("Lewandowski", zero);
			Assert.Contains("WM334455 Lewandowski Piotr" + new string(' ', 14) + "Wodnowo", p.Read("print.txt"));
		}

		[Fact]
		public void Report_takes_range_names_and_day_and_prints_the_sums()
		{
			Inkas p = new Inkas().Run(x =>
			{
				x.C("thaslo").Text = "4321";
				x.Click("braport");
				Assert.Equal("frmraport", x.Shown);
				x.Keys("braportok", "BD35");
				Assert.True(((RadioButton)x.C("rb2")).Checked);
				Assert.False(((CheckBox)x.C("cbnazwaiadres")).Checked);
				Assert.Equal("35", x.C("tbdata1").Text);
				x.Click("braportok");
				Assert.Equal("", x.C("tbdata1").Text);
				x.Click("bkey62");
				x.Click("bkey70");
				x.Keys("braportok", "D");
				x.Click("braportok");
			});
			Assert.Contains("Zły dzień 35", p.Boxes);
			Assert.Contains(" Odcz/Odb:   1/   6\r   Fakt/Wpl:   1/  0\r Kwota zl:    0.00\r  Odsetki:    0.00\rRazem zl:    0.00\r\rWydrukować raport?", p.Boxes);
			string print = p.Read("print.txt");
			Assert.Contains("Rozliczenie inkasenta Łukasz Wójcik    Pozycje:Faktury", print);
			Assert.Contains("| 10001004    20 10:15 14  ", print);
			Assert.Contains("Lewandowski Piotr" + new string(' ', 14) + "Wodnowo, ul. Polna 4", print);
			Assert.Contains("Ilość punktów poboru:     6", print);
			Assert.Contains("Rozliczenie inkasenta", Port(p));
		}

		[Fact]
		public void Hardware_keys_move_and_read_on_the_device()
		{
			Inkas p = new Inkas().Run(x =>
			{
				Telnorel.b4p.cPPC = "true";
				x.Call("app_start");
				Assert.Equal("ID: " + Environment.MachineName, x.C("lid").Text);
				Open(x);
				Assert.Equal("form1", x.Shown);
				x.Call("otwks");
				x.Call("fkmove", "0");
				((Telnorel.EnhancedControls.CEnhancedForm)x.C("frminkas")).show();
				System.HardKeys keys = (System.HardKeys)x.B.htControls["__main_hk"];
				foreach (Keys k in new[] { Keys.Down, Keys.Right, Keys.Left, Keys.Up, Keys.Enter })
				{
					Message m = Message.Create(x.C("bodcz").Handle, 0x100, (IntPtr)k, IntPtr.Zero);
					Assert.True(keys.PreFilterMessage(ref m));
					if (k == Keys.Down) Assert.Equal("  2/  6", x.C("lrec").Text);
					if (k == Keys.Right) Assert.Equal("  6/  6", x.C("lrec").Text);
				}
				Assert.Equal("  1/  6", x.C("lrec").Text);
			});
			Assert.Contains("Prosimy o kontakt z autorem", p.Boxes);
			Assert.Equal(new[] { "Koniec bazy", "Początek bazy", "Początek bazy", "Minął termin wykonania odczytów(14 dni)!" },
				p.Boxes.Skip(p.Boxes.IndexOf("Prosimy o kontakt z autorem") + 1).Where(b => b != "DANE-INNY M-C !!!"));
			Assert.Contains("Wpr odczytu 10001001", p.Read("INKASCE.LOG"));
		}
	}
}
