/*
 * A Windows Forms dialog that shows a station's details and its list of operator names, lets the
 * user edit them, and writes the result to the configuration file. The constructor stores the
 * station record, operator array, language and text table, and the Load handler copies them into
 * the controls, skipping operators with empty names. Edits to the six station text boxes, and each
 * add or delete in the list, call dataChanged. It compares the trimmed control contents with the
 * stored records, and Save is enabled only while they differ. A successful save overwrites the
 * stored records with the form's contents, so later comparisons use what was last saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace welnonix
{
    /// <summary>
    /// Formatka okna danych stacji diagnostycznej 
    /// </summary>
    public class stationInfoWindow : Form
    {
        private Panel stationNamePanel;
        private TextBox stationName2TextBox;
        private TextBox stationName1TextBox;
        private Label stationNameLabel;
        private Panel streetPanel;
        private Label streetNameLabel;
        private TextBox streetNameTextBox;
        private Panel postalCodePanel;
        private TextBox postalCodeTextBox;
        private Label postalCodeLabel;
        private Panel cityPanel;
        private TextBox cityTextBox;
        private Label cityLabel;
        private Panel phoneNumberPanel;
        private TextBox phoneNumberTextBox;
        private Label phoneNumberLabel;
        /// <summary>
        /// Holds one item per operator name in its single column. Until saving, its items, not
        /// operData, are the working copy that the user edits.
        /// </summary>
        private ListView operatorsListView;
        private ColumnHeader operatorsColumn;
        private Label operatorLabel;
        private TextBox operatorTextBox;
        private Button operatorAddButton;
        private Button operatorDeleteButton;
        private Panel mainPanel;
        private Button saveChangesButton;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Tablica (lista) operatorów - struktura OperatorsData
        /// </summary>
        public OperatorsData[] operData;
        /// <summary>
        /// Dane stacji diagnostycznej - struktura StationData
        /// </summary>
        public StationData stationData;

        /// <summary>
        /// Tablica tekstów - wczytana z zewnątrz - w zależności od języka
        /// </summary>
        private string[][] txt;
        /// <summary>
        /// Aktualny język - ustawiony na trzymane z zewnątrz ustawienie
        /// </summary>
        private LANGUAGE lang;

        /// <summary>
        /// Konstruktor formatki okna "Informacje o stacji kontroli pojazdów"
        /// Ustawia wprowadzone pola operatorsData i StationData.
        /// Uruchamia procedurę InitializeComponent() (wymagana dla każdej formatki). 
        /// </summary>
        /// <param name="operData">Tablica ze strukturami danych operatorów.</param>
        /// <param name="stationData">Struktura danych stacji.</param>
        /// <param name="progLang">Ustawiony w programie język</param>
        /// <param name="textList">Lista tekstów formatek</param>
        public stationInfoWindow(OperatorsData[] operData, StationData stationData, 
            LANGUAGE progLang, string[][] textList)
        {
            // The fields are assigned after the controls are built. Nothing reads them until Load
            // fires, when the form is first shown.
            this.InitializeComponent();
            this.operData = operData;
            this.stationData = stationData;
            this.txt = textList;
            this.lang = progLang;
        }

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        /// <param name="disposing">True - zwalnianie zasobów zarządzanych</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control starts with fixed Polish texts, which setLanguage replaces in Load. Add,
        /// Delete and Save start disabled. The MaxLength values cap typed input: 46 characters for
        /// the names, street and city, 8 for the postal code, 26 for the phone and 40 for an
        /// operator.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(stationInfoWindow));
            this.stationNamePanel = new System.Windows.Forms.Panel();
            this.stationName2TextBox = new System.Windows.Forms.TextBox();
            this.stationName1TextBox = new System.Windows.Forms.TextBox();
            this.stationNameLabel = new System.Windows.Forms.Label();
            this.streetPanel = new System.Windows.Forms.Panel();
            this.streetNameTextBox = new System.Windows.Forms.TextBox();
            this.streetNameLabel = new System.Windows.Forms.Label();
            this.postalCodePanel = new System.Windows.Forms.Panel();
            this.postalCodeTextBox = new System.Windows.Forms.TextBox();
            this.postalCodeLabel = new System.Windows.Forms.Label();
            this.cityPanel = new System.Windows.Forms.Panel();
            this.cityTextBox = new System.Windows.Forms.TextBox();
            this.cityLabel = new System.Windows.Forms.Label();
            this.phoneNumberPanel = new System.Windows.Forms.Panel();
            this.phoneNumberTextBox = new System.Windows.Forms.TextBox();
            this.phoneNumberLabel = new System.Windows.Forms.Label();
            this.operatorsListView = new System.Windows.Forms.ListView();
            this.operatorsColumn = new System.Windows.Forms.ColumnHeader();
            this.operatorLabel = new System.Windows.Forms.Label();
            this.operatorTextBox = new System.Windows.Forms.TextBox();
            this.operatorAddButton = new System.Windows.Forms.Button();
            this.operatorDeleteButton = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.saveChangesButton = new System.Windows.Forms.Button();
            this.stationNamePanel.SuspendLayout();
            this.streetPanel.SuspendLayout();
            this.postalCodePanel.SuspendLayout();
            this.cityPanel.SuspendLayout();
            this.phoneNumberPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // stationNamePanel
            // 
            this.stationNamePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stationNamePanel.Controls.Add(this.stationName2TextBox);
            this.stationNamePanel.Controls.Add(this.stationName1TextBox);
            this.stationNamePanel.Controls.Add(this.stationNameLabel);
            this.stationNamePanel.Location = new System.Drawing.Point(12, 9);
            this.stationNamePanel.Name = "stationNamePanel";
            this.stationNamePanel.Size = new System.Drawing.Size(511, 51);
            this.stationNamePanel.TabIndex = 0;
            // 
            // stationName2TextBox
            // 
            this.stationName2TextBox.Location = new System.Drawing.Point(131, 24);
            this.stationName2TextBox.MaxLength = 46;
            this.stationName2TextBox.Name = "stationName2TextBox";
            this.stationName2TextBox.Size = new System.Drawing.Size(373, 21);
            this.stationName2TextBox.TabIndex = 2;
            this.stationName2TextBox.TextChanged += new System.EventHandler(this.compareData);
            // 
            // stationName1TextBox
            // 
            this.stationName1TextBox.Location = new System.Drawing.Point(131, 1);
            this.stationName1TextBox.MaxLength = 46;
            this.stationName1TextBox.Name = "stationName1TextBox";
            this.stationName1TextBox.Size = new System.Drawing.Size(373, 21);
            this.stationName1TextBox.TabIndex = 1;
            this.stationName1TextBox.TextChanged += new System.EventHandler(this.compareData);
            // 
            // stationNameLabel
            // 
            this.stationNameLabel.AutoSize = true;
            this.stationNameLabel.Location = new System.Drawing.Point(3, 3);
            this.stationNameLabel.Name = "stationNameLabel";
            this.stationNameLabel.Size = new System.Drawing.Size(79, 15);
            this.stationNameLabel.TabIndex = 0;
            this.stationNameLabel.Text = "Nazwa stacji:";
            // 
            // streetPanel
            // 
            this.streetPanel.Controls.Add(this.streetNameTextBox);
            this.streetPanel.Controls.Add(this.streetNameLabel);
            this.streetPanel.Location = new System.Drawing.Point(12, 62);
            this.streetPanel.Name = "streetPanel";
            this.streetPanel.Size = new System.Drawing.Size(511, 29);
            this.streetPanel.TabIndex = 1;
            // 
            // streetNameTextBox
            // 
            this.streetNameTextBox.Location = new System.Drawing.Point(131, 2);
            this.streetNameTextBox.MaxLength = 46;
            this.streetNameTextBox.Name = "streetNameTextBox";
            this.streetNameTextBox.Size = new System.Drawing.Size(373, 21);
            this.streetNameTextBox.TabIndex = 3;
            this.streetNameTextBox.TextChanged += new System.EventHandler(this.compareData);
            // 
            // streetNameLabel
            // 
            this.streetNameLabel.AutoSize = true;
            this.streetNameLabel.Location = new System.Drawing.Point(3, 4);
            this.streetNameLabel.Name = "streetNameLabel";
            this.streetNameLabel.Size = new System.Drawing.Size(38, 15);
            this.streetNameLabel.TabIndex = 0;
            this.streetNameLabel.Text = "Ulica:";
            // 
            // postalCodePanel
            // 
            this.postalCodePanel.Controls.Add(this.postalCodeTextBox);
            this.postalCodePanel.Controls.Add(this.postalCodeLabel);
            this.postalCodePanel.Location = new System.Drawing.Point(12, 94);
            this.postalCodePanel.Name = "postalCodePanel";
            this.postalCodePanel.Size = new System.Drawing.Size(245, 29);
            this.postalCodePanel.TabIndex = 2;
            // 
            // postalCodeTextBox
            // 
            this.postalCodeTextBox.Location = new System.Drawing.Point(131, 2);
            this.postalCodeTextBox.MaxLength = 8;
            this.postalCodeTextBox.Name = "postalCodeTextBox";
            this.postalCodeTextBox.Size = new System.Drawing.Size(107, 21);
            this.postalCodeTextBox.TabIndex = 1;
            this.postalCodeTextBox.TextChanged += new System.EventHandler(this.compareData);
            // 
            // postalCodeLabel
            // 
            this.postalCodeLabel.AutoSize = true;
            this.postalCodeLabel.Location = new System.Drawing.Point(3, 4);
            this.postalCodeLabel.Name = "postalCodeLabel";
            this.postalCodeLabel.Size = new System.Drawing.Size(85, 15);
            this.postalCodeLabel.TabIndex = 0;
            this.postalCodeLabel.Text = "Kod pocztowy:";
            // 
            // cityPanel
            // 
            this.cityPanel.Controls.Add(this.cityTextBox);
            this.cityPanel.Controls.Add(this.cityLabel);
            this.cityPanel.Location = new System.Drawing.Point(258, 94);
            this.cityPanel.Name = "cityPanel";
            this.cityPanel.Size = new System.Drawing.Size(265, 29);
            this.cityPanel.TabIndex = 3;
            // 
            // cityTextBox
            // 
            this.cityTextBox.Location = new System.Drawing.Point(47, 2);
            this.cityTextBox.MaxLength = 46;
            this.cityTextBox.Name = "cityTextBox";
            this.cityTextBox.Size = new System.Drawing.Size(211, 21);
            this.cityTextBox.TabIndex = 3;
            this.cityTextBox.TextChanged += new System.EventHandler(this.compareData);
            // 
            // cityLabel
            // 
            this.cityLabel.AutoSize = true;
            this.cityLabel.Location = new System.Drawing.Point(3, 4);
            this.cityLabel.Name = "cityLabel";
            this.cityLabel.Size = new System.Drawing.Size(47, 15);
            this.cityLabel.TabIndex = 0;
            this.cityLabel.Text = "Miasto:";
            // 
            // phoneNumberPanel
            // 
            this.phoneNumberPanel.Controls.Add(this.phoneNumberTextBox);
            this.phoneNumberPanel.Controls.Add(this.phoneNumberLabel);
            this.phoneNumberPanel.Location = new System.Drawing.Point(12, 125);
            this.phoneNumberPanel.Name = "phoneNumberPanel";
            this.phoneNumberPanel.Size = new System.Drawing.Size(511, 29);
            this.phoneNumberPanel.TabIndex = 4;
            // 
            // phoneNumberTextBox
            // 
            this.phoneNumberTextBox.Location = new System.Drawing.Point(131, 2);
            this.phoneNumberTextBox.MaxLength = 26;
            this.phoneNumberTextBox.Name = "phoneNumberTextBox";
            this.phoneNumberTextBox.Size = new System.Drawing.Size(373, 21);
            this.phoneNumberTextBox.TabIndex = 3;
            this.phoneNumberTextBox.TextChanged += new System.EventHandler(this.compareData);
            // 
            // phoneNumberLabel
            // 
            this.phoneNumberLabel.AutoSize = true;
            this.phoneNumberLabel.Location = new System.Drawing.Point(3, 4);
            this.phoneNumberLabel.Name = "phoneNumberLabel";
            this.phoneNumberLabel.Size = new System.Drawing.Size(70, 15);
            this.phoneNumberLabel.TabIndex = 0;
            this.phoneNumberLabel.Text = "Nr telefonu:";
            // 
            // operatorsListView
            // 
            this.operatorsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.operatorsColumn});
            this.operatorsListView.FullRowSelect = true;
            this.operatorsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.operatorsListView.HideSelection = false;
            this.operatorsListView.Location = new System.Drawing.Point(12, 160);
            this.operatorsListView.Name = "operatorsListView";
            this.operatorsListView.Size = new System.Drawing.Size(214, 146);
            this.operatorsListView.TabIndex = 5;
            this.operatorsListView.UseCompatibleStateImageBehavior = false;
            this.operatorsListView.View = System.Windows.Forms.View.Details;
            this.operatorsListView.SelectedIndexChanged += new System.EventHandler(this.operatorsListView_SelectedIndexChanged);
            // 
            // operatorsColumn
            // 
            this.operatorsColumn.Width = 210;
            // 
            // operatorLabel
            // 
            this.operatorLabel.AutoSize = true;
            this.operatorLabel.Location = new System.Drawing.Point(232, 160);
            this.operatorLabel.Name = "operatorLabel";
            this.operatorLabel.Size = new System.Drawing.Size(149, 15);
            this.operatorLabel.TabIndex = 6;
            this.operatorLabel.Text = "Imię i nazwisko diagnosty:";
            // 
            // operatorTextBox
            // 
            this.operatorTextBox.Location = new System.Drawing.Point(235, 178);
            this.operatorTextBox.MaxLength = 40;
            this.operatorTextBox.Name = "operatorTextBox";
            this.operatorTextBox.Size = new System.Drawing.Size(288, 21);
            this.operatorTextBox.TabIndex = 7;
            this.operatorTextBox.TextChanged += new System.EventHandler(this.operatorTextBox_TextChanged);
            // 
            // operatorAddButton
            // 
            this.operatorAddButton.Enabled = false;
            this.operatorAddButton.Location = new System.Drawing.Point(235, 205);
            this.operatorAddButton.Name = "operatorAddButton";
            this.operatorAddButton.Size = new System.Drawing.Size(75, 24);
            this.operatorAddButton.TabIndex = 8;
            this.operatorAddButton.Text = "&Dodaj";
            this.operatorAddButton.UseVisualStyleBackColor = true;
            this.operatorAddButton.Click += new System.EventHandler(this.operatorAddButton_Click);
            // 
            // operatorDeleteButton
            // 
            this.operatorDeleteButton.Enabled = false;
            this.operatorDeleteButton.Location = new System.Drawing.Point(235, 235);
            this.operatorDeleteButton.Name = "operatorDeleteButton";
            this.operatorDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.operatorDeleteButton.TabIndex = 9;
            this.operatorDeleteButton.Text = "&Usuń";
            this.operatorDeleteButton.UseVisualStyleBackColor = true;
            this.operatorDeleteButton.Click += new System.EventHandler(this.operatorDeleteButton_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.saveChangesButton);
            this.mainPanel.Controls.Add(this.stationNamePanel);
            this.mainPanel.Controls.Add(this.streetPanel);
            this.mainPanel.Controls.Add(this.operatorDeleteButton);
            this.mainPanel.Controls.Add(this.postalCodePanel);
            this.mainPanel.Controls.Add(this.operatorAddButton);
            this.mainPanel.Controls.Add(this.cityPanel);
            this.mainPanel.Controls.Add(this.operatorTextBox);
            this.mainPanel.Controls.Add(this.phoneNumberPanel);
            this.mainPanel.Controls.Add(this.operatorLabel);
            this.mainPanel.Controls.Add(this.operatorsListView);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(533, 319);
            this.mainPanel.TabIndex = 10;
            // 
            // saveChangesButton
            // 
            this.saveChangesButton.Enabled = false;
            this.saveChangesButton.Location = new System.Drawing.Point(339, 270);
            this.saveChangesButton.Name = "saveChangesButton";
            this.saveChangesButton.Size = new System.Drawing.Size(184, 36);
            this.saveChangesButton.TabIndex = 0;
            this.saveChangesButton.Text = "&Zapisz";
            this.saveChangesButton.UseVisualStyleBackColor = true;
            this.saveChangesButton.Click += new System.EventHandler(this.saveChangesButton_Click);
            // 
            // stationInfoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 316);
            this.Controls.Add(this.mainPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(549, 355);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(549, 355);
            this.Name = "stationInfoWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informacje o stacji kontroli pojazdów";
            this.Load += new System.EventHandler(this.stationInfoWindow_Load);
            this.stationNamePanel.ResumeLayout(false);
            this.stationNamePanel.PerformLayout();
            this.streetPanel.ResumeLayout(false);
            this.streetPanel.PerformLayout();
            this.postalCodePanel.ResumeLayout(false);
            this.postalCodePanel.PerformLayout();
            this.cityPanel.ResumeLayout(false);
            this.cityPanel.PerformLayout();
            this.phoneNumberPanel.ResumeLayout(false);
            this.phoneNumberPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wczytanie przy starcie
        /// Ustawia język, wpisuje dane do odpowiednich pól, ustawia puste i nieaktywne pola dodawania i usuwania. 
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void stationInfoWindow_Load(object sender, EventArgs e)
        {
            // Runs first so the labels show the chosen language before the data is filled in. It
            // throws IndexOutOfRangeException if txt has fewer than 32 rows or a row is too short
            // for the language index.
            setLanguage();

            // Each assignment fires TextChanged and so compareData. The operator list is still
            // empty at this point, so the count check in dataChanged can report a change. With two
            // stored operators, for example, 2 != 0 enables Save.
            this.stationName1TextBox.Text = this.stationData.Name1;
            this.stationName2TextBox.Text = this.stationData.Name2;
            this.streetNameTextBox.Text = this.stationData.Street;
            this.postalCodeTextBox.Text = this.stationData.PostalCode;
            this.cityTextBox.Text = this.stationData.City;
            this.phoneNumberTextBox.Text = this.stationData.Phone;
            // Operators with a null or empty SurnameName are not listed. dataChanged ignores them
            // in the same way.
            foreach (OperatorsData oper in this.operData)
            {
                if (!string.IsNullOrEmpty(oper.SurnameName))
                {
                    this.operatorsListView.Items.Add(oper.SurnameName);
                }
            }
            // Undoes any Save enabling caused by the assignments above, so the dialog opens with
            // nothing to save.
            this.saveChangesButton.Enabled = false;
            // Reuses the selection handler so Delete is re-evaluated whenever the list loses
            // focus, not only when the selection changes.
            this.operatorsListView.LostFocus += this.operatorsListView_SelectedIndexChanged;
        }


        /// <summary>
        /// Odznaczenie - ustawia dostępność akcji "Usuń"
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void operatorsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is available only while at least one row is selected.
            this.operatorDeleteButton.Enabled = this.operatorsListView.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Ustawia dostępność akcji "Dodaj" gdy wpisano coś w polu imienia operatora 
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void operatorTextBox_TextChanged(object sender, EventArgs e)
        {
            // operatorNotInList returns true when the trimmed name may be added (non-empty and not
            // yet listed), so Add is enabled exactly then. The duplicate check is an exact,
            // case-sensitive match.
            this.operatorAddButton.Enabled = this.operatorNotInList(this.operatorTextBox.Text.Trim());
        }

        /// <summary>
        /// Dodaje zawartość pola nazwisk do listy 
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void operatorAddButton_Click(object sender, EventArgs e)
        {
            // Add is enabled only for a trimmed, non-empty, unlisted name, so this check mainly
            // guards against a stray call. Clear then fires TextChanged, which disables Add again
            // because the text is empty.
            if (this.operatorTextBox.Text.Length > 0)
            {
                this.operatorsListView.Items.Add(this.operatorTextBox.Text.Trim());
                this.operatorTextBox.Clear();
                this.saveChangesButton.Enabled = this.dataChanged();
            }
        }

        /// <summary>
        /// Usuwa z listy wszystko co jest zaznaczone. 
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void operatorDeleteButton_Click(object sender, EventArgs e)
        {
            if (this.operatorsListView.Items.Count > 0)
            {
                if (this.operatorsListView.SelectedIndices.Count > 0)
                {
                    // Removes from the highest selected index down, so each removal leaves the
                    // lower indices still to be removed unchanged. With rows 1 and 3 selected, row
                    // 3 goes first and then row 1. Going the other way, the second removal would
                    // hit the row that was originally at index 4.
                    for (int i = this.operatorsListView.SelectedIndices.Count-1; i >= 0; i--)
                    {
                        this.operatorsListView.Items.RemoveAt(this.operatorsListView.SelectedIndices[i]);
                    }
                }
            }
            // Leaves nothing selected, so Delete stays disabled until a new selection is made.
            // Save is then recomputed against the shorter list.
            this.operatorsListView.SelectedItems.Clear();
            this.operatorsListView.SelectedIndices.Clear();
            this.operatorDeleteButton.Enabled = false;
            this.saveChangesButton.Enabled = this.dataChanged();
        }

        /// <summary>
        /// Sprawdza czy wpisane nazwisko można dodać do listy (nie jest puste i nie ma go jeszcze na liście). 
        /// </summary>
        /// <param name="operatorName">Nazwisko do sprawdzenia.</param>
        /// <returns>True - niepuste i nie ma na liście, False - puste lub jest na liście</returns>
        private bool operatorNotInList(string operatorName)
        {
            // An empty name counts as not addable. In dataChanged, this also means a stored empty
            // name never counts as missing from the list.
            if (string.IsNullOrEmpty(operatorName)) return false;

            bool found = false;
            // A linear scan of the first column using an ordinal, case-sensitive comparison, so
            // "anna" and "Anna" are different names. The loop stops once a match is found.
            for (int i = 0; i < this.operatorsListView.Items.Count; i++)
            {
                if (found) break;
                if (operatorName.Equals(this.operatorsListView.Items[i].SubItems[0].Text)) found=true;
            }
            // True means "absent", false means "present or empty".
            return !found;
        }

        /// <summary>
        /// Sprawdza czy strona zawiera różne dane niż na wejściu
        /// </summary>
        /// <returns>True - coś zostało zmienione, false wszystko jest starym stanem</returns>
        private bool dataChanged()
        {
            // Checks stop at the first difference. Box texts are trimmed, but stored values are
            // compared as they are. A stored "ABC " against a box showing "ABC" therefore counts
            // as changed, until a save stores the trimmed value.
            bool result = (string.Equals(this.stationData.Name1, this.stationName1TextBox.Text.Trim()) == false);
            if (result == false)
                result = (string.Equals(this.stationData.Name2, this.stationName2TextBox.Text.Trim()) == false);
            if (result == false)
                result = (string.Equals(this.stationData.Street, this.streetNameTextBox.Text.Trim()) == false);
            if (result == false)
                result = (string.Equals(this.stationData.PostalCode, this.postalCodeTextBox.Text.Trim()) == false);
            if (result == false)
                result = (string.Equals(this.cityTextBox.Text.Trim(), this.stationData.City) == false);
            if (result == false)
                result = (string.Equals(this.phoneNumberTextBox.Text.Trim(), this.stationData.Phone) == false);
            if (result == false)
                result = (this.operData.Count(o => !string.IsNullOrEmpty(o.SurnameName)) != this.operatorsListView.Items.Count);
            // Runs only when every earlier check found no difference. It looks for a stored
            // non-empty name that is absent from the list. Stored A and B against listed A and C
            // gives equal counts, but B is absent, so the result is true.
            for (int i = 0; i < this.operData.Length; i++)
            {
                if (result == true) break; // pierwszy raz wychodzi tu
                result = this.operatorNotInList(this.operData[i].SurnameName);
            }
            return result;
        }

        /// <summary>
        /// Procedura do compareData - która uruchamiana jest dla zdarzeń do TextChanged .
        /// Skutkuje sprawdzeniem modyfikacji - a tym samym odblokowaniem klawisza Zapisz.
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void compareData(object sender, EventArgs e)
        {
            // The shared TextChanged handler for all six station text boxes.
            this.saveChangesButton.Enabled = this.dataChanged();
        }

        /// <summary>
        /// Zapis wprowadzonych zmian do pliku konfiguracji. W przypadku:
        /// Niepowodzenia - pojawia się komunikat.
        /// </summary>
        /// <returns>True - udało się zapisać. False - nie udało się zapisać.</returns>
        private bool saveConfig()
        {
            bool result = true;
            byte[] buffer;
            // The stored records take the trimmed form values before the file is opened, and they
            // keep these values whether or not the write succeeds.
            this.stationData.Name1 = this.stationName1TextBox.Text.Trim();
            this.stationData.Name2 = this.stationName2TextBox.Text.Trim();
            this.stationData.City = this.cityTextBox.Text.Trim();
            this.stationData.Street = this.streetNameTextBox.Text.Trim();
            this.stationData.PostalCode = this.postalCodeTextBox.Text.Trim();
            this.stationData.Phone = this.phoneNumberTextBox.Text.Trim();
            // The new array matches the list in size and order. Operators that had empty names are
            // therefore not written.
            this.operData = new OperatorsData[this.operatorsListView.Items.Count];
            for (int i = 0; i < operData.Length; i++)
            {
                this.operData[i] = new OperatorsData(this.operatorsListView.Items[i].SubItems[0].Text.Trim());
            }
            try
            {

                // FileMode.Create truncates any existing file, so the file then holds only the
                // station record followed by each operator record, in that order. The using
                // block closes the file also when a write throws.
                using (FileStream fs = new FileStream(ConfigPath.Get(), FileMode.Create, FileAccess.Write))
                {
                    // A stream that cannot be written makes saveConfig return false without a
                    // message of its own. The caller then shows the generic failure text.
                    if (fs.CanWrite)
                    {
                        buffer = this.stationData.ToByteArray();
                        fs.Write(buffer, 0, buffer.Length);
                        foreach(OperatorsData oper in operData)
                        {
                            buffer = oper.ToByteArray();
                            fs.Write(buffer, 0, buffer.Length);
                        }
                        fs.Close();
                    }
                    else
                    {
                        fs.Close();
                        result = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Shows the exception text under the txt[16] title. The caller then shows its own
                // failure message as well, so a failed write produces two message boxes.
                MessageBox.Show(ex.Message, txt[16][(int)lang], MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Zapisanie zmian w pliku - wywołuje procedurę zapisującą i w przypadku niepowodzenia wyrzuca komunikat
        /// W przypadku sukcesu zmienia ponownie stan klawisza "saveChangesButton" na Disable
        /// </summary>
        /// <param name="sender">Nadawca</param>
        /// <param name="e">Dodatkowe dane</param>
        private void saveChangesButton_Click(object sender, EventArgs e)
        {
            // On failure, Save stays enabled so the user can retry. On success, it is disabled
            // until the next edit.
            if (!this.saveConfig()) 
                MessageBox.Show(txt[119][(int)lang], txt[16][(int)lang], MessageBoxButtons.OK, MessageBoxIcon.Error);
            else this.saveChangesButton.Enabled = false;
        }


        /// <summary>
        /// Ustawia teksty w języku ustawionym w polu lang.
        /// </summary>
        private void setLanguage()
        {
            // txt is indexed first by text number, then by the language value cast to int. Rows 22
            // to 31 supply the window title, six labels and three button captions.
            this.Text = txt[22][(int)lang];
            this.stationNameLabel.Text = txt[23][(int)lang];
            this.streetNameLabel.Text = txt[24][(int)lang];
            this.postalCodeLabel.Text = txt[25][(int)lang];
            this.cityLabel.Text = txt[26][(int)lang];
            this.phoneNumberLabel.Text = txt[27][(int)lang];
            this.operatorLabel.Text = txt[28][(int)lang];
            this.operatorAddButton.Text = txt[29][(int)lang];
            this.operatorDeleteButton.Text = txt[30][(int)lang];
            this.saveChangesButton.Text = txt[31][(int)lang];

        }
    }
}
