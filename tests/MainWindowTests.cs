/*
 * UI tests that build Form1 over files and settings written by TestSupport and check the file
 * list, the chart, the dialogs and what survives a restart. Before each test SetUp points the
 * configuration at a new empty folder, so settings.ini and the station file never leak between
 * tests. Private controls and fields are reached by name through TestSupport.Field. A dialog
 * opened modally from a menu is handled with Answer.On: a predicate picks the window, the actions
 * run on it, and Verify is called once the menu click returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace welnonix.Tests
{
	[TestFixture]
	public class MainWindowTests
	{
		[SetUp]
		public void NewConfigHome()
		{
			// Each test starts with no settings and no station file.
			TestSupport.NewConfigHome();
		}

		static void ClickMenu(Form1 form, string item)
		{
			// PerformClick runs the handler at once, including any modal dialog it opens.
			TestSupport.Field<ToolStripMenuItem>(form, item).PerformClick();
		}

		static ListBox Files(Form1 form)
		{
			return TestSupport.Field<ListBox>(form, "filesListBox");
		}

		[Test]
		public void StartLoadsTextsSettingsStationAndListsTestFiles()
		{
			string workDir = TestSupport.NewFolder();
			// The two files use different layouts and are written out of name order.
			File.WriteAllBytes(Path.Combine(workDir, "b.dat"), TestSupport.ServiceBrakeFile(223, 650, 400));
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.ServiceBrakeFile(215, 300, 600));
			// A file that is not a measurement must be left off the list.
			File.WriteAllText(Path.Combine(workDir, "notes.txt"), "not a test file");
			TestSupport.WriteSettings(workDir, "", "", LANGUAGE.EN);
			TestSupport.WriteStation("SKP Test", "Jan Kowalski", "Anna Nowak");

			using (Form1 form = new Form1())
			{
				Assert.AreEqual("Welnonix - decelerometer tests", form.Text);
				// The list is sorted by name and filtered.
				CollectionAssert.AreEqual(new string[] { "a.dat", "b.dat" }, Files(form).Items);
				Assert.AreEqual("SKP Test", TestSupport.Field<StationData>(form, "stationData").Name1);
				OperatorsData[] inspectors = TestSupport.Field<OperatorsData[]>(form, "operData");
				Assert.AreEqual(2, inspectors.Length);
				Assert.AreEqual("Anna Nowak", inspectors[1].SurnameName);

				Files(form).SelectedIndex = 1;
				// b.dat is second after sorting; its 650 in hundredths reads as 6.5.
				Assert.AreEqual(6.5f, TestSupport.Field<callabex520FileData>(form, "fileData").maxAcc.value, 1e-5);
			}
		}

		/// <summary>Topmost y in the plot's columns (x from left to right) whose pixel matches.</summary>
		static int Top(Bitmap chart, int left, int right, Predicate<Color> match)
		{
			// Scans rows from the top and returns the first that has a matching pixel in the given
			// columns, or -1 if none does.
			for (int y = 0; y < chart.Height; y++)
				for (int x = left; x < right; x++)
					if (match(chart.GetPixel(x, y))) return y;
			return -1;
		}

		[Test]
		public void ChartLabelsTheForceAxisAndMarksTheDecelerationPeakInJp()
		{
			string workDir = TestSupport.NewFolder();
			// Forces from -10 N to 50 N, deceleration peaking at 4 m/s².
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.TestFile(223, 0x10, "WA1",
				new int[] { 0, 200, 400, 200, 0 }, new int[] { -10, 20, 50, 20, 0 }));
			TestSupport.WriteSettings(workDir, "", "", LANGUAGE.jp);
			using (Form1 form = new Form1())
			{
				form.Show();
				Files(form).SelectedIndex = 0;
				Panel panel = TestSupport.Field<Panel>(form, "chartPanel");
				Size size = panel.ClientSize;
				// One bitmap holds the real chart, the other only a reference label to compare
				// against.
				Bitmap chart = new Bitmap(size.Width, size.Height), label = new Bitmap(size.Width, size.Height);
				using (Graphics g = Graphics.FromImage(chart))
				{
					g.Clear(Color.White);
					TestSupport.Call(form, "chartPanel_Paint", panel, new PaintEventArgs(g, panel.ClientRectangle));
				}
				// The force axis starts at -10 N: its lowest label reads -10, drawn where the chart draws it.
				float maxX = size.Width - 50, maxY = size.Height - 50;
				using (Graphics g = Graphics.FromImage(label))
				using (Font font = new Font("Arial", 10))
				{
					g.Clear(Color.White);
					// Redrawn with the same font, colour and offset the chart uses, so matching
					// pixels show the label text and position.
					g.DrawString("-10", font, Brushes.Red, maxX + 17, maxY - 8);
				}
				for (int y = (int)maxY - 8; y < maxY + 8; y++)
					for (int x = (int)maxX + 17; x < size.Width; x++)
						Assert.AreEqual(label.GetPixel(x, y), chart.GetPixel(x, y), "force label at " + x + "," + y);

				// In % of g the curve is scaled by 10/9.81; the blue markers reach its peak.
				int curveTop = Top(chart, 51, (int)maxX, c => c.R < 60 && c.G < 60 && c.B < 60);
				int markerTop = Top(chart, 51, (int)maxX, c => c.R < 60 && c.G < 60 && c.B > 200);
				Assert.Less(curveTop, 20);
				Assert.AreEqual(curveTop, markerTop, 1);
			}
		}

		[Test]
		public void WorkingFolderIsSetThroughTheDialogAndKept()
		{
			string workDir = TestSupport.NewFolder();
			File.WriteAllBytes(Path.Combine(workDir, "a.dat"), TestSupport.ServiceBrakeFile(223, 650, 400));
			// Each flag starts at the opposite of its expected value, so passing assertions prove
			// the dialog callback really set it.
			bool closeOnMissing = true, closeOnExisting = false;
			using (Form1 form = new Form1())
			{
				form.Show();
				// A new configuration has no working folder, so the list starts empty.
				Assert.AreEqual(0, Files(form).Items.Count);
				Answer answer = Answer.On(f => f is workingDirWindow, f =>
				{
					workingDirWindow window = (workingDirWindow)f;
					Button close = TestSupport.Field<Button>(window, "closeButton");
					window.workDirTextBox.Text = Path.Combine(workDir, "missing");
					closeOnMissing = close.Enabled;
					window.workDirTextBox.Text = workDir;
					closeOnExisting = close.Enabled;
					close.PerformClick();
				});
				// The dialog callback runs while the menu handler waits on ShowDialog.
				ClickMenu(form, "workDirMenuItem");
				answer.Verify();
				Assert.IsFalse(closeOnMissing);
				Assert.IsTrue(closeOnExisting);
				CollectionAssert.AreEqual(new string[] { "a.dat" }, Files(form).Items);
			}
			// A second form reads the folder back from settings.ini.
			using (Form1 again = new Form1())
			{
				CollectionAssert.AreEqual(new string[] { "a.dat" }, Files(again).Items);
			}
		}

		[Test]
		public void StationDialogSavesAndTheStartReadsItBack()
		{
			// All flags start true so each false result must come from the dialog.
			bool saveAtStart = true, addBlank = true, addDuplicate = true, saveAfterSaving = true;
			using (Form1 form = new Form1())
			{
				form.Show();
				Answer answer = Answer.On(f => f is stationInfoWindow, f =>
				{
					Button save = TestSupport.Field<Button>(f, "saveChangesButton");
					Button add = TestSupport.Field<Button>(f, "operatorAddButton");
					TextBox inspector = TestSupport.Field<TextBox>(f, "operatorTextBox");
					saveAtStart = save.Enabled;
					TestSupport.Field<TextBox>(f, "stationName1TextBox").Text = "SKP Test";
					TestSupport.Field<TextBox>(f, "cityTextBox").Text = "Kraków";
					inspector.Text = "  ";
					addBlank = add.Enabled;
					inspector.Text = "Jan Kowalski";
					add.PerformClick();
					inspector.Text = "Jan Kowalski";
					addDuplicate = add.Enabled;
					inspector.Text = "Anna Nowak";
					add.PerformClick();
					save.PerformClick();
					saveAfterSaving = save.Enabled;
					f.Close();
				});
				ClickMenu(form, "stationMenuItem");
				answer.Verify();
			}
			Assert.IsFalse(saveAtStart);
			Assert.IsFalse(addBlank);
			Assert.IsFalse(addDuplicate);
			Assert.IsFalse(saveAfterSaving);
			// Two inspectors give 872 + 2 * 160 = 1192 bytes, the layout Form1.loadStation reads
			// back.
			Assert.AreEqual(872 + 2 * 160, new FileInfo(ConfigPath.Get()).Length);

			using (Form1 again = new Form1())
			{
				StationData station = TestSupport.Field<StationData>(again, "stationData");
				Assert.AreEqual("SKP Test", station.Name1);
				Assert.AreEqual("Kraków", station.City);
				OperatorsData[] inspectors = TestSupport.Field<OperatorsData[]>(again, "operData");
				Assert.AreEqual("Jan Kowalski", inspectors[0].SurnameName);
				Assert.AreEqual("Anna Nowak", inspectors[1].SurnameName);
			}
		}

		[Test]
		public void LanguageChoiceChangesTheTextsAndIsKept()
		{
			string dialogTitle = null;
			using (Form1 form = new Form1())
			{
				form.Show();
				// With no settings the language defaults to PL.
				Assert.AreEqual("Welnonix - pomiary opóźnieniomierza", form.Text);
				foreach (ToolStripMenuItem item in TestSupport.Field<ToolStripMenuItem>(form, "languageMenuItem").DropDownItems)
				{
					// Menu items are labelled with the enum name, so "jp" finds the Japanese item.
					if (item.Text == "jp") item.PerformClick();
				}
				Assert.AreEqual("作業フォルダ(&W)...", TestSupport.Field<ToolStripMenuItem>(form, "workDirMenuItem").Text);
				Answer answer = Answer.On(f => f is workingDirWindow, f =>
				{
					dialogTitle = f.Text;
					f.Close();
				});
				ClickMenu(form, "workDirMenuItem");
				answer.Verify();
			}
			// The dialog shows its title in the language chosen in the main window.
			Assert.AreEqual("プログラム設定", dialogTitle);
			using (Form1 again = new Form1())
			{
				// The chosen language was saved and is restored at the next start.
				Assert.AreEqual("Welnonix - 減速度計測定", again.Text);
			}
		}
	}
}
