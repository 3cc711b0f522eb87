/*
 * Lists the measurement files found in the working folder, draws a chart of the selected one, and
 * opens the dialogs for the working folder, the station data and the test details. The constructor
 * loads its state in a fixed order: texts from texts.ini, then settings.ini, then the station
 * file, then the file list. filePaths, filesData and the list box items are kept in the same
 * order, so one list index picks the path, the parsed data and the shown name together. Every
 * dialog gets the current language and the text table, and changes to settings or language are
 * written back to settings.ini at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace welnonix
{
    /// <summary>
    /// Okno główne: lista plików pomiarów w katalogu roboczym i wykres wybranego pliku.
    /// Otwiera okna katalogu roboczego, danych stacji i informacji o badaniu.
    /// </summary>
    public class Form1 : Form
    {
        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem workDirMenuItem;
        private ToolStripMenuItem stationMenuItem;
        private ToolStripMenuItem measurementInfoMenuItem;
        private ToolStripMenuItem languageMenuItem;
        private Panel filesPanel;
        private Label filesLabel;
        private ListBox filesListBox;
        private Panel chartPanel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Liczba wierszy tablicy tekstów (najwyższy używany wiersz to 119).
        /// </summary>
        private const int TEXT_ROWS = 120;

        /// <summary>
        /// Tablica tekstów [wiersz][(int)LANGUAGE] wczytana z pliku texts.ini obok programu.
        /// </summary>
        private string[][] textList;
        /// <summary>
        /// Current language; it picks the column of textList and is handed to the chart and to
        /// every dialog.
        /// </summary>
        private LANGUAGE lang;
        private string workDir;
        /// <summary>
        /// The two STMNet folders are only loaded, saved and passed on to the dialogs here.
        /// </summary>
        private string STMNetINDir;
        private string STMNetOUTDir;
        private StationData stationData;
        private OperatorsData[] operData;

        /// <summary>
        /// Pliki pomiarów z listy (ścieżki) i ich odczytane dane, w kolejności listy.
        /// </summary>
        private List<string> filePaths = new List<string>();
        /// <summary>
        /// Parallel to filePaths and to filesListBox.Items: entry i in each belongs to the same
        /// file.
        /// </summary>
        private List<callabex520FileData> filesData = new List<callabex520FileData>();
        /// <summary>
        /// Wybrany plik pomiaru (null - brak wyboru).
        /// </summary>
        private callabex520FileData fileData;

        /// <summary>
        /// Wczytuje teksty, ustawienia i plik stacji, a potem listę plików katalogu roboczego.
        /// </summary>
        public Form1()
        {
            // The controls must exist before the loaders run, because setTexts and refreshFileList
            // write into them.
            InitializeComponent();
            loadTexts();
            loadSettings();
            loadStation();
            // The language items are built before setTexts, which walks them to tick the current
            // language; each Tag holds the enum value that languageItem_Click reads back.
            foreach (LANGUAGE language in Enum.GetValues(typeof(LANGUAGE)))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(language.ToString());
                item.Tag = language;
                item.Click += new EventHandler(languageItem_Click);
                languageMenuItem.DropDownItems.Add(item);
            }
            setTexts();
            // This comes last because it needs workDir from loadSettings; null leaves nothing
            // selected.
            refreshFileList(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Polish texts set here are only defaults that setTexts replaces; a double click on
        /// the list reuses the test-details handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.workDirMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measurementInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filesPanel = new System.Windows.Forms.Panel();
            this.filesListBox = new System.Windows.Forms.ListBox();
            this.filesLabel = new System.Windows.Forms.Label();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.mainMenuStrip.SuspendLayout();
            this.filesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workDirMenuItem,
            this.stationMenuItem,
            this.measurementInfoMenuItem,
            this.languageMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(884, 24);
            this.mainMenuStrip.TabIndex = 0;
            // 
            // workDirMenuItem
            // 
            this.workDirMenuItem.Name = "workDirMenuItem";
            this.workDirMenuItem.Text = "&Katalog roboczy...";
            this.workDirMenuItem.Click += new System.EventHandler(this.workDirMenuItem_Click);
            // 
            // stationMenuItem
            // 
            this.stationMenuItem.Name = "stationMenuItem";
            this.stationMenuItem.Text = "&Dane stacji...";
            this.stationMenuItem.Click += new System.EventHandler(this.stationMenuItem_Click);
            // 
            // measurementInfoMenuItem
            // 
            this.measurementInfoMenuItem.Name = "measurementInfoMenuItem";
            this.measurementInfoMenuItem.Text = "&Informacje o badaniu...";
            this.measurementInfoMenuItem.Click += new System.EventHandler(this.measurementInfoMenuItem_Click);
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.Name = "languageMenuItem";
            this.languageMenuItem.Text = "&Język";
            // 
            // filesPanel
            // 
            this.filesPanel.Controls.Add(this.filesListBox);
            this.filesPanel.Controls.Add(this.filesLabel);
            this.filesPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.filesPanel.Location = new System.Drawing.Point(0, 24);
            this.filesPanel.Name = "filesPanel";
            this.filesPanel.Size = new System.Drawing.Size(220, 537);
            this.filesPanel.TabIndex = 1;
            // 
            // filesListBox
            // 
            this.filesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesListBox.IntegralHeight = false;
            this.filesListBox.Name = "filesListBox";
            this.filesListBox.TabIndex = 1;
            this.filesListBox.SelectedIndexChanged += new System.EventHandler(this.filesListBox_SelectedIndexChanged);
            this.filesListBox.DoubleClick += new System.EventHandler(this.measurementInfoMenuItem_Click);
            // 
            // filesLabel
            // 
            this.filesLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filesLabel.Name = "filesLabel";
            this.filesLabel.Size = new System.Drawing.Size(220, 20);
            this.filesLabel.TabIndex = 0;
            this.filesLabel.Text = "Pliki pomiarów:";
            // 
            // chartPanel
            // 
            this.chartPanel.BackColor = System.Drawing.Color.White;
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPanel.Name = "chartPanel";
            this.chartPanel.TabIndex = 2;
            this.chartPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.chartPanel_Paint);
            this.chartPanel.Resize += new System.EventHandler(this.chartPanel_Resize);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.chartPanel);
            this.Controls.Add(this.filesPanel);
            this.Controls.Add(this.mainMenuStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welnonix";
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.filesPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Plik ustawień (katalogi i język) w katalogu pliku stacji.
        /// </summary>
        private static string settingsPath()
        {
            // Keeps settings.ini in the same folder as the station file, wherever ConfigPath
            // points.
            return Path.Combine(Path.GetDirectoryName(ConfigPath.Get()), "settings.ini");
        }

        /// <summary>
        /// Wczytuje texts.ini: sekcja [nazwa LANGUAGE], potem wiersze "numer=tekst" ("\n" to
        /// nowa linia). Brakujący wiersz lub język daje "".
        /// </summary>
        private void loadTexts()
        {
            string[] names = Enum.GetNames(typeof(LANGUAGE));
            // Every cell starts as "" so a row or language missing from texts.ini reads as empty
            // text, never null.
            textList = new string[TEXT_ROWS][];
            for (int i = 0; i < TEXT_ROWS; i++)
            {
                textList[i] = new string[names.Length];
                for (int j = 0; j < names.Length; j++) textList[i][j] = "";
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "texts.ini");
            // Without texts.ini every caption stays empty.
            if (!File.Exists(path)) return;
            // Stays -1 until a known section header appears, so lines before any header or under
            // an unknown one are skipped.
            int column = -1;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int posEquals = line.IndexOf('=');
                int row;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The column is the name's position in Enum.GetNames, while setTexts reads it
                    // as (int)lang; the two agree as long as the enum values run 0, 1, 2... in
                    // declared order.
                    column = Array.IndexOf(names, line.Substring(1, line.Length - 2));
                }
                else if (column >= 0 && posEquals > 0 && int.TryParse(line.Substring(0, posEquals), out row) && row >= 0 && row < TEXT_ROWS)
                {
                    // Everything after the first '=' is kept, so a text may contain '='; the
                    // two-character sequence backslash-n becomes a line break.
                    textList[row][column] = line.Substring(posEquals + 1).Replace("\\n", "\n");
                }
            }
        }

        /// <summary>
        /// Wczytuje ustawienia (klucz=wartość). Brak pliku: puste katalogi, język PL.
        /// </summary>
        private void loadSettings()
        {
            workDir = STMNetINDir = STMNetOUTDir = "";
            lang = LANGUAGE.PL;
            string path = settingsPath();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int posEquals = line.IndexOf('=');
                // Lines without '=' and unknown keys leave the defaults set above.
                if (posEquals == -1) continue;
                string value = line.Substring(posEquals + 1);
                switch (line.Substring(0, posEquals))
                {
                    case "workDir": workDir = value; break;
                    case "STMNetINDir": STMNetINDir = value; break;
                    case "STMNetOUTDir": STMNetOUTDir = value; break;
                    case "lang":
                        // IsDefined matches the exact enum name, so an unknown or differently
                        // cased value keeps PL.
                        if (Enum.IsDefined(typeof(LANGUAGE), value)) lang = (LANGUAGE)Enum.Parse(typeof(LANGUAGE), value);
                        break;
                }
            }
        }

        private void saveSettings()
        {
            // The whole file is rewritten each time; lang is written by name, which is the form
            // loadSettings parses.
            File.WriteAllLines(settingsPath(), new string[] {
                "workDir=" + workDir, "STMNetINDir=" + STMNetINDir, "STMNetOUTDir=" + STMNetOUTDir, "lang=" + lang }, Encoding.UTF8);
        }

        /// <summary>
        /// Wczytuje plik stacji: StationData z pierwszych 872 bajtów, potem po jednym
        /// OperatorsData na każde 160 bajtów. Brak pliku: puste dane, brak diagnostów.
        /// </summary>
        private void loadStation()
        {
            stationData = new StationData();
            operData = new OperatorsData[0];
            string path = ConfigPath.Get();
            if (!File.Exists(path)) return;
            byte[] data = File.ReadAllBytes(path);
            // A file shorter than the 872-byte station record keeps the empty defaults.
            if (data.Length < 872) return;
            byte[] buffer = new byte[872];
            Array.Copy(data, 0, buffer, 0, buffer.Length);
            stationData = new StationData(buffer);
            // Integer division drops a trailing partial record: 1192 bytes give (1192 - 872) / 160
            // = 2 records, and 1200 bytes also give 2, with 8 bytes ignored.
            operData = new OperatorsData[(data.Length - 872) / 160];
            for (int i = 0; i < operData.Length; i++)
            {
                buffer = new byte[160];
                Array.Copy(data, 872 + i * 160, buffer, 0, buffer.Length);
                operData[i] = new OperatorsData(buffer);
            }
        }

        /// <summary>
        /// Teksty okna w wybranym języku.
        /// </summary>
        private void setTexts()
        {
            this.Text = textList[1][(int)lang];
            workDirMenuItem.Text = textList[2][(int)lang];
            stationMenuItem.Text = textList[3][(int)lang];
            measurementInfoMenuItem.Text = textList[4][(int)lang];
            languageMenuItem.Text = textList[5][(int)lang];
            filesLabel.Text = textList[6][(int)lang];
            foreach (ToolStripMenuItem item in languageMenuItem.DropDownItems)
            {
                // Ticks only the item whose Tag equals the current language.
                item.Checked = ((LANGUAGE)item.Tag == lang);
            }
        }

        /// <summary>
        /// Odczytuje pliki katalogu roboczego; na liście są tylko pliki pomiarów z próbkami.
        /// </summary>
        /// <param name="selectPath">Plik do zaznaczenia po odświeżeniu (null - żaden).</param>
        private void refreshFileList(string selectPath)
        {
            // All three lists and fileData are cleared together so their indexes cannot drift
            // apart.
            filesListBox.Items.Clear();
            filePaths.Clear();
            filesData.Clear();
            fileData = null;
            if (!string.IsNullOrEmpty(workDir) && Directory.Exists(workDir))
            {
                string[] files = Directory.GetFiles(workDir);
                // The sort is ordinal and case-insensitive, so "A.dat" comes before "b.dat"
                // whatever order the file system returns.
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string path in files)
                {
                    callabex520FileData data;
                    try
                    {
                        // Every file in the folder is read whole; one that throws while parsing is
                        // skipped.
                        data = new callabex520FileData(File.ReadAllBytes(path), path);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // Files the parser rejects come back with null accels, and files with no
                    // samples come back with an empty array; both are left off the list.
                    if (data.accels == null || data.accels.Length == 0) continue;
                    filePaths.Add(path);
                    filesData.Add(data);
                    filesListBox.Items.Add(Path.GetFileName(path));
                }
            }
            // IndexOf gives -1 for null or for a path that is no longer listed, which clears the
            // selection; a valid index raises SelectedIndexChanged, which sets fileData.
            filesListBox.SelectedIndex = filePaths.IndexOf(selectPath);
            chartPanel.Invalidate();
        }

        private void filesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list index is also an index into filesData because the two lists are filled in
            // step.
            fileData = (filesListBox.SelectedIndex >= 0) ? filesData[filesListBox.SelectedIndex] : null;
            chartPanel.Invalidate();
        }

        private void chartPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws over the whole client area and may receive a null fileData when nothing is
            // selected.
            new drawCharts(e.Graphics, new Point(0, 0), chartPanel.ClientSize, fileData, lang);
        }

        private void chartPanel_Resize(object sender, EventArgs e)
        {
            // The chart is scaled to the panel size, so a resize needs a full repaint.
            chartPanel.Invalidate();
        }

        private void workDirMenuItem_Click(object sender, EventArgs e)
        {
            // The three fields are read back after the dialog closes, however it was closed, then
            // trimmed and saved; the list is rebuilt with no selection.
            using (workingDirWindow window = new workingDirWindow(workDir, STMNetINDir, STMNetOUTDir, lang, textList))
            {
                window.ShowDialog(this);
                workDir = window.workDirTextBox.Text.Trim();
                STMNetINDir = window.STMnetINDirTextBox.Text.Trim();
                STMNetOUTDir = window.STMnetOUTDirTextBox.Text.Trim();
            }
            saveSettings();
            refreshFileList(null);
        }

        private void stationMenuItem_Click(object sender, EventArgs e)
        {
            using (stationInfoWindow window = new stationInfoWindow(operData, stationData, lang, textList))
            {
                window.ShowDialog(this);
                // Takes back the window's station and inspector data; the station file itself is
                // not written here.
                operData = window.operData;
                stationData = window.stationData;
            }
        }

        /// <summary>
        /// Informacje o badaniu wybranego pliku; po zamknięciu okna plik jest czytany ponownie.
        /// </summary>
        private void measurementInfoMenuItem_Click(object sender, EventArgs e)
        {
            // Returns when nothing is selected, which also covers a double click on an empty list.
            if (fileData == null) return;
            // The path is taken before the dialog because refreshFileList clears the lists.
            string path = filePaths[filesListBox.SelectedIndex];
            using (measurementInfoWindow window = new measurementInfoWindow(workDir, fileData, operData, stationData, lang, textList, null))
            {
                window.addSTMNETINPath(STMNetINDir);
                window.addSTMNETOUTPath(STMNetOUTDir);
                window.ShowDialog(this);
            }
            // Rereads the folder so edits the dialog saved into the file show up, then reselects
            // the same file by path.
            refreshFileList(path);
        }

        private void languageItem_Click(object sender, EventArgs e)
        {
            lang = (LANGUAGE)((ToolStripMenuItem)sender).Tag;
            saveSettings();
            setTexts();
            // The chart is repainted because drawCharts takes the language.
            chartPanel.Invalidate();
        }
    }
}
