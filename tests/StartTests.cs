/*
 * Checks program start three ways: with default data, with damaged images and price parameters,
 * and with no price list. Each case has its own boxes, log lines and effect on the callback.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Inkas.Tests
{
	public class StartTests
	{
		[Fact]
		public void Start_reads_the_card_warns_of_the_licence_code_and_logs_the_open()
		{
			Inkas p = new Inkas().Run(x =>
			{
				Assert.Equal("INKAS 2022b", x.C("form1").Text);
				// Wait holds until the clock label has the dd.mm.yyyy, three spaces, hh:mm:ss
				// form, so the check does not race the first tick.
				x.Wait(() => Regex.IsMatch(x.C("ltime").Text, @"^\d\d\.\d\d\.\d{4}   \d\d:\d\d:\d\d$"));
				Assert.Matches(@"^\d\d\.\d\d\.\d{4}   \d\d:\d\d:\d\d$", x.C("ltime").Text);
				Assert.Equal("Łukasz Wójcik   ", x.Var("inkasen"));
			});
			Assert.Equal(new[] { "Zły kod dla NIP 111-222-33-44" }, p.Boxes);
			Assert.Contains("INKASCE Open", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void Missing_images_and_price_parameters_are_reported_released_and_the_start_goes_on()
		{
			Inkas p = new Inkas { AllowErrors = true };
			File.Delete(p.At("mybmp.dat"));
			// Each damaged file raises one error box, compared up to its first dot. Opening both
			// with FileShare.None then succeeds only if the program holds no handle on them.
			File.WriteAllBytes(p.At("CENNIK.ODB"), File.ReadAllBytes(p.At("CENNIK.ODB")).Take(278).ToArray());
			p.Run(x =>
			{
				foreach (string f in new[] { "mybmp.dat", "CENNIK.ODB" })
					using (new FileStream(x.At(f), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
			});
			Assert.Equal(new[] { "An error occurred on sub _main_app_start", "An error occurred on sub _main_open0" }, p.Boxes.Where(b => b.StartsWith("An error")).Select(b => b.Split('.')[0]));
			Assert.Contains("INKASCE Open", p.Read("INKASCE.LOG"));
		}

		[Fact]
		public void A_missing_price_list_ends_the_start()
		{
			bool ran = false;
			Inkas p = new Inkas();
			File.Delete(p.At("CENNIK.ODB"));
			p.Run(x => ran = true);
			Assert.Equal(new[] { "Brak pliku CENNIK.ODB", "Wykonaj transmisję cennika - WORKCE opcja 3!" }, p.Boxes);
			Assert.False(ran);
			Assert.False(File.Exists(p.At("INKASCE.LOG")));
		}
	}
}
