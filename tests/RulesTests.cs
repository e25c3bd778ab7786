/*
 * Calls the program's pricing, VAT, amount in words, check digit, period end, letter conversion
 * and payment status routines by name inside a running program. Each test sets their input
 * variables first, then compares the returned strings or the variables they change. Expected
 * values are worked numbers, so a change in rounding or in the order of steps shows up here.
 */
using Xunit;

namespace Inkas.Tests
{
	/// The rules that the invoices and slips rest on, called in the running program.
	public class RulesTests
	{
		[Fact]
		public void Amount_is_priced_over_two_periods_net_or_gross_and_a_group_without_prices_is_refused()
		{
			Inkas p = new Inkas { AllowErrors = true };
			// A comma in group B's price makes that row unreadable, so pricing group B returns an
			// empty string and raises exactly one error box, which AllowErrors lets the test
			// accept.
			p.Replace("CENNIK.ODB", "B  20240101     5.50", "B  20240101     5,50");
			p.Run(x =>
			{
				x.Set("fkgrupa", "A PW");
				x.Set("fkdata1", "20240915");
				x.Set("fkdata2", "20250315");
				// 60 for group A from 15.09.2024 to 15.03.2025 prices to 781.68, or 723.77 once
				// znetto is 0. A group with no prices returns 0 and a box naming the start date
				// and the letter Q. After the error, the same call still gives 723.77.
				Assert.Equal("781.68", x.Call("oblicz", "60", "0"));
				x.Set("znetto", "0");
				Assert.Equal("723.77", x.Call("oblicz", "60", "0"));
				x.Set("fkgrupa", "Q PW");
				Assert.Equal("0", x.Call("oblicz", "60", "0"));
				x.Set("fkgrupa", "B PW");
				Assert.Equal("", x.Call("oblicz", "60", "0"));
				x.Set("fkgrupa", "A PW");
				Assert.Equal("723.77", x.Call("oblicz", "60", "0"));
			});
			Assert.Contains("Brak cen-15.09.2024-Q ", p.Boxes);
			Assert.Single(p.Boxes, b => b.StartsWith("An error occurred on sub _main_oblicz"));
		}

		[Fact]
		public void Vat_is_computed_and_summed_by_rate()
		{
			new Inkas().Run(x =>
			{
				// Rate 8 on 100 gives 8 VAT. With znetto 0, rate 23 gives 18.7, which is 100 times
				// 23/123 rounded, while net23 still records 100.
				x.Set("nx", 100.0);
				x.Set("sx", "8");
				x.Call("liczvat");
				Assert.Equal(new object[] { 8.0, 100.0, 8.0 }, new[] { x.Var("vx"), x.Var("net8"), x.Var("vat8") });
				x.Set("znetto", "0");
				x.Set("sx", "23");
				x.Call("liczvat");
				Assert.Equal(new object[] { 18.7, 100.0, 18.7 }, new[] { x.Var("vx"), x.Var("net23"), x.Var("vat23") });
				// Rate -1 files the amount as exempt and prints 0.00 VAT. sumnet adds to rate 7,
				// and for -2 to netnp, leaving net8 at 100.
				x.Set("sx", "-1");
				x.Call("liczvat");
				Assert.Equal(100.0, x.Var("netzw"));
				Assert.EndsWith(" zw.    0.00 |\r\n", (string)x.Var("liniaprn"));
				x.Call("sumnet", "7", "50");
				x.Call("sumnet", "-2", "10");
				Assert.Equal(new object[] { 50.0, 10.0, 100.0 }, new[] { x.Var("net7"), x.Var("netnp"), x.Var("net8") });
			});
		}

		[Fact]
		public void Amount_in_words()
		{
			new Inkas().Run(x =>
			{
				// Each result starts with a space and writes the fraction plainly, 5/100 for .05;
				// an amount under one reads ZERO.
				Assert.Equal(" dziewięćset dwadzieścia trzy zł 63/100", x.Call("slownie", "923.63"));
				Assert.Equal(" jeden tys. dwieście piętnaście zł 5/100", x.Call("slownie", "1215.05"));
				Assert.Equal(" dwa mln zł 0/100", x.Call("slownie", "2000000"));
				Assert.Equal(" ZERO zł 50/100", x.Call("slownie", "0.5"));
			});
		}

		[Fact]
		public void Bank_account_and_slip_check_digits()
		{
			new Inkas().Run(x =>
			{
				// A 24 digit account gives its two check digits and a shorter one gives an empty
				// string; ck26 returns two digits for a 26 digit number.
				Assert.Equal("61", x.Call("ibanck", "109010140000071219812874"));
				Assert.Equal("", x.Call("ibanck", "1090101400000712198"));
				Assert.Equal("27", x.Call("ck26", "12345678901234567890123456"));
			});
		}

		[Fact]
		public void Period_ends_by_month_quarter_and_year()
		{
			new Inkas().Run(x =>
			{
				// Month ends count leap years, so February 2024 ends on the 29th.
				Assert.Equal("29 28 30 31", string.Join(" ", x.Call("ostdmc", "2", "2024"), x.Call("ostdmc", "2", "2023"), x.Call("ostdmc", "4", "2025"), x.Call("ostdmc", "12", "2025")));
				x.Set("fkgrupa", "A PR");
				x.Set("fkpodl", "     ");
				x.Set("fkdata2", "20240215");
				string ends = "";
				// For a PR group, ryczmc 0 to 4 map 15.02.2024 to itself, month end, quarter end,
				// year end and the previous year end; a PW group keeps the date.
				foreach (string r in new[] { "0", "1", "2", "3", "4" })
				{
					x.Set("ryczmc", r);
					ends += x.Call("ostdz") + " ";
				}
				Assert.Equal("20240215 20240229 20240331 20241231 20231231 ", ends);
				x.Set("fkgrupa", "A PW");
				Assert.Equal("20240215", x.Call("ostdz"));
			});
		}

		[Fact]
		public void Polish_letters_are_converted()
		{
			new Inkas().Run(x =>
			{
				// zamienutf maps a one byte code to a letter, while utf2asc and kod2kod from W to
				// A drop the Polish marks.
				Assert.Equal("ŁAÈ", "" + x.Call("zamienutf", "156") + x.Call("zamienutf", "65") + x.Call("zamienutf", "200"));
				Assert.Equal("Lodz Zolc", x.Call("utf2asc", "Łódź Żółć"));
				Assert.Equal("Lodz", x.Call("kod2kod", "Łódź", "W", "A"));
			});
		}

		[Fact]
		public void Cash_taken_sets_the_status()
		{
			// The fifteen answers line up with the questions in order: three for each of the first
			// three calls, two for the fourth and one each for the last three. A zero amount
			// brings no question about it. The seven calls return the status characters :489563.
			string[] answers = { "FV=Yes", "dług=No", "odsetki=Yes", "FV=No", "dług=Yes", "odsetki=Yes", "FV=Yes", "dług=Yes", "odsetki=Yes",
				"FV=Yes", "dług=Yes", "dług=Yes", "odsetki=Yes", "FV=No", "FV:     6.00 zł=Yes" };
			new Inkas(answers).Run(x =>
			{
				string statuses = "";
				foreach (string[] k in new[] { new[] { "10", "5", "2" }, new[] { "10", "5", "2" }, new[] { "10", "5", "2" }, new[] { "10", "5", "0" },
					new[] { "0", "5", "0" }, new[] { "0", "0", "2" }, new[] { "10", "0", "0" } })
					statuses += x.Call("pobrac", k[0], k[1], k[2]);
				Assert.Equal(":489563", statuses);
				// With fkind Z5, a second amount of -4 lowers the first to 6.00 in the invoice
				// question, and the status is 7.
				x.Set("fkind", "Z5");
				Assert.Equal("7", x.Call("pobrac", "10", "-4", "0"));
			});
		}
	}
}
