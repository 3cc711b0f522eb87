/*
 * These NUnit tests drive the measurement information window through the main form, feeding it
 * brake test files written into a fresh work folder for each test. InTestInformation writes the
 * settings, selects a file in the main list and opens the window from the menu; the window is
 * handed to each test's checks through an Answer registered before the click. The tests cover how
 * decelerations are shown and validated, how the printed protocol grades the test, how saving
 * rewrites the file, and how results and vehicle data are exchanged through the in and out
 * folders.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace welnonix.Tests
{
	[TestFixture]
	public class MeasurementWindowTests
	{
		/// <summary>
		/// Fresh folder for each test; Form1 reads its settings and the .dat files from here.
		/// </summary>
		string workDir;

		[SetUp]
		public void NewProgramState()
		{
			TestSupport.NewConfigHome();
			// Each test gets a new config home and work folder, so no settings or files carry over
			// between tests.
			workDir = TestSupport.NewFolder();
			TestSupport.WriteStation("SKP Test", "Jan Kowalski", "Anna Nowak");
			// The period a new program starts with (PL does not take it from the file).
			ProcParams.Instance.setRegDateIdx(FIRST_REG_DATE_ENUM.REG_DATE_VON_1_1_1999_BIS_27_7_2010);
		}

		/// <summary>
		/// Starts the main window on workDir in lang, opens the test information of file (the
		/// first in the list) and runs act in it.
		/// </summary>
		void InTestInformation(string file, LANGUAGE lang, string inDir, string outDir, Action<measurementInfoWindow> act)
		{
			TestSupport.WriteSettings(workDir, inDir, outDir, lang);
			using (Form1 form = new Form1())
			{
				form.Show();
				// The file must be selected before the menu click, since the window opens on the
				// selected file.
				TestSupport.Field<ListBox>(form, "filesListBox").SelectedItem = file;
				// The handler is registered before the click that opens the window; the finally
				// closes it even when an assertion in act throws, so the click can return and
				// Verify can report.
				Answer answer = Answer.On(f => f is measurementInfoWindow, f =>
				{
					try
					{
						act((measurementInfoWindow)f);
					}
					finally
					{
						f.Close();
					}
				});
				TestSupport.Field<ToolStripMenuItem>(form, "measurementInfoMenuItem").PerformClick();
				answer.Verify();
			}
		}

		static TextBox Box(measurementInfoWindow window, string name)
		{
			return TestSupport.Field<TextBox>(window, name);
		}

		[Test]
		public void ShowsTheFileWithDecelerationsInItsUnitAndTheLimits()
		{
			// The arguments give the file layout, the peak deceleration in hundredths of m/s² and
			// the peak force, so 981 is 9.81 m/s².
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.ServiceBrakeFile(223, 981, 400));
			InTestInformation("a.dat", LANGUAGE.PL, "", "", window =>
			{
				TextBox vrn = Box(window, "vrnTextBox"), service = Box(window, "mainBrakeDecelTextBox"), parking = Box(window, "parkingBrakeDecelTextBox");
				Assert.AreEqual("WA12345", vrn.Text);
				Assert.AreEqual("17:50", TestSupport.Field<DateTimePicker>(window, "testTimeDateTimePicker").Text);
				// 9.81 m/s² is 100 % of g; the file's brake is fixed.
				Assert.AreEqual((100f).ToString("0.0"), service.Text);
				Assert.IsTrue(service.ReadOnly);
				Assert.AreEqual("Anna Nowak", TestSupport.Field<ComboBox>(window, "diagnostComboBox").Text);
				Assert.AreEqual("500", Box(window, "maxForceMain_textBox").Text);
				Assert.AreEqual("50", Box(window, "mainEfficiency_textBox").Text);
				Assert.AreEqual("16", Box(window, "parkingEfficiency_textBox").Text);
				Assert.AreEqual("25", Box(window, "emergencyEfficiency_textBox").Text);

				// Clearing must empty editable fields such as the registration and parking value,
				// but the service value read from the file stays.
				parking.Text = "40";
				TestSupport.Click(window, "Wyczyść pola");
				Assert.AreEqual("", vrn.Text);
				Assert.AreEqual("", parking.Text);
				Assert.AreEqual((100f).ToString("0.0"), service.Text);
			});

			InTestInformation("a.dat", LANGUAGE.US, "", "", window =>
			{
				// In US the same 981 is shown in m/s² with two decimals rather than as a
				// percentage of g.
				Assert.AreEqual((9.81f).ToString("0.00"), Box(window, "mainBrakeDecelTextBox").Text);
				Assert.AreEqual("Service brake deceleration [m/s²]:", TestSupport.Field<Label>(window, "mainBrakeDecelLabel").Text);
			});
		}

		[Test]
		public void DecelerationThatIsNotANumberBlocksSaveAndPrint()
		{
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.ServiceBrakeFile(223, 650, 400));
			InTestInformation("a.dat", LANGUAGE.PL, "", "", window =>
			{
				Button save = TestSupport.Field<Button>(window, "saveButton"), print = TestSupport.Field<Button>(window, "printButton");
				TextBox emergency = Box(window, "emergencyBrakeDecelTextBox");
				Assert.IsTrue(save.Enabled);
				// Any non-numeric deceleration must disable both Save and Print; a valid value
				// must enable them again.
				emergency.Text = "abc";
				Assert.IsFalse(save.Enabled);
				Assert.IsFalse(print.Enabled);
				// Formatted in the current culture, so the decimal separator matches what the
				// window parses.
				emergency.Text = (12.5).ToString();
				Assert.IsTrue(save.Enabled);
				Assert.IsTrue(print.Enabled);
				Box(window, "parkingBrakeDecelTextBox").Text = "1..2";
				Assert.IsFalse(save.Enabled);
				// An empty deceleration counts as valid, unlike a malformed one such as "1..2".
				Box(window, "parkingBrakeDecelTextBox").Text = "";
				Assert.IsTrue(save.Enabled);
			});
		}

		static Bitmap PrintPage(measurementInfoWindow window)
		{
			// An A4 page in hundredths of an inch, with 100-unit margins on each side for the
			// margin bounds below.
			Bitmap page = new Bitmap(827, 1169);
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				PrintPageEventArgs args = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null);
				TestSupport.Call(window, "protocolPrintDocument_PrintPage", window, args);
			}
			return page;
		}

		static bool HasPixel(Bitmap page, int top, int bottom, Predicate<Color> match)
		{
			// Samples every second pixel in both directions over rows top up to bottom; enough to
			// find text strokes and chart lines.
			for (int y = top; y < bottom; y += 2)
				for (int x = 0; x < page.Width; x += 2)
					if (match(page.GetPixel(x, y))) return true;
			return false;
		}

		[Test]
		public void ProtocolPageAssessesTheTestAndDrawsIt()
		{
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.ServiceBrakeFile(223, 650, 400));
			File.WriteAllBytes(Path.Combine(workDir, "b.dat"), TestSupport.ServiceBrakeFile(223, 300, 600));
			InTestInformation("a.dat", LANGUAGE.PL, "", "", window =>
			{
				Bitmap page = PrintPage(window);
				resultsClass result = window.result;
				Assert.AreEqual(0, result.errCode);
				Assert.AreEqual("", result.err);
				Assert.AreEqual("Anna Nowak", result.diagnosta);
				// 650 is 6.5 m/s², which is 6.5 / 9.81 = 66.26 %, shown as 66.3.
				Assert.AreEqual((66.3f).ToString("0.0"), result.maxOpoznienieHamowania);
				Assert.AreEqual("50", result.maxOpoznienieHamowaniaOcena);
				Assert.AreEqual("16", result.maxOpoznienieHamowaniaPostojowyOcena);
				Assert.AreEqual("400", result.maxSilaNacisku);
				Assert.AreEqual("500", result.maxSilaNaciskuOcena);
				// The nonzero samples of the curve are 325, 650 and 325, so the average is 13/3 =
				// 4.33 m/s².
				Assert.AreEqual((13f / 3).ToString("0.00"), result.srednieOpoznienie);
				// Text at the top, the red force curve of the chart in the lower part.
				Assert.IsTrue(HasPixel(page, 96, 300, c => c.R < 100 && c.G < 100 && c.B < 100));
				Assert.IsTrue(HasPixel(page, 700, 1169, c => c.R > 200 && c.G < 60 && c.B < 60));
			});
			InTestInformation("b.dat", LANGUAGE.PL, "", "", window =>
			{
				// An emergency value above its minimum passes; one below fails like the service brake.
				Box(window, "emergencyBrakeDecelTextBox").Text = "30";
				PrintPage(window);
				// File b peaks at 3.0 m/s², about 30.6 % of g, below the 50 % minimum (bit 1), and
				// at force 600, above the 500 limit (bit 8).
				Assert.AreEqual(1 | 8, window.result.errCode);
				Assert.AreEqual("Hamulec roboczy: opóźnienie poniżej wymaganego; siła nacisku powyżej dopuszczalnej", window.result.err);
				Box(window, "emergencyBrakeDecelTextBox").Text = "20";
				// Called with no page, the handler must still recompute the result: 20 % is below
				// the 25 % emergency minimum, adding bit 4.
				TestSupport.Call(window, "protocolPrintDocument_PrintPage", null, null);
				Assert.AreEqual(1 | 4 | 8, window.result.errCode);
			});
		}

		[Test]
		public void SaveWritesTheEditedInformationIntoTheTestFile()
		{
			string path = Path.Combine(workDir, "a.dat");
			byte[] original = TestSupport.ServiceBrakeFile(215, 650, 400);
			File.WriteAllBytes(path, original);
			Predicate<Form> saveDialog = f => f.Text == "Zapisz plik pomiaru";
			InTestInformation("a.dat", LANGUAGE.PL, "", "", window =>
			{
				Button save = TestSupport.Field<Button>(window, "saveButton");
				Box(window, "vrnTextBox").Text = "PO9876";
				Box(window, "vehMarkTextBox").Text = "Skoda";
				TestSupport.Field<ComboBox>(window, "diagnostComboBox").SelectedIndex = 0;

				// Cancelling the save dialog must leave the file byte for byte unchanged.
				Answer cancel = Answer.On(saveDialog, f => TestSupport.Click(f, "Cancel"));
				save.PerformClick();
				cancel.Verify();
				CollectionAssert.AreEqual(original, File.ReadAllBytes(path));

				Answer accept = Answer.On(saveDialog, f => TestSupport.Click(f, "Save"));
				// After the save dialog a message box follows, which the test confirms with OK.
				Answer overwrite = Answer.On(TestSupport.IsMessageBox, f => TestSupport.Click(f, "OK"));
				save.PerformClick();
				accept.Verify();
				overwrite.Verify();

				// A course deviation longer than its 11 bytes cannot be written: the file stays.
				byte[] saved = File.ReadAllBytes(path);
				// Twelve characters, one more than the field holds.
				Box(window, "drivingDirVariationTextBox").Text = "123456789012";
				accept = Answer.On(saveDialog, f => TestSupport.Click(f, "Save"));
				// The message boxes are told apart by title, so the ordinary prompt and the error
				// box each get their own handler.
				overwrite = Answer.On(f => TestSupport.IsMessageBox(f) && f.Text != "Błąd", f => TestSupport.Click(f, "OK"));
				Answer error = Answer.On(f => TestSupport.IsMessageBox(f) && f.Text == "Błąd", f => TestSupport.Click(f, "OK"));
				save.PerformClick();
				accept.Verify();
				overwrite.Verify();
				error.Verify();
				CollectionAssert.AreEqual(saved, File.ReadAllBytes(path));
			});

			callabex520FileData back = new callabex520FileData(File.ReadAllBytes(path), path);
			// The file was written in layout 215 and comes back 8 bytes longer.
			Assert.AreEqual(original.Length + 8, File.ReadAllBytes(path).Length, "written in the 223 layout");
			Assert.AreEqual("PO9876", back.pomiarInfo.vrn);
			Assert.AreEqual("Skoda", back.pomiarInfo.vehMark);
			Assert.AreEqual(0, back.pomiarInfo.Diagnoser.Int);
			Assert.AreEqual(BRAKE_TYPE.serviceBrake, back.brakeType);
			// The curves saved back must match what ServiceBrakeFile built, rising to the peak and
			// falling back to zero.
			CollectionAssert.AreEqual(new int[] { 0, 325, 650, 325, 0, 0 }, back.accelsOrig);
			CollectionAssert.AreEqual(new int[] { 0, 200, 400, 200, 0, 0 }, back.forceOrig);
		}

		[Test]
		public void SendResultsWritesTheResFileAndFetchReadsVehicleData()
		{
			string inDir = TestSupport.NewFolder(), outDir = TestSupport.NewFolder();
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.ServiceBrakeFile(223, 650, 400));
			// The value contains a second '=', and the window must keep everything after the first
			// '=' as the type.
			File.WriteAllLines(Path.Combine(inDir, "WA12345.data"), new string[] { "[Car]", "Maker=Opel", "VehicleType=Astra=GTC" });
			string[] res = null;
			InTestInformation("a.dat", LANGUAGE.EN, inDir, outDir, window =>
			{
				Answer sent = Answer.On(TestSupport.IsMessageBox, f => TestSupport.Click(f, "OK"));
				// The handlers are called directly with a null sender; the send step shows one
				// message box, which is confirmed.
				TestSupport.Call(window, "VehicleInfoSetButton_Click", null, EventArgs.Empty);
				sent.Verify();
				res = File.ReadAllLines(Path.Combine(outDir, "WA12345.res"));

				TestSupport.Call(window, "VehicleInfoGetButton_Click", null, EventArgs.Empty);
				// Fetching writes a .query file named after the registration, then reads the
				// vehicle data from the in folder.
				Assert.IsTrue(File.Exists(Path.Combine(outDir, "WA12345.query")));
				Assert.AreEqual("Opel", Box(window, "vehMarkTextBox").Text);
				Assert.AreEqual("Astra=GTC", Box(window, "typeModelTextBox").Text);
				Assert.AreEqual("WA12345", Box(window, "vrnTextBox").Text);
			});
			CollectionAssert.Contains(res, "LicenseNo=WA12345");
			CollectionAssert.Contains(res, "InspectorName=Anna Nowak");
			CollectionAssert.Contains(res, "SBmaxMeasBrakingDec=" + (6.5f).ToString("0.0"));
			// The parking minimum is 16 % of g, 0.16 × 9.81 = 1.5696 m/s², and the emergency one
			// is 25 %, 2.4525 m/s².
			CollectionAssert.Contains(res, "PBminLimitBrakingDec=" + (1.5696).ToString("0.00"));
			CollectionAssert.Contains(res, "EBminLimitBrakingDec=" + (2.4525).ToString("0.00"));
			CollectionAssert.Contains(res, "SBmaxLimitforceAppl=500");
			CollectionAssert.Contains(res, "result=IsPass");
		}
	}
}
