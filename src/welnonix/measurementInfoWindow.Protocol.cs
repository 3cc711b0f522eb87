/*
 * Checks the deceleration fields while the user types, compares entered values with the minima
 * from ProcParams, and builds the test result and a one-page protocol printout. Each text-change
 * handler stores a validity flag and calls verifyFields. protocolPrintDocument_PrintPage first
 * always refills result and its error bits from the window fields and fileData. Called with a null
 * e it stops there; with a real print event it goes on to draw the station header, the vehicle and
 * brake rows, the verdict and the chart, all in points, on a single page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace welnonix {
/**
	Okno dialogowe "Informacje dotyczące badania": sprawdzanie wartości opóźnień, wyniki badania
	i wydruk protokołu.
*/
public partial class measurementInfoWindow {
	/**
	Sprawdza, czy tekst pola opóźnienia jest pusty lub jest liczbą (w bieżącej kulturze).
	@param text Tekst pola.
	@return True - wartość poprawna.
    */
	private static bool isDecelValueOk(string text) {
		double value;
		// An empty or whitespace-only field counts as valid; otherwise the decimal separator must
		// be the current culture's.
		return text.Trim().Length == 0 || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
	}

	private void mainBrakeDecelTextBox_TextChanged(object sender, EventArgs e) {
		// The three handlers differ only in the field they check and the flag they set before
		// verifyFields.
		brakeMainValOk = isDecelValueOk(mainBrakeDecelTextBox.Text);
		verifyFields();
	}

	private void parkingBrakeDecelTextBox_TextChanged(object sender, EventArgs e) {
		brakeParkValOk = isDecelValueOk(parkingBrakeDecelTextBox.Text);
		verifyFields();
	}

	private void emergencyBrakeDecelTextBox_TextChanged(object sender, EventArgs e) {
		brakeEmcyValOk = isDecelValueOk(emergencyBrakeDecelTextBox.Text);
		verifyFields();
	}

	/**
	Wymagane minimum opóźnienia hamulca w jednostce pokazanej w oknie: PL - wskaźnik w %,
	inne języki - wskaźnik x 9.81 / 100 [m/s²].
	@param brakeIdx 0 - roboczy, 1 - postojowy, 2 - awaryjny.
    */
	private double brakeMinimum(int brakeIdx) {
		// Example: coefficient 16 gives 16 in PL and 16 * 9.81 / 100 = 1.5696 in any other
		// language.
		int coef = ProcParams.Instance.getEfficiencyCoef(brakeIdx);
		return (lang == LANGUAGE.PL) ? coef : coef * 9.81 / 100.0;
	}

	private string brakeMinimumText(int brakeIdx) {
		// PL shows whole percent, the others two decimals, so 1.5696 prints as 1.57 with the
		// current culture's separator.
		return brakeMinimum(brakeIdx).ToString((lang == LANGUAGE.PL) ? "0" : "0.00");
	}

	/**
	Ocena hamulca: oceniany jest tylko hamulec z wartością i wskaźnikiem powyżej 0.
	@return False - wartość poniżej wymaganego minimum.
    */
	private bool brakePasses(string valueText, int brakeIdx) {
		double value;
		// A coefficient of 0 or less means this brake has no requirement, and an empty or
		// non-numeric entry is not judged; both count as passing.
		if (ProcParams.Instance.getEfficiencyCoef(brakeIdx) <= 0 ||
			!double.TryParse(valueText, NumberStyles.Float, CultureInfo.CurrentCulture, out value)) {
			return true;
		}
		// The entry is compared in the unit the window shows: for coefficient 50 outside PL the
		// minimum is 4.905, so "4.8" fails and "5" passes.
		return value >= brakeMinimum(brakeIdx);
	}

	/**
	Rysuje tekst w prostokącie, łamiąc go na kolejne linie.
	@return Liczba zajętych linii (co najmniej 1).
    */
	private static int drawWrapped(Graphics g, string text, Font font, RectangleF rect) {
		int chars, lines;
		// Measured in the same rectangle size as the draw, so the line count matches what
		// DrawString wraps to.
		g.MeasureString(text, font, rect.Size, StringFormat.GenericDefault, out chars, out lines);
		g.DrawString(text, font, Brushes.Black, rect);
		// Empty text still counts as one line, so callers that add (lines - 1) line heights move
		// down by nothing.
		return Math.Max(lines, 1);
	}

	/**
	Wypełnia result danymi okna i ocenia wynik; z prawdziwym e rysuje też stronę protokołu.
	Wywołane z (null, null) przez VehicleInfoSetButton_Click tylko wypełnia result.
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
    */
	private void protocolPrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
		int l = (int)lang;
		// Cleared first because errCode is built with |= and would otherwise keep bits from an
		// earlier call.
		result.clear();
		result.diagnosta = diagnostComboBox.Text;
		result.maxOpoznienieHamowania = mainBrakeDecelTextBox.Text;
		result.maxOpoznienieHamowaniaOcena = brakeMinimumText(0);
		result.maxOpoznienieHamowaniaPostojowy = parkingBrakeDecelTextBox.Text;
		result.maxOpoznienieHamowaniaPostojowyOcena = brakeMinimumText(1);
		result.maxOpoznienieHamowaniaAwaryjny = emergencyBrakeDecelTextBox.Text;
		result.maxOpoznienieHamowaniaAwaryjnyOcena = brakeMinimumText(2);
		// The limit from ProcParams is multiplied by 10 before use: a limit of 50 gives 500,
		// compared directly with fileData.maxForce.value. fileData must not be null here.
		int maxForce = ProcParams.Instance.getMaxAccetableForce(ProcParams.Instance.getBrakeTypeIdx()) * 10;
		result.maxSilaNacisku = fileData.maxForce.value.ToString("0");
		result.maxSilaNaciskuOcena = "" + maxForce;
		result.srednieOpoznienie = fileData.avgAcc.value.ToString("0.00");
		result.maxOdchylenie = drivingDirVariationTextBox.Text;
		result.maxOdchylenieOcena = "";

		// Bity errCode: 1 - roboczy, 2 - postojowy, 4 - awaryjny, 8 - siła nacisku.
		List<string> failed = new List<string>();
		// Brake i sets bit 1 << i: a failing main brake plus an exceeded force gives errCode 1 | 8
		// = 9.
		string[] values = { result.maxOpoznienieHamowania, result.maxOpoznienieHamowaniaPostojowy, result.maxOpoznienieHamowaniaAwaryjny };
		for (int i = 0; i < 3; i++) {
			if (!brakePasses(values[i], i)) {
				result.errCode |= 1 << i;
				failed.Add(textList[81 + i][l] + ": " + textList[55][l]);
			}
		}
		// A limit of 0 means the force is not judged.
		if (maxForce > 0 && fileData.maxForce.value > maxForce) {
			result.errCode |= 8;
			failed.Add(textList[56][l]);
		}
		// Joins the failure texts with "; " and is empty when everything passed, which decides
		// whether the failure box is printed.
		result.err = string.Join("; ", failed.ToArray());

		// With no print event only the result fields are filled.
		if (e == null) {
			return;
		}

		// Strona rysowana w punktach, marginesy przeliczone z setnych części cala: w domyślnej
		// jednostce Display wydruk pod Mono stawia tekst 100/72 razy za daleko od początku strony.
		Graphics g = e.Graphics;
		g.PageUnit = GraphicsUnit.Point;
		Font font = new Font("Arial", 10);
		Font bold = new Font("Arial", 10, FontStyle.Bold);
		Brush brush = Brushes.Black;
		// MarginBounds is in hundredths of an inch and a point is 1/72 inch, so 0.72 converts: a
		// 100-unit margin becomes 72 points.
		float x = e.MarginBounds.Left * 0.72f;
		float y = e.MarginBounds.Top * 0.72f;
		float width = e.MarginBounds.Width * 0.72f;
		float bottom = e.MarginBounds.Bottom * 0.72f;
		float lineHeight = font.GetHeight(g) + 3;

		// Tytuł w szerokości marginesów: długi (np. BG) łamie się na drugą linię, a treść schodzi o jej wysokość.
		Font titleFont = new Font("Arial", 14, FontStyle.Bold);
		// Shifts by one title height per extra wrapped line, plus two text lines of space below.
		y += (drawWrapped(g, textList[47][l], titleFont, new RectangleF(x, y, width, bottom - y)) - 1) * titleFont.GetHeight(g) + 2 * lineHeight;
		// Trimming postal code plus city removes the stray space when one of them is empty.
		foreach (string line in new string[] { stationData.Name1, stationData.Name2, stationData.Street,
			(stationData.PostalCode + " " + stationData.City).Trim(), textList[27][l] + " " + stationData.Phone }) {
			g.DrawString(line, bold, brush, x, y);
			y += lineHeight;
		}
		y += lineHeight;

		// A row with three entries also prints a required minimum; the null row marks where the
		// header of that column goes.
		string[][] rows = {
			new string[] { testDateLabel.Text, testDateDateTimePicker.Value.ToShortDateString() },
			new string[] { testTimeLabel.Text, testTimeDateTimePicker.Value.ToShortTimeString() },
			new string[] { vrnLabel.Text, vrnTextBox.Text },
			new string[] { firstVehRegisterLabel.Text, firstVehRegisterComboBox.Text },
			new string[] { vehKindLabel.Text, vehKindComboBox.Text },
			new string[] { vehMarkLabel.Text, vehMarkTextBox.Text },
			new string[] { typeModelLabel.Text, typeModelTextBox.Text },
			new string[] { vehDistanceLabel.Text, vehDistanceTextBox.Text },
			new string[] { diagnostLabel.Text, result.diagnosta },
			new string[] { brakeKindLabel.Text, brakeKindComboBox.Text + ", " + LaunchTypeComboBox.Text + ", " + leverTypeComboBox.Text },
			null,
			new string[] { mainBrakeDecelLabel.Text, result.maxOpoznienieHamowania, result.maxOpoznienieHamowaniaOcena },
			new string[] { parkingBrakeDecelLabel.Text, result.maxOpoznienieHamowaniaPostojowy, result.maxOpoznienieHamowaniaPostojowyOcena },
			new string[] { emergencyBrakeDecelLabel.Text, result.maxOpoznienieHamowaniaAwaryjny, result.maxOpoznienieHamowaniaAwaryjnyOcena },
			new string[] { textList[49][l], result.maxSilaNacisku, result.maxSilaNaciskuOcena },
			new string[] { textList[51][l], result.srednieOpoznienie },
			new string[] { drivingDirVariationLabel.Text, result.maxOdchylenie }
		};
		// Kolumna wartości za najszerszą etykietą, kolumna minimów za najszerszą wartością z minimum,
		// aby w żadnym języku etykieta nie nachodziła na wartość ani wartość na minimum.
		float labelWidth = 0, valueWidth = 0;
		foreach (string[] row in rows) {
			if (row == null) continue;
			labelWidth = Math.Max(labelWidth, g.MeasureString(row[0], font).Width);
			// Only rows with a minimum set the value width, so a long two-column value such as the
			// brake description wraps instead of pushing the minimum column right.
			if (row.Length > 2) valueWidth = Math.Max(valueWidth, g.MeasureString(row[1], bold).Width);
		}
		// Gaps of 10 and 20 points separate the label, value and minimum columns.
		float valueX = x + labelWidth + 10, minimumX = valueX + valueWidth + 20;
		foreach (string[] row in rows) {
			if (row == null) {
				// Nagłówek kolumny wymaganych wartości.
				g.DrawString(textList[48][l] + " / " + textList[50][l], font, brush, new RectangleF(minimumX, y, x + width - minimumX, 2 * lineHeight));
				y += lineHeight;
			}
			else {
				g.DrawString(row[0], font, brush, x, y);
				if (row.Length > 2) g.DrawString(row[2], font, brush, minimumX, y);
				// Długa wartość (np. opis hamulca) łamie się do prawego marginesu, a kolejne wiersze schodzą niżej.
				y += (drawWrapped(g, row[1], bold, new RectangleF(valueX, y, x + width - valueX, bottom - y)) - 1) * bold.GetHeight(g);
			}
			y += lineHeight;
		}
		y += lineHeight;
		// Row 53 is shown when no error bit is set, row 54 otherwise.
		g.DrawString(textList[52][l] + " " + textList[(result.errCode == 0) ? 53 : 54][l], new Font("Arial", 12, FontStyle.Bold), brush, x, y);
		y += 1.5f * lineHeight;
		if (result.err.Length > 0) {
			// Failure texts get a fixed three-line box; longer text is cut off by the rectangle.
			g.DrawString(result.err, font, brush, new RectangleF(x, y, width, 3 * lineHeight));
			y += 3 * lineHeight;
		}

		// Wykres w dolnej części strony.
		y += lineHeight;
		// The chart gets whatever height is left between the current line and the bottom margin.
		new drawCharts(g, new Point((int)x, (int)y), new Size((int)width, (int)(bottom - y)), fileData, lang);
		// The protocol is always one page.
		AnotherPage = false;
		e.HasMorePages = AnotherPage;
	}
}
}
