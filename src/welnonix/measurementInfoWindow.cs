/*
 * Shows the details of one brake test in a dialog, lets the user edit them, saves them back
 * through callabex520SaveLoadFile, and can print them or exchange data with other programs through
 * two folders. The choices for registration date, vehicle kind, launch method, lever type and
 * brake type are held in the ProcParams singleton. Each Refresh method rebuilds a combo box from a
 * ProcParams list and selects the stored index. Each SelectedIndexChanged handler writes the new
 * index back and recomputes the read-only force and efficiency boxes. While the Load handler fills
 * the fields, fullyLoaded stays false so TextChanged events cannot change the buttons;
 * verifyFields then enables Save, Print and Send together. addSTMNETINPath and addSTMNETOUTPath
 * must be called before the Get or Send buttons are used, because both click handlers call Trim on
 * those paths.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;

using System.Collections.Generic;

namespace welnonix {
/**
	Okno dialogowe: "Informacje dotyczące badania".
*/
public partial class measurementInfoWindow:Form {
    /**
        Panel z polem daty pomiaru.
    */
    private Panel testDatePanel;
    /**
        Panel z polem godziny pomiaru.
    */
    private Panel testTimePanel;
    /**
        Panel z polem numeru rejestracyjnego.
    */
    private Panel vrnPanel;
    /**
        Panel z polem daty pierwszej rejestracji.
    */
    private Panel firstVehRegisterPanel;
    /**
        Panel z polem rodzaju pojazdu.
    */
    private Panel vehKindPanel;
    /**
        Panel z polem marki pojazdu.
    */
    private Panel vehMarkPanel;
    /**
        Panel z polem typu/modelu.
    */
    private Panel typeModelPanel;
    /**
        Panel z polem przebiegu pojazdu.
    */
    private Panel vehDistancePanel;
    /**
        Panel z polem diagnosty.
    */
    private Panel diagnostPanel;
    /**
        Panel z polem odchylenia pojazdu.
    */
    private Panel drivingDirVariationPanel;
    /**
        Panel z polem rodzaju układu hamulcowego.
    */
    private Panel brakeKindPanel;
    /**
        Panel z polem opóźnienia hamulca awaryjnego.
    */
    private Panel emergencyBrakeDecelPanel;
    /**
        Panel z polem opóźnienia hamulca postojowego.
    */
    private Panel parkingBrakeDecelPanel;
    /**
        Przycisk zamknięcia okna.
    */
    private Button closeButton;
    /**
        Przycisk usunięcia zawartości pól okna.
    */
    private Button clearButton;
    /**
        Przycisk zapisania zmian.
    */
    private Button saveButton;	
    /**
        Przycisk wydruku protokołu.
    */
    private Button printButton;
    /**
        Etykieta pola Data pomiaru.
    */
    private Label testDateLabel;
    /**
        Etykieta pola Czas pomiaru.
    */
    private Label testTimeLabel;
    /**
        Etykieta pola Nr rejestracyjny.
    */
    private Label vrnLabel;
    /**
        Etykieta pola Data pierwszej rejestracji.
    */
    private Label firstVehRegisterLabel;
    /**
        Etykieta pola Rodzaj pojazdu.
    */
    private Label vehKindLabel;
    /**
        Etykieta pola Marka.
    */
    private Label vehMarkLabel;
    /**
        Etykieta pola Typ/Model.
    */
    private Label typeModelLabel;
    /**
        Etykieta pola Przebieg.
    */
    private Label vehDistanceLabel;
    /**
        Etykieta pola Diagnosta;
    */
    private Label diagnostLabel;
    /**
        Etykieta pola Odchylenie kierunku jazdy.
    */
    private Label drivingDirVariationLabel;
    /**
        Etykieta pola Opis hamulca.
    */
    private Label brakeKindLabel;
    /**
        Etykieta pola Opóźnienie hamulca awaryjnego.
    */
    private Label emergencyBrakeDecelLabel;
    /**
        Etykieta pola Opóźnienie hamulca postojowego.
    */
    private Label parkingBrakeDecelLabel;
    /**
        Etykieta pola Opóźnienie hamulca roboczego.
    */
    private Label mainBrakeDecelLabel;
    /**
        Pole tekstowe numeru rejestracyjnego.
    */
    private TextBox vrnTextBox;
    /**
        Pole tekstowe marki pojazdu.
    */
    private TextBox vehMarkTextBox;
    /**
        Pole tekstowe typu/modelu.
    */
    private TextBox typeModelTextBox;
    /**
        Pole tekstowe przebiegu pojazdu.
    */
    private TextBox vehDistanceTextBox;
    /**
        Pole tekstowe odchylenia kierunku jazdy.
    */
    private TextBox drivingDirVariationTextBox;
    /**
        Pole tekstowe opóźnienia hamulca awaryjnego.
    */
    private TextBox emergencyBrakeDecelTextBox;
    /**
        Pole tekstowe opóźnienia hamulca postojowego.
    */
    private TextBox parkingBrakeDecelTextBox;
    /**
        Komponent listy rozwijalnej pola Data pierszej rejestracji.
    */
    private ComboBox firstVehRegisterComboBox;
    /**
        Komponent listy rozwijalnej pola Rodzaj pojazdu.
    */
    private ComboBox vehKindComboBox;
    /**
        Komponent listy rozwijalnej pola Diagnosta.
    */
    private ComboBox diagnostComboBox;
    /**
        Komponent listy rozwijalnej pola Opis hamulca.
    */
    private ComboBox brakeKindComboBox;
    /**
        Dialog wydruku danych.
    */
    private PrintDialog printDataDialog;
    /**
        Dokument drukowany.
    */
    private PrintDocument protocolPrintDocument;
    /**
        Komponent z datą pomiaru.
    */
    private DateTimePicker testDateDateTimePicker;
    /**
        Komponent z czasem pomiaru.
    */
    private DateTimePicker testTimeDateTimePicker;
    /**
        Aktualnie odtwarzany język programu.
    */
    private LANGUAGE lang;
    /**
        Tablica tekstów z pliku INI.
    */
    private string[][] textList;
    /**
        Tablica kategorii pojazdów.
    */
    private string[] siVehKinds;
    /**
        Tablica diagnostów.
    */
    private OperatorsData[] operData;
    /**
        Wybrany plik danych.
    */
    public callabex520FileData fileData;
    /**
        Tablica danych dotyczących stacji diagnostycznej.
    */
    private StationData stationData;
    /**
        Komponent wyboru opóźnienia hamulca roboczego.
    */
    private TextBox mainBrakeDecelTextBox;
    /**
        Panel wyboru opóźnienia hamulca roboczego.
    */
    private Panel mainBrakeDecelPanel;
    /**
        Controlka: pobranie z nazwy pliku danych: VehicleCategory, Maker, VehicleType, LicenseNo.
    */
    private Button VehicleInfoGetButton;
    /**
        Kontrolka do wyboru sterów: rodzaj dźwigni.
    */
    private ComboBox leverTypeComboBox;
    /**
        Kontrolka do wyboru sterów: metoda ruszenia.
    */
    private ComboBox LaunchTypeComboBox;
    /**
        Etykieta nad kolumną z wartościami dopuszczalnych sił nacisku.
    */
    private Label maxForceLabel;
    /**
        Dopuszczalna siła nacisku hamulca awaryjnego.
    */
    private TextBox maxForceEmergency_textBox;
    /**
        Dopuszczalna siła nacisku hamulca postojowego.
    */
    private TextBox maxForceParking_textBox;
    /**
        Dopuszczalna siła nacisku hamulca roboczego.
    */
    private TextBox maxForceMain_textBox;
    /**
        Etykieta nad kolumną ze wskaźnikami skuteczności hamowania.
    */
    private Label efficiencyLabel;
    /**
        Sprawność obiegu hamowania roboczego.
    */
    private TextBox mainEfficiency_textBox;
    /**
        Sprawość obiegu hamulca postojowego.
    */
    private TextBox parkingEfficiency_textBox;
    /**
        Sprawność obiegu hamulca awaryjnego.
    */
    private TextBox emergencyEfficiency_textBox;
    /**
        Przycisk wprowadzenia danego pojazdu do prób.
    */
    private Button VehicleInfoSetButton;
    /**
        Obiekt danych do zapisu.
    */
    public resultsClass result;
    
    /// <summary>
    /// Working directory handed to callabex520SaveLoadFile when the user saves.
    /// </summary>
    private string workDir;
    /// <summary>
    /// Inbound and outbound exchange folders; both stay null until addSTMNETINPath and
    /// addSTMNETOUTPath are called.
    /// </summary>
    private string STMNetINDir;
    private string STMNetOUTDir;
    
    /// <summary>
    /// Validity flags for the three deceleration fields; verifyFields enables Save, Print and Send
    /// only when all three are true.
    /// </summary>
    private bool brakeMainValOk;
    private bool brakeParkValOk;
    private bool brakeEmcyValOk;
    private bool AnotherPage;

    /// <summary>
    /// False while the Load handler fills the fields and true afterwards; verifyFields does nothing
    /// while it is false.
    /// </summary>
    private bool fullyLoaded;
    /**
        Componenty.
    */
    private System.ComponentModel.Container components;
    /**
	Konstruktor. Tworzy okno dialogowe, w którym użytkownik może wprowadzić dane
	związane z badaniem hamulców. Pobiera dane z podanych parametrów konstruktora
	i na podstawie wartości tych parametrów popunlia zawartość pól okna.
	@param workDir Katalog roboczy programu.
	@param fileData Obiekt zawierający informacje odnośnie pliku z danymi badania, dla którego wywoływane jest okno.
	@param operData Tablica zawierająca informacje o diagnostach pracujących na stacji.
	@param stationData Obiekt zawierający informacje odnośnie stacji.
	@param progLang Aktualnie ustawiony język.
	@param textList Tablica zawierająca napisy wyświetlane w oknie.
	@param siVehKinds Tablica zawierająca rodzaje pojazdów pobrane z pliku informacyjnego wskazanego lub pobranego przez użytkownika.
	@throws Exception Jeśli wystąpi problem przy tworzeniu okna dialogowego.
    */
    public measurementInfoWindow (string workDir, callabex520FileData fileData, OperatorsData[] operData,
								  StationData stationData, LANGUAGE progLang, 
								  string[][] textList, string[] siVehKinds) {
        // If building the controls or storing the arguments throws, the half-built form is
        // disposed and the exception is rethrown, so the caller never gets a partly initialised
        // window.
        try {
			InitializeComponent();
			lang = progLang;
			this.textList = textList;
			this.operData = operData;
			this.fileData = fileData;
			this.stationData = stationData;
			this.workDir=workDir;
			this.siVehKinds = siVehKinds;
            // The flags start true, so the first verifyFields call after Load enables the buttons
            // unless a flag has been set false before then.
            brakeMainValOk = true;
            brakeParkValOk = true;
            brakeEmcyValOk = true;
            // A fresh result object; VehicleInfoSetButton_Click clears it and then reads its
            // fields into the .res file.
            result = new resultsClass();
		}
		catch {
			Dispose();
			throw;
		}
    }

    /// <summary>
    /// Stores the inbound folder; VehicleInfoGetButton_Click trims it and polls it for the
    /// &lt;vrn&gt;.data reply.
    /// </summary>
    public void addSTMNETINPath(string dir)
    {
        STMNetINDir = dir;
    }
    
    /// <summary>
    /// Stores the outbound folder that receives the .query and .res files; isSTMOUTPathOk and both
    /// exchange handlers call Trim on it.
    /// </summary>
    public void addSTMNETOUTPath(string dir)
    {
        STMNetOUTDir = dir;
    }
    /**
	Zwalnia zasoby (componenty).
	@param disposing Określa, czy zasoby zarządzane powinny zostać zdyspozycjonowane.
	@see Component#Dispose()
    */
    protected override void Dispose( bool disposing ) {
		// Managed components are released only on an explicit dispose, not when this is called
		// from a finalizer; the base Form then releases its own resources.
		if( disposing ) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose( disposing );
    }

    /// <summary>Pobranie podanej wartości z tablicy (odczyt z pliku).</summary>
    /// <param name="s">Szukana wartość (Item1).</param>
    /// <param name="data">Tablica danych.</param>
    /// <returns>Znaleziony element tablicy.</returns>
    private string getString(string s, string[] data)
    {
        string key;

        // Returns the text after the first '=' of the first line whose key equals s exactly, with
        // case and spaces counting; null data or no match gives null. Example: for s = "Maker",
        // "Maker=ABC" gives "ABC" and "Maker=A=B" gives "A=B", but "Maker =ABC" does not match.
        if (data==null)
        {
            return null;
        }

        for (int x = 0; x < data.Length; x++)
        {
            int posEquals = data[x].IndexOf('=');
            // Lines without '=', such as section headers, are skipped rather than treated as keys.
            if (posEquals == -1) continue;
            
            key = data[x].Substring(0, posEquals);
            if (key == s)
            {
                // The length is everything after the '='. For "Maker=ABC", posEquals is 5 and the
                // length is 9 - 5 - 1 = 3.
                return data[x].Substring(posEquals + 1, data[x].Length - posEquals - 1);
            }
        }
        return null;
    }

    /// <summary>
    /// Inicjalizuje komponenty.
    /// </summary>
    /// <remarks>
    ///  Uwaga: ta metoda jest wymagana przez projektanta formularza Windows Forms.
    ///  Zawartość tej metody nie może być modyfikowana w edytorze kodu.
    /// </remarks>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(measurementInfoWindow));
            this.testDatePanel = new System.Windows.Forms.Panel();
            this.testDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.testDateLabel = new System.Windows.Forms.Label();
            this.testTimePanel = new System.Windows.Forms.Panel();
            this.testTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.testTimeLabel = new System.Windows.Forms.Label();
            this.vrnPanel = new System.Windows.Forms.Panel();
            this.vrnTextBox = new System.Windows.Forms.TextBox();
            this.vrnLabel = new System.Windows.Forms.Label();
            this.firstVehRegisterPanel = new System.Windows.Forms.Panel();
            this.firstVehRegisterComboBox = new System.Windows.Forms.ComboBox();
            this.firstVehRegisterLabel = new System.Windows.Forms.Label();
            this.vehKindPanel = new System.Windows.Forms.Panel();
            this.vehKindComboBox = new System.Windows.Forms.ComboBox();
            this.vehKindLabel = new System.Windows.Forms.Label();
            this.vehMarkPanel = new System.Windows.Forms.Panel();
            this.vehMarkTextBox = new System.Windows.Forms.TextBox();
            this.vehMarkLabel = new System.Windows.Forms.Label();
            this.typeModelPanel = new System.Windows.Forms.Panel();
            this.typeModelTextBox = new System.Windows.Forms.TextBox();
            this.typeModelLabel = new System.Windows.Forms.Label();
            this.vehDistancePanel = new System.Windows.Forms.Panel();
            this.vehDistanceTextBox = new System.Windows.Forms.TextBox();
            this.vehDistanceLabel = new System.Windows.Forms.Label();
            this.diagnostPanel = new System.Windows.Forms.Panel();
            this.diagnostComboBox = new System.Windows.Forms.ComboBox();
            this.diagnostLabel = new System.Windows.Forms.Label();
            this.drivingDirVariationPanel = new System.Windows.Forms.Panel();
            this.drivingDirVariationTextBox = new System.Windows.Forms.TextBox();
            this.drivingDirVariationLabel = new System.Windows.Forms.Label();
            this.brakeKindPanel = new System.Windows.Forms.Panel();
            this.leverTypeComboBox = new System.Windows.Forms.ComboBox();
            this.brakeKindLabel = new System.Windows.Forms.Label();
            this.LaunchTypeComboBox = new System.Windows.Forms.ComboBox();
            this.brakeKindComboBox = new System.Windows.Forms.ComboBox();
            this.emergencyBrakeDecelPanel = new System.Windows.Forms.Panel();
            this.emergencyBrakeDecelTextBox = new System.Windows.Forms.TextBox();
            this.emergencyBrakeDecelLabel = new System.Windows.Forms.Label();
            this.parkingBrakeDecelPanel = new System.Windows.Forms.Panel();
            this.parkingBrakeDecelTextBox = new System.Windows.Forms.TextBox();
            this.parkingBrakeDecelLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.printDataDialog = new System.Windows.Forms.PrintDialog();
            this.protocolPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.mainBrakeDecelLabel = new System.Windows.Forms.Label();
            this.mainBrakeDecelTextBox = new System.Windows.Forms.TextBox();
            this.mainBrakeDecelPanel = new System.Windows.Forms.Panel();
            this.VehicleInfoGetButton = new System.Windows.Forms.Button();
            this.VehicleInfoSetButton = new System.Windows.Forms.Button();
            this.maxForceLabel = new System.Windows.Forms.Label();
            this.maxForceEmergency_textBox = new System.Windows.Forms.TextBox();
            this.maxForceParking_textBox = new System.Windows.Forms.TextBox();
            this.maxForceMain_textBox = new System.Windows.Forms.TextBox();
            this.efficiencyLabel = new System.Windows.Forms.Label();
            this.mainEfficiency_textBox = new System.Windows.Forms.TextBox();
            this.parkingEfficiency_textBox = new System.Windows.Forms.TextBox();
            this.emergencyEfficiency_textBox = new System.Windows.Forms.TextBox();
            this.testDatePanel.SuspendLayout();
            this.testTimePanel.SuspendLayout();
            this.vrnPanel.SuspendLayout();
            this.firstVehRegisterPanel.SuspendLayout();
            this.vehKindPanel.SuspendLayout();
            this.vehMarkPanel.SuspendLayout();
            this.typeModelPanel.SuspendLayout();
            this.vehDistancePanel.SuspendLayout();
            this.diagnostPanel.SuspendLayout();
            this.drivingDirVariationPanel.SuspendLayout();
            this.brakeKindPanel.SuspendLayout();
            this.emergencyBrakeDecelPanel.SuspendLayout();
            this.parkingBrakeDecelPanel.SuspendLayout();
            this.mainBrakeDecelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // testDatePanel
            // 
            this.testDatePanel.Controls.Add(this.testDateDateTimePicker);
            this.testDatePanel.Controls.Add(this.testDateLabel);
            this.testDatePanel.Location = new System.Drawing.Point(8, 3);
            this.testDatePanel.Name = "testDatePanel";
            this.testDatePanel.Size = new System.Drawing.Size(379, 27);
            this.testDatePanel.TabIndex = 0;
            // 
            // testDateDateTimePicker
            // 
            this.testDateDateTimePicker.Enabled = false;
            this.testDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.testDateDateTimePicker.Location = new System.Drawing.Point(151, 1);
            this.testDateDateTimePicker.Name = "testDateDateTimePicker";
            this.testDateDateTimePicker.Size = new System.Drawing.Size(221, 21);
            this.testDateDateTimePicker.TabIndex = 1;
            // 
            // testDateLabel
            // 
            this.testDateLabel.AutoSize = true;
            this.testDateLabel.Location = new System.Drawing.Point(3, 4);
            this.testDateLabel.Name = "testDateLabel";
            this.testDateLabel.Size = new System.Drawing.Size(85, 15);
            this.testDateLabel.TabIndex = 0;
            this.testDateLabel.Text = "Data pomiaru:";
            // 
            // testTimePanel
            // 
            this.testTimePanel.Controls.Add(this.testTimeDateTimePicker);
            this.testTimePanel.Controls.Add(this.testTimeLabel);
            this.testTimePanel.Location = new System.Drawing.Point(386, 3);
            this.testTimePanel.Name = "testTimePanel";
            this.testTimePanel.Size = new System.Drawing.Size(270, 27);
            this.testTimePanel.TabIndex = 1;
            // 
            // testTimeDateTimePicker
            // 
            this.testTimeDateTimePicker.CustomFormat = "HH:mm";
            this.testTimeDateTimePicker.Enabled = false;
            this.testTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.testTimeDateTimePicker.Location = new System.Drawing.Point(151, 1);
            this.testTimeDateTimePicker.Name = "testTimeDateTimePicker";
            this.testTimeDateTimePicker.Size = new System.Drawing.Size(116, 21);
            this.testTimeDateTimePicker.TabIndex = 1;
            // 
            // testTimeLabel
            // 
            this.testTimeLabel.AutoSize = true;
            this.testTimeLabel.Location = new System.Drawing.Point(3, 4);
            this.testTimeLabel.Name = "testTimeLabel";
            this.testTimeLabel.Size = new System.Drawing.Size(86, 15);
            this.testTimeLabel.TabIndex = 0;
            this.testTimeLabel.Text = "Czas pomiaru:";
            // 
            // vrnPanel
            // 
            this.vrnPanel.Controls.Add(this.vrnTextBox);
            this.vrnPanel.Controls.Add(this.vrnLabel);
            this.vrnPanel.Location = new System.Drawing.Point(8, 31);
            this.vrnPanel.Name = "vrnPanel";
            this.vrnPanel.Size = new System.Drawing.Size(379, 27);
            this.vrnPanel.TabIndex = 2;
            // 
            // vrnTextBox
            // 
            this.vrnTextBox.Location = new System.Drawing.Point(151, 1);
            this.vrnTextBox.MaxLength = 8;
            this.vrnTextBox.Name = "vrnTextBox";
            this.vrnTextBox.Size = new System.Drawing.Size(221, 21);
            this.vrnTextBox.TabIndex = 1;
            // 
            // vrnLabel
            // 
            this.vrnLabel.AutoSize = true;
            this.vrnLabel.Location = new System.Drawing.Point(3, 4);
            this.vrnLabel.Name = "vrnLabel";
            this.vrnLabel.Size = new System.Drawing.Size(93, 15);
            this.vrnLabel.TabIndex = 0;
            this.vrnLabel.Text = "Nr rejestracyjny:";
            // 
            // firstVehRegisterPanel
            // 
            this.firstVehRegisterPanel.Controls.Add(this.firstVehRegisterComboBox);
            this.firstVehRegisterPanel.Controls.Add(this.firstVehRegisterLabel);
            this.firstVehRegisterPanel.Location = new System.Drawing.Point(8, 104);
            this.firstVehRegisterPanel.Name = "firstVehRegisterPanel";
            this.firstVehRegisterPanel.Size = new System.Drawing.Size(379, 27);
            this.firstVehRegisterPanel.TabIndex = 3;
            // 
            // firstVehRegisterComboBox
            // 
            this.firstVehRegisterComboBox.FormattingEnabled = true;
            this.firstVehRegisterComboBox.Location = new System.Drawing.Point(151, 0);
            this.firstVehRegisterComboBox.Name = "firstVehRegisterComboBox";
            this.firstVehRegisterComboBox.Size = new System.Drawing.Size(221, 23);
            this.firstVehRegisterComboBox.TabIndex = 1;
            this.firstVehRegisterComboBox.SelectedIndexChanged += new System.EventHandler(this.firstVehRegisterComboBox_SelectedIndexChanged);
            this.firstVehRegisterComboBox.TextChanged += new System.EventHandler(this.verifyFields);
            // 
            // firstVehRegisterLabel
            // 
            this.firstVehRegisterLabel.AutoSize = true;
            this.firstVehRegisterLabel.Location = new System.Drawing.Point(3, 4);
            this.firstVehRegisterLabel.Name = "firstVehRegisterLabel";
            this.firstVehRegisterLabel.Size = new System.Drawing.Size(147, 15);
            this.firstVehRegisterLabel.TabIndex = 0;
            this.firstVehRegisterLabel.Text = "Data pierwszej rejestracji:";
            // 
            // vehKindPanel
            // 
            this.vehKindPanel.Controls.Add(this.vehKindComboBox);
            this.vehKindPanel.Controls.Add(this.vehKindLabel);
            this.vehKindPanel.Location = new System.Drawing.Point(8, 133);
            this.vehKindPanel.Name = "vehKindPanel";
            this.vehKindPanel.Size = new System.Drawing.Size(379, 27);
            this.vehKindPanel.TabIndex = 4;
            // 
            // vehKindComboBox
            // 
            this.vehKindComboBox.FormattingEnabled = true;
            this.vehKindComboBox.Location = new System.Drawing.Point(151, 0);
            this.vehKindComboBox.Name = "vehKindComboBox";
            this.vehKindComboBox.Size = new System.Drawing.Size(221, 23);
            this.vehKindComboBox.TabIndex = 1;
            this.vehKindComboBox.SelectedIndexChanged += new System.EventHandler(this.vehKindComboBox_SelectedIndexChanged);
            this.vehKindComboBox.TextChanged += new System.EventHandler(this.verifyFields);
            // 
            // vehKindLabel
            // 
            this.vehKindLabel.AutoSize = true;
            this.vehKindLabel.Location = new System.Drawing.Point(3, 4);
            this.vehKindLabel.Name = "vehKindLabel";
            this.vehKindLabel.Size = new System.Drawing.Size(96, 15);
            this.vehKindLabel.TabIndex = 0;
            this.vehKindLabel.Text = "Rodzaj pojazdu:";
            // 
            // vehMarkPanel
            // 
            this.vehMarkPanel.AutoSize = true;
            this.vehMarkPanel.Controls.Add(this.vehMarkTextBox);
            this.vehMarkPanel.Controls.Add(this.vehMarkLabel);
            this.vehMarkPanel.Location = new System.Drawing.Point(386, 31);
            this.vehMarkPanel.Name = "vehMarkPanel";
            this.vehMarkPanel.Size = new System.Drawing.Size(270, 27);
            this.vehMarkPanel.TabIndex = 5;
            // 
            // vehMarkTextBox
            // 
            this.vehMarkTextBox.Location = new System.Drawing.Point(151, 1);
            this.vehMarkTextBox.MaxLength = 39;
            this.vehMarkTextBox.Name = "vehMarkTextBox";
            this.vehMarkTextBox.Size = new System.Drawing.Size(116, 21);
            this.vehMarkTextBox.TabIndex = 1;
            // 
            // vehMarkLabel
            // 
            this.vehMarkLabel.AutoSize = true;
            this.vehMarkLabel.Location = new System.Drawing.Point(3, 4);
            this.vehMarkLabel.Name = "vehMarkLabel";
            this.vehMarkLabel.Size = new System.Drawing.Size(45, 15);
            this.vehMarkLabel.TabIndex = 0;
            this.vehMarkLabel.Text = "Marka:";
            // 
            // typeModelPanel
            // 
            this.typeModelPanel.Controls.Add(this.typeModelTextBox);
            this.typeModelPanel.Controls.Add(this.typeModelLabel);
            this.typeModelPanel.Location = new System.Drawing.Point(8, 59);
            this.typeModelPanel.Name = "typeModelPanel";
            this.typeModelPanel.Size = new System.Drawing.Size(379, 27);
            this.typeModelPanel.TabIndex = 6;
            // 
            // typeModelTextBox
            // 
            this.typeModelTextBox.Location = new System.Drawing.Point(151, 1);
            this.typeModelTextBox.MaxLength = 39;
            this.typeModelTextBox.Name = "typeModelTextBox";
            this.typeModelTextBox.Size = new System.Drawing.Size(221, 21);
            this.typeModelTextBox.TabIndex = 1;
            // 
            // typeModelLabel
            // 
            this.typeModelLabel.AutoSize = true;
            this.typeModelLabel.Location = new System.Drawing.Point(3, 4);
            this.typeModelLabel.Name = "typeModelLabel";
            this.typeModelLabel.Size = new System.Drawing.Size(67, 15);
            this.typeModelLabel.TabIndex = 0;
            this.typeModelLabel.Text = "Typ/Model:";
            // 
            // vehDistancePanel
            // 
            this.vehDistancePanel.Controls.Add(this.vehDistanceTextBox);
            this.vehDistancePanel.Controls.Add(this.vehDistanceLabel);
            this.vehDistancePanel.Location = new System.Drawing.Point(386, 59);
            this.vehDistancePanel.Name = "vehDistancePanel";
            this.vehDistancePanel.Size = new System.Drawing.Size(267, 27);
            this.vehDistancePanel.TabIndex = 7;
            // 
            // vehDistanceTextBox
            // 
            this.vehDistanceTextBox.Location = new System.Drawing.Point(151, 1);
            this.vehDistanceTextBox.MaxLength = 7;
            this.vehDistanceTextBox.Name = "vehDistanceTextBox";
            this.vehDistanceTextBox.Size = new System.Drawing.Size(116, 21);
            this.vehDistanceTextBox.TabIndex = 1;
            this.vehDistanceTextBox.TextChanged += new System.EventHandler(this.verifyFields);
            // 
            // vehDistanceLabel
            // 
            this.vehDistanceLabel.AutoSize = true;
            this.vehDistanceLabel.Location = new System.Drawing.Point(3, 4);
            this.vehDistanceLabel.Name = "vehDistanceLabel";
            this.vehDistanceLabel.Size = new System.Drawing.Size(85, 15);
            this.vehDistanceLabel.TabIndex = 0;
            this.vehDistanceLabel.Text = "Przebieg [km]:";
            // 
            // diagnostPanel
            // 
            this.diagnostPanel.Controls.Add(this.diagnostComboBox);
            this.diagnostPanel.Controls.Add(this.diagnostLabel);
            this.diagnostPanel.Location = new System.Drawing.Point(8, 281);
            this.diagnostPanel.Name = "diagnostPanel";
            this.diagnostPanel.Size = new System.Drawing.Size(379, 27);
            this.diagnostPanel.TabIndex = 8;
            // 
            // diagnostComboBox
            // 
            this.diagnostComboBox.FormattingEnabled = true;
            this.diagnostComboBox.Location = new System.Drawing.Point(151, 0);
            this.diagnostComboBox.Name = "diagnostComboBox";
            this.diagnostComboBox.Size = new System.Drawing.Size(221, 23);
            this.diagnostComboBox.TabIndex = 1;
            this.diagnostComboBox.TextChanged += new System.EventHandler(this.verifyFields);
            // 
            // diagnostLabel
            // 
            this.diagnostLabel.AutoSize = true;
            this.diagnostLabel.Location = new System.Drawing.Point(3, 4);
            this.diagnostLabel.Name = "diagnostLabel";
            this.diagnostLabel.Size = new System.Drawing.Size(66, 15);
            this.diagnostLabel.TabIndex = 0;
            this.diagnostLabel.Text = "Diagnosta:";
            // 
            // drivingDirVariationPanel
            // 
            this.drivingDirVariationPanel.Controls.Add(this.drivingDirVariationTextBox);
            this.drivingDirVariationPanel.Controls.Add(this.drivingDirVariationLabel);
            this.drivingDirVariationPanel.Location = new System.Drawing.Point(8, 307);
            this.drivingDirVariationPanel.Name = "drivingDirVariationPanel";
            this.drivingDirVariationPanel.Size = new System.Drawing.Size(379, 27);
            this.drivingDirVariationPanel.TabIndex = 9;
            // 
            // drivingDirVariationTextBox
            // 
            this.drivingDirVariationTextBox.Location = new System.Drawing.Point(232, 1);
            this.drivingDirVariationTextBox.MaxLength = 13;
            this.drivingDirVariationTextBox.Name = "drivingDirVariationTextBox";
            this.drivingDirVariationTextBox.Size = new System.Drawing.Size(140, 21);
            this.drivingDirVariationTextBox.TabIndex = 1;
            this.drivingDirVariationTextBox.TextChanged += new System.EventHandler(this.verifyFields);
            // 
            // drivingDirVariationLabel
            // 
            this.drivingDirVariationLabel.AutoSize = true;
            this.drivingDirVariationLabel.Location = new System.Drawing.Point(3, 4);
            this.drivingDirVariationLabel.Name = "drivingDirVariationLabel";
            this.drivingDirVariationLabel.Size = new System.Drawing.Size(172, 15);
            this.drivingDirVariationLabel.TabIndex = 0;
            this.drivingDirVariationLabel.Text = "Odchylenie kierunku jazdy [m]:";
            // 
            // brakeKindPanel
            // 
            this.brakeKindPanel.Controls.Add(this.leverTypeComboBox);
            this.brakeKindPanel.Controls.Add(this.brakeKindLabel);
            this.brakeKindPanel.Controls.Add(this.LaunchTypeComboBox);
            this.brakeKindPanel.Controls.Add(this.brakeKindComboBox);
            this.brakeKindPanel.Location = new System.Drawing.Point(8, 174);
            this.brakeKindPanel.Name = "brakeKindPanel";
            this.brakeKindPanel.Size = new System.Drawing.Size(379, 96);
            this.brakeKindPanel.TabIndex = 10;
            // 
            // leverTypeComboBox
            // 
            this.leverTypeComboBox.FormattingEnabled = true;
            this.leverTypeComboBox.Location = new System.Drawing.Point(151, 37);
            this.leverTypeComboBox.Name = "leverTypeComboBox";
            this.leverTypeComboBox.Size = new System.Drawing.Size(221, 23);
            this.leverTypeComboBox.TabIndex = 18;
            this.leverTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.leverTypeComboBox_SelectedIndexChanged);
            // 
            // brakeKindLabel
            // 
            this.brakeKindLabel.AutoSize = true;
            this.brakeKindLabel.Location = new System.Drawing.Point(4, 40);
            this.brakeKindLabel.Name = "brakeKindLabel";
            this.brakeKindLabel.Size = new System.Drawing.Size(86, 15);
            this.brakeKindLabel.TabIndex = 0;
            this.brakeKindLabel.Text = "Opis hamulca:";
            // 
            // LaunchTypeComboBox
            // 
            this.LaunchTypeComboBox.FormattingEnabled = true;
            this.LaunchTypeComboBox.Location = new System.Drawing.Point(151, 66);
            this.LaunchTypeComboBox.Name = "LaunchTypeComboBox";
            this.LaunchTypeComboBox.Size = new System.Drawing.Size(221, 23);
            this.LaunchTypeComboBox.TabIndex = 17;
            this.LaunchTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.LaunchTypeComboBox_SelectedIndexChanged);
            // 
            // brakeKindComboBox
            // 
            this.brakeKindComboBox.FormattingEnabled = true;
            this.brakeKindComboBox.Location = new System.Drawing.Point(151, 8);
            this.brakeKindComboBox.Name = "brakeKindComboBox";
            this.brakeKindComboBox.Size = new System.Drawing.Size(221, 23);
            this.brakeKindComboBox.TabIndex = 1;
            // 
            // emergencyBrakeDecelPanel
            // 
            this.emergencyBrakeDecelPanel.Controls.Add(this.emergencyBrakeDecelTextBox);
            this.emergencyBrakeDecelPanel.Controls.Add(this.emergencyBrakeDecelLabel);
            this.emergencyBrakeDecelPanel.Location = new System.Drawing.Point(8, 333);
            this.emergencyBrakeDecelPanel.Name = "emergencyBrakeDecelPanel";
            this.emergencyBrakeDecelPanel.Size = new System.Drawing.Size(379, 27);
            this.emergencyBrakeDecelPanel.TabIndex = 11;
            // 
            // emergencyBrakeDecelTextBox
            // 
            this.emergencyBrakeDecelTextBox.Location = new System.Drawing.Point(232, 1);
            this.emergencyBrakeDecelTextBox.MaxLength = 13;
            this.emergencyBrakeDecelTextBox.Name = "emergencyBrakeDecelTextBox";
            this.emergencyBrakeDecelTextBox.Size = new System.Drawing.Size(140, 21);
            this.emergencyBrakeDecelTextBox.TabIndex = 1;
            this.emergencyBrakeDecelTextBox.TextChanged += new System.EventHandler(this.emergencyBrakeDecelTextBox_TextChanged);
            // 
            // emergencyBrakeDecelLabel
            // 
            this.emergencyBrakeDecelLabel.AutoSize = true;
            this.emergencyBrakeDecelLabel.Location = new System.Drawing.Point(3, 4);
            this.emergencyBrakeDecelLabel.Name = "emergencyBrakeDecelLabel";
            this.emergencyBrakeDecelLabel.Size = new System.Drawing.Size(223, 15);
            this.emergencyBrakeDecelLabel.TabIndex = 0;
            this.emergencyBrakeDecelLabel.Text = "Opóźnienie hamulca awaryjnego [m/s²]:";
            // 
            // parkingBrakeDecelPanel
            // 
            this.parkingBrakeDecelPanel.Controls.Add(this.parkingBrakeDecelTextBox);
            this.parkingBrakeDecelPanel.Controls.Add(this.parkingBrakeDecelLabel);
            this.parkingBrakeDecelPanel.Location = new System.Drawing.Point(8, 363);
            this.parkingBrakeDecelPanel.Name = "parkingBrakeDecelPanel";
            this.parkingBrakeDecelPanel.Size = new System.Drawing.Size(379, 27);
            this.parkingBrakeDecelPanel.TabIndex = 12;
            // 
            // parkingBrakeDecelTextBox
            // 
            this.parkingBrakeDecelTextBox.Location = new System.Drawing.Point(232, 1);
            this.parkingBrakeDecelTextBox.MaxLength = 13;
            this.parkingBrakeDecelTextBox.Name = "parkingBrakeDecelTextBox";
            this.parkingBrakeDecelTextBox.Size = new System.Drawing.Size(140, 21);
            this.parkingBrakeDecelTextBox.TabIndex = 1;
            this.parkingBrakeDecelTextBox.TextChanged += new System.EventHandler(this.parkingBrakeDecelTextBox_TextChanged);
            // 
            // parkingBrakeDecelLabel
            // 
            this.parkingBrakeDecelLabel.AutoSize = true;
            this.parkingBrakeDecelLabel.Location = new System.Drawing.Point(3, 4);
            this.parkingBrakeDecelLabel.Name = "parkingBrakeDecelLabel";
            this.parkingBrakeDecelLabel.Size = new System.Drawing.Size(230, 15);
            this.parkingBrakeDecelLabel.TabIndex = 0;
            this.parkingBrakeDecelLabel.Text = "Opóźnienie hamulca postojowego [m/s²]:";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(561, 421);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(95, 25);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "&Zamknij";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(455, 421);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(95, 25);
            this.clearButton.TabIndex = 2;
            this.clearButton.Text = "Wy&czyść pola";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(100, 426);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(95, 25);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Zapi&sz";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // printButton
            // 
            this.printButton.Enabled = false;
            this.printButton.Location = new System.Drawing.Point(4, 426);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(95, 25);
            this.printButton.TabIndex = 0;
            this.printButton.Text = "&Drukuj";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // printDataDialog
            // 
            this.printDataDialog.Document = this.protocolPrintDocument;
            this.printDataDialog.UseEXDialog = true;
            // 
            // protocolPrintDocument
            // 
            this.protocolPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.protocolPrintDocument_PrintPage);
            // 
            // mainBrakeDecelLabel
            // 
            this.mainBrakeDecelLabel.AutoSize = true;
            this.mainBrakeDecelLabel.Location = new System.Drawing.Point(3, 4);
            this.mainBrakeDecelLabel.Name = "mainBrakeDecelLabel";
            this.mainBrakeDecelLabel.Size = new System.Drawing.Size(218, 15);
            this.mainBrakeDecelLabel.TabIndex = 0;
            this.mainBrakeDecelLabel.Text = "Opóźnienie hamulca roboczego [m/s²]:";
            // 
            // mainBrakeDecelTextBox
            // 
            this.mainBrakeDecelTextBox.Location = new System.Drawing.Point(232, 1);
            this.mainBrakeDecelTextBox.MaxLength = 13;
            this.mainBrakeDecelTextBox.Name = "mainBrakeDecelTextBox";
            this.mainBrakeDecelTextBox.Size = new System.Drawing.Size(140, 21);
            this.mainBrakeDecelTextBox.TabIndex = 1;
            this.mainBrakeDecelTextBox.TextChanged += new System.EventHandler(this.mainBrakeDecelTextBox_TextChanged);
            // 
            // mainBrakeDecelPanel
            // 
            this.mainBrakeDecelPanel.Controls.Add(this.mainBrakeDecelTextBox);
            this.mainBrakeDecelPanel.Controls.Add(this.mainBrakeDecelLabel);
            this.mainBrakeDecelPanel.Location = new System.Drawing.Point(8, 393);
            this.mainBrakeDecelPanel.Name = "mainBrakeDecelPanel";
            this.mainBrakeDecelPanel.Size = new System.Drawing.Size(379, 27);
            this.mainBrakeDecelPanel.TabIndex = 13;
            // 
            // VehicleInfoGetButton
            // 
						this.VehicleInfoGetButton.BackColor = System.Drawing.Color.Moccasin;
						this.VehicleInfoGetButton.FlatAppearance.BorderColor = System.Drawing.Color.NavajoWhite;
						this.VehicleInfoGetButton.FlatAppearance.BorderSize = 2;
						this.VehicleInfoGetButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PaleGoldenrod;
						this.VehicleInfoGetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
						this.VehicleInfoGetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
						this.VehicleInfoGetButton.Location = new System.Drawing.Point(4, 457);
						this.VehicleInfoGetButton.Name = "VehicleInfoGetButton";
						this.VehicleInfoGetButton.Size = new System.Drawing.Size(191, 32);
						this.VehicleInfoGetButton.TabIndex = 14;
						this.VehicleInfoGetButton.Text = "Pobierz dane pojazdu";
						this.VehicleInfoGetButton.UseVisualStyleBackColor = false;
						this.VehicleInfoGetButton.Visible = false;
						this.VehicleInfoGetButton.Click += new System.EventHandler(this.VehicleInfoGetButton_Click);
            // 
            // VehicleInfoSetButton
            // 
            this.VehicleInfoSetButton.BackColor = System.Drawing.Color.LightGreen;
						this.VehicleInfoSetButton.FlatAppearance.BorderColor = System.Drawing.Color.YellowGreen;
						this.VehicleInfoSetButton.FlatAppearance.BorderSize = 2;
						this.VehicleInfoSetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkSeaGreen;
						this.VehicleInfoSetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
						this.VehicleInfoSetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
						this.VehicleInfoSetButton.Location = new System.Drawing.Point(198, 457);
						this.VehicleInfoSetButton.Name = "VehicleInfoSetButton";
						this.VehicleInfoSetButton.Size = new System.Drawing.Size(192, 32);
						this.VehicleInfoSetButton.TabIndex = 15;
						this.VehicleInfoSetButton.Text = "&Wyślij dane";
						this.VehicleInfoSetButton.UseVisualStyleBackColor = false;
						this.VehicleInfoSetButton.Visible = false;
						this.VehicleInfoSetButton.Click += new System.EventHandler(this.VehicleInfoSetButton_Click);
            // 
            // maxForceLabel
            // 
            this.maxForceLabel.AutoSize = true;
            this.maxForceLabel.Location = new System.Drawing.Point(408, 302);
            this.maxForceLabel.Name = "maxForceLabel";
            this.maxForceLabel.Size = new System.Drawing.Size(83, 30);
            this.maxForceLabel.TabIndex = 16;
            this.maxForceLabel.Text = "Dopuszczalny\nnacisk [N]";
            // 
            // maxForceEmergency_textBox
            // 
            this.maxForceEmergency_textBox.Enabled = false;
            this.maxForceEmergency_textBox.Location = new System.Drawing.Point(411, 334);
            this.maxForceEmergency_textBox.Name = "maxForceEmergency_textBox";
            this.maxForceEmergency_textBox.Size = new System.Drawing.Size(89, 21);
            this.maxForceEmergency_textBox.TabIndex = 17;
            // 
            // maxForceParking_textBox
            // 
            this.maxForceParking_textBox.Enabled = false;
            this.maxForceParking_textBox.Location = new System.Drawing.Point(411, 361);
            this.maxForceParking_textBox.Name = "maxForceParking_textBox";
            this.maxForceParking_textBox.Size = new System.Drawing.Size(89, 21);
            this.maxForceParking_textBox.TabIndex = 18;
            // 
            // maxForceMain_textBox
            // 
            this.maxForceMain_textBox.Enabled = false;
            this.maxForceMain_textBox.Location = new System.Drawing.Point(411, 391);
            this.maxForceMain_textBox.Name = "maxForceMain_textBox";
            this.maxForceMain_textBox.Size = new System.Drawing.Size(89, 21);
            this.maxForceMain_textBox.TabIndex = 19;
            // 
            // efficiencyLabel
            // 
            this.efficiencyLabel.AutoSize = true;
            this.efficiencyLabel.Location = new System.Drawing.Point(516, 302);
            this.efficiencyLabel.Name = "efficiencyLabel";
            this.efficiencyLabel.Size = new System.Drawing.Size(132, 30);
            this.efficiencyLabel.TabIndex = 20;
            this.efficiencyLabel.Text = "Wskaźnik skuteczności\nhamowania [%]";
            // 
            // mainEfficiency_textBox
            // 
            this.mainEfficiency_textBox.Enabled = false;
            this.mainEfficiency_textBox.Location = new System.Drawing.Point(519, 389);
            this.mainEfficiency_textBox.Name = "mainEfficiency_textBox";
            this.mainEfficiency_textBox.Size = new System.Drawing.Size(82, 21);
            this.mainEfficiency_textBox.TabIndex = 23;
            // 
            // parkingEfficiency_textBox
            // 
            this.parkingEfficiency_textBox.Enabled = false;
            this.parkingEfficiency_textBox.Location = new System.Drawing.Point(519, 361);
            this.parkingEfficiency_textBox.Name = "parkingEfficiency_textBox";
            this.parkingEfficiency_textBox.Size = new System.Drawing.Size(82, 21);
            this.parkingEfficiency_textBox.TabIndex = 22;
            // 
            // emergencyEfficiency_textBox
            // 
            this.emergencyEfficiency_textBox.Enabled = false;
            this.emergencyEfficiency_textBox.Location = new System.Drawing.Point(519, 335);
            this.emergencyEfficiency_textBox.Name = "emergencyEfficiency_textBox";
            this.emergencyEfficiency_textBox.Size = new System.Drawing.Size(82, 21);
            this.emergencyEfficiency_textBox.TabIndex = 21;
            // 
            // measurementInfoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 452);
            this.Controls.Add(this.mainEfficiency_textBox);
            this.Controls.Add(this.parkingEfficiency_textBox);
            this.Controls.Add(this.emergencyEfficiency_textBox);
            this.Controls.Add(this.efficiencyLabel);
            this.Controls.Add(this.maxForceMain_textBox);
            this.Controls.Add(this.maxForceParking_textBox);
            this.Controls.Add(this.maxForceEmergency_textBox);
            this.Controls.Add(this.maxForceLabel);
            this.Controls.Add(this.VehicleInfoSetButton);
            this.Controls.Add(this.VehicleInfoGetButton);
            this.Controls.Add(this.vehKindPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.mainBrakeDecelPanel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.parkingBrakeDecelPanel);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.emergencyBrakeDecelPanel);
            this.Controls.Add(this.brakeKindPanel);
            this.Controls.Add(this.drivingDirVariationPanel);
            this.Controls.Add(this.diagnostPanel);
            this.Controls.Add(this.vehDistancePanel);
            this.Controls.Add(this.typeModelPanel);
            this.Controls.Add(this.vehMarkPanel);
            this.Controls.Add(this.firstVehRegisterPanel);
            this.Controls.Add(this.vrnPanel);
            this.Controls.Add(this.testTimePanel);
            this.Controls.Add(this.testDatePanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(675, 491);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(675, 491);
            this.Name = "measurementInfoWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informacje dotyczące badania";
            this.Load += new System.EventHandler(this.measurementInfoWindow_Load);
            this.testDatePanel.ResumeLayout(false);
            this.testDatePanel.PerformLayout();
            this.testTimePanel.ResumeLayout(false);
            this.testTimePanel.PerformLayout();
            this.vrnPanel.ResumeLayout(false);
            this.vrnPanel.PerformLayout();
            this.firstVehRegisterPanel.ResumeLayout(false);
            this.firstVehRegisterPanel.PerformLayout();
            this.vehKindPanel.ResumeLayout(false);
            this.vehKindPanel.PerformLayout();
            this.vehMarkPanel.ResumeLayout(false);
            this.vehMarkPanel.PerformLayout();
            this.typeModelPanel.ResumeLayout(false);
            this.typeModelPanel.PerformLayout();
            this.vehDistancePanel.ResumeLayout(false);
            this.vehDistancePanel.PerformLayout();
            this.diagnostPanel.ResumeLayout(false);
            this.diagnostPanel.PerformLayout();
            this.drivingDirVariationPanel.ResumeLayout(false);
            this.drivingDirVariationPanel.PerformLayout();
            this.brakeKindPanel.ResumeLayout(false);
            this.brakeKindPanel.PerformLayout();
            this.emergencyBrakeDecelPanel.ResumeLayout(false);
            this.emergencyBrakeDecelPanel.PerformLayout();
            this.parkingBrakeDecelPanel.ResumeLayout(false);
            this.parkingBrakeDecelPanel.PerformLayout();
            this.mainBrakeDecelPanel.ResumeLayout(false);
            this.mainBrakeDecelPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

	/**
	Zdarzenie załadowania okna dialogowego
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
    */
	private void measurementInfoWindow_Load(object sender, System.EventArgs e) {
		// Set false first because the fields filled below raise TextChanged, which calls
		// verifyFields; those calls must do nothing until the last step.
		fullyLoaded = false;
		// Labels and the initial brake list are set before any data is loaded.
		setTexts();
		// Diagnosticians are listed in operData order, so a stored Diagnoser value is an index
		// into this list; the first entry is preselected.
		if((operData != null) && (operData.Length > 0)) {
			foreach(OperatorsData oper in operData) {
				diagnostComboBox.Items.Add(oper.SurnameName);
			}
			diagnostComboBox.SelectedIndex = 0;
		}
		if(fileData != null) {
			// Both pickers take the same DateTime, so the time picker's "HH:mm" format shows the
			// time part of testTime.
			testDateDateTimePicker.Value = fileData.testTime;
			testTimeDateTimePicker.Value = testDateDateTimePicker.Value;
            // The brake combo is enabled only while ProcParams receives the file's brake type code
            // and the list is rebuilt. It is then disabled so the tested brake cannot be changed,
            // and the rebuild makes that brake's deceleration box read-only.
            brakeKindComboBox.Enabled = true;
            
            ProcParams.Instance.setBrakeTypeCode((int)fileData.brakeType);
            brakeKindComboBox_Refresh();

            brakeKindComboBox.Enabled = false;

		}
		// Text fields show the stored strings unchanged.
		vrnTextBox.Text = fileData.pomiarInfo.vrn;
		vehMarkTextBox.Text = fileData.pomiarInfo.vehMark;
		typeModelTextBox.Text = fileData.pomiarInfo.vehModel;
		vehDistanceTextBox.Text = fileData.pomiarInfo.vehDist;
		drivingDirVariationTextBox.Text = fileData.pomiarInfo.drvVar;

        switch (lang)
        {
            case LANGUAGE.PL:
                // For PL, a positive stored value is shown as value * 100 / 9.81 with one decimal,
                // so 4.905 becomes 50.0. A zero or negative value shows the stored text instead,
                // which is what saveButton_Click writes back.
                if (fileData.pomiarInfo.emergencyBrake > 0)
                {
                    float value = fileData.pomiarInfo.emergencyBrake;
                    float newVal = (float)(value * 100.0 / 9.81f);
                    emergencyBrakeDecelTextBox.Text = "" + newVal.ToString("0.0");
                }
                else
                {
                    emergencyBrakeDecelTextBox.Text = fileData.pomiarInfo.emergencyBrakeTxt;
                }

                if (fileData.pomiarInfo.parkingBrake > 0)
                {
                    float value = fileData.pomiarInfo.parkingBrake;
                    float newVal = (float)(value * 100.0 / 9.81f);
                    parkingBrakeDecelTextBox.Text = "" + newVal.ToString("0.0");
                }
                else
                {
                    parkingBrakeDecelTextBox.Text = fileData.pomiarInfo.parkingBrakeTxt;
                }

                if (fileData.pomiarInfo.serviceBrake > 0)
                {
                    float value = fileData.pomiarInfo.serviceBrake;
                    float newVal = (float)(value * 100.0 / 9.81f);
                    mainBrakeDecelTextBox.Text = "" + newVal.ToString("0.0");
                }
                else
                {
                    mainBrakeDecelTextBox.Text = fileData.pomiarInfo.serviceBrakeTxt;
                }
                break;

            default:
                // Other languages show the stored value itself, with two decimals for US (3.5
                // becomes "3.50") and one decimal for the rest ("3.5").
                if (fileData.pomiarInfo.emergencyBrake > 0)
                {
                    string format;
                    if (lang == LANGUAGE.US) format = "0.00";
                    else format = "0.0";
                    emergencyBrakeDecelTextBox.Text = "" + fileData.pomiarInfo.emergencyBrake.ToString(format);
                }
                else
                {
                    emergencyBrakeDecelTextBox.Text = fileData.pomiarInfo.emergencyBrakeTxt;
                }

                if (fileData.pomiarInfo.parkingBrake > 0) {
                    string format;
                    if (lang == LANGUAGE.US) format = "0.00";
                    else format = "0.0";
                    parkingBrakeDecelTextBox.Text = "" + fileData.pomiarInfo.parkingBrake.ToString(format);
                }
                else {
                    parkingBrakeDecelTextBox.Text = fileData.pomiarInfo.parkingBrakeTxt;
                }
                if (fileData.pomiarInfo.serviceBrake > 0)
                {
                    string format;
                    if (lang == LANGUAGE.US) format = "0.00";
                    else format = "0.0";
                    mainBrakeDecelTextBox.Text = "" + fileData.pomiarInfo.serviceBrake.ToString(format);
                }
                else
                {
                    mainBrakeDecelTextBox.Text = fileData.pomiarInfo.serviceBrakeTxt;
                }
                break;
        }

        // Only non-PL runs restore the first-registration index from the file; PL saves -1 there,
        // so PL keeps whatever index ProcParams already holds.
        if (lang != LANGUAGE.PL)
        {
            ProcParams.Instance.setRegDateIdx((FIRST_REG_DATE_ENUM)fileData.pomiarInfo.FirstVehReg.Int);    
        }
		
		// Setting the index in a refresh can raise SelectedIndexChanged. Its handler writes the
		// index back to ProcParams, rebuilds the vehicle kinds and refreshes the coefficients. For
		// that reason the vehicle kind is set from the file only after this refresh.
		firstVehRegisterComboBox_Refresh();

        ProcParams.Instance.setVehNameListIdx(fileData.pomiarInfo.VehKind.Int);
		vehKindComboBox_Refresh();

        // Launch type and lever type follow the same pattern: the stored index goes into
        // ProcParams, then the refresh selects it. SelectedIndex must be -1 or below the item
        // count, or the combo box throws.
        ProcParams.Instance.setLaunchTypeIdx(fileData.pomiarInfo.LaunchType.Int);
        LaunchTypeComboBox_Refresh();

        ProcParams.Instance.setLeverTypeIdx(fileData.pomiarInfo.LeverType.Int);
        leverTypeComboBox_Refresh();

		if(diagnostComboBox.Items.Count > 0) {
			// A stored diagnostician index is used only when 1 <= index < count; 0, negative or
			// too-large values fall back to the first entry. With 3 entries, 2 selects the third
			// and 5 selects the first.
			if((fileData.pomiarInfo.Diagnoser.Int > 0) &&
			   (fileData.pomiarInfo.Diagnoser.Int < diagnostComboBox.Items.Count)) {
				diagnostComboBox.SelectedIndex = fileData.pomiarInfo.Diagnoser.Int;
			}
			else {
				diagnostComboBox.SelectedIndex = 0;	
			}
		}
		// Checks are turned on, and one verifyFields call sets the button states for the loaded
		// values.
		fullyLoaded = true;
		verifyFields();
	}

	/**
	Ustawienie napisów okna dialogowego.
	Uwaga! Ścisła zależność od kolejności ustawienia napisów w pliku INI (język PL).
    */
	private void setTexts() {
		// ProcParams receives the language before any list is read from it.
		ProcParams.Instance.setLang(lang);
        // Each text is textList[row][(int)lang], so every row used here (32-46, 66-69, 81-83,
        // 117-118) must have a column for the current language.
        this.Text = textList[32][(int)lang];
		testDateLabel.Text = textList[33][(int)lang];
		testTimeLabel.Text = textList[34][(int)lang];
		vrnLabel.Text = textList[35][(int)lang];
		firstVehRegisterLabel.Text = textList[36][(int)lang];
		vehKindLabel.Text = textList[37][(int)lang];
		vehMarkLabel.Text = textList[38][(int)lang];
		typeModelLabel.Text = textList[39][(int)lang];
		vehDistanceLabel.Text = textList[40][(int)lang];
		diagnostLabel.Text = textList[41][(int)lang];
		drivingDirVariationLabel.Text = textList[42][(int)lang];
		brakeKindLabel.Text = textList[43][(int)lang];
		emergencyBrakeDecelLabel.Text = textList[44][(int)lang];
		parkingBrakeDecelLabel.Text = textList[45][(int)lang];
		mainBrakeDecelLabel.Text = textList[46][(int)lang];
        maxForceLabel.Text = textList[117][(int)lang];
        efficiencyLabel.Text = textList[118][(int)lang];
		printButton.Text = textList[66][(int)lang];
		saveButton.Text = textList[67][(int)lang];
		clearButton.Text = textList[68][(int)lang];
		closeButton.Text = textList[69][(int)lang];
        
        // Rows 81 to 83 supply three brake descriptions and the first is selected; when file data
        // exists, brakeKindComboBox_Refresh replaces them with the ProcParams list.
        for ( int i = 81; i <= 83; i++)
		{
			brakeKindComboBox.Items.Add(textList[i][(int)lang]);
		}
		brakeKindComboBox.SelectedIndex = 0;
	}

	/**
	Zdarzenie kliknięcia na przycisk usuwania zawartości pól okna.
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
    */
	private void clearButton_Click(object sender, System.EventArgs e) {  
        vrnTextBox.Clear();        

        // Combo boxes are reset to their first item only when they have items. Each reset can
        // raise SelectedIndexChanged, which updates ProcParams and the coefficient boxes.
        if (firstVehRegisterComboBox.Items.Count>0)  firstVehRegisterComboBox.SelectedIndex = 0;

        if (vehKindComboBox.Items.Count>0)           vehKindComboBox.SelectedIndex = 0;            

        vehMarkTextBox.Clear();               	
		typeModelTextBox.Clear();
		vehDistanceTextBox.Clear();
		if(diagnostComboBox.Items.Count > 0) {
			diagnostComboBox.SelectedIndex = 0;
		}
		else {
			diagnostComboBox.Text = "";
		}
		drivingDirVariationTextBox.Clear();
		// Deceleration boxes made read-only by brakeKindComboBox_Refresh for the brake under test
		// keep their values.
		if(!emergencyBrakeDecelTextBox.ReadOnly) {
			emergencyBrakeDecelTextBox.Clear();
		}
		if (!mainBrakeDecelTextBox.ReadOnly) {
			mainBrakeDecelTextBox.Clear();
		}
		if(!parkingBrakeDecelTextBox.ReadOnly) {
			parkingBrakeDecelTextBox.Clear();
		}
	}

	/**
	Zdarzenie kliknięcia na przycisk zamknięcia okna.
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
    */
	private void closeButton_Click(object sender, System.EventArgs e) {	
		Close();		
	}

	/**
	Zdarzenie kliknięcia na przycisk wydruku danych o badaniu.
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
    */
	private void printButton_Click(object sender, System.EventArgs e) { 
		// Printing starts only if the user confirms the dialog; pages come from
		// protocolPrintDocument_PrintPage, which is wired in InitializeComponent.
		if(printDataDialog.ShowDialog() == DialogResult.OK) {
			protocolPrintDocument.Print();
		}
	}

	/**
	Zdarzenie weryfikacji prawidłowości wprowadzonych danych do pól okna.
    */
	private void verifyFields() {
		// Does nothing until Load has finished, so TextChanged events raised during loading cannot
		// change the button states.
		if(fullyLoaded) {
			// Outside PL, typed diagnostician text that matches an item, ignoring case and
			// surrounding spaces, selects that item; for example " abc " selects "ABC".
			if(lang != LANGUAGE.PL) {
				for(int i = 0; i < diagnostComboBox.Items.Count; i++) {
					if(string.Equals(diagnostComboBox.Text.Trim().ToUpper(), diagnostComboBox.Items[i].ToString().Trim().ToUpper())) {	
						diagnostComboBox.SelectedIndex = i;
						break;
					}
				}
			}

            // Save, Print and Send are enabled only while every deceleration field is empty or a
            // number (flags set by the fields' TextChanged handlers).
            saveButton.Enabled = brakeMainValOk && brakeParkValOk && brakeEmcyValOk;
            printButton.Enabled = saveButton.Enabled;
            VehicleInfoSetButton.Enabled = printButton.Enabled;
		}	
	}

	/**
	Zdarzenie weryfikacji prawidłowości wprowadzonych danych do pól okna.
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
	@see #verifyFields()
    */
	private void verifyFields(object sender, System.EventArgs e) {
		// Adapter with the EventHandler signature, so the TextChanged events of several fields can
		// share verifyFields.
		verifyFields();
	}

	/**
	Zdarzenie kliknięcia na przycisk zapisania zmian.
	@param sender Wskazanie obiektu generującego zdarzenie.
	@param e Obiekt parametrów zdarzenia.
    */
	private void saveButton_Click(object sender, System.EventArgs e) {
		// The date picker holds the full date and time loaded from the file. Both pickers are
		// disabled, so the saved test time is the loaded one.
		DateTime testTime = testDateDateTimePicker.Value;

		fileData.pomiarInfo.testTime = testTime;
		fileData.pomiarInfo.vrn = vrnTextBox.Text;
		fileData.pomiarInfo.vehMark = vehMarkTextBox.Text;
		fileData.pomiarInfo.vehModel = typeModelTextBox.Text;
		fileData.pomiarInfo.vehDist = vehDistanceTextBox.Text;
		fileData.pomiarInfo.drvVar = drivingDirVariationTextBox.Text;
		// Decelerations are saved only as the typed text; the numeric values read in Load are not
		// updated here.
		fileData.pomiarInfo.emergencyBrakeTxt = emergencyBrakeDecelTextBox.Text;
		fileData.pomiarInfo.parkingBrakeTxt = parkingBrakeDecelTextBox.Text;
		fileData.pomiarInfo.serviceBrakeTxt = mainBrakeDecelTextBox.Text;
		// Diagnoser stores the list position, matching how Load restores it; with an empty list
		// SelectedIndex is -1 and that is stored.
		fileData.pomiarInfo.Diagnoser.Set(diagnostComboBox.SelectedIndex);
		fileData.pomiarInfo.testKind.Set(brakeKindComboBox.SelectedIndex);
		// PL stores -1 for first registration, which is why Load restores it only for other
		// languages.
		if(lang == LANGUAGE.PL) {
			fileData.pomiarInfo.FirstVehReg.Set(-1);
		}
		else {
            fileData.pomiarInfo.FirstVehReg.Set((int)ProcParams.Instance.getRegDateIdx()); 
		}
        // Vehicle kind, launch type and lever type are taken from ProcParams, which the
        // SelectedIndexChanged handlers keep in step with the combos.
        fileData.pomiarInfo.VehKind.Set(ProcParams.Instance.getVehNameListIdx());
        fileData.pomiarInfo.LaunchType.Set((int)ProcParams.Instance.getLaunchTypeIdx());
        fileData.pomiarInfo.LeverType.Set((int)ProcParams.Instance.getLeverTypeIdx());

		// Saving writes to a file in the working directory through callabex520SaveLoadFile. The
		// outbound folder is not involved.
		callabex520SaveLoadFile saveLoadFile = new callabex520SaveLoadFile(workDir, textList, lang);
		saveLoadFile.saveData(fileData);
	}
    

    private bool isSTMINPathOk()
    {
            return true;
    }

    private bool isSTMOUTPathOk()
    {
        // An empty or whitespace-only OUT path counts as valid here, and the later
        // Directory.Exists check then rejects it. A path containing a character from
        // Path.GetInvalidPathChars returns false.
        if (string.IsNullOrEmpty(STMNetOUTDir.Trim()))
        {
            return true;
        }

        if (STMNetOUTDir.IndexOfAny(Path.GetInvalidPathChars()) < 0)
        {
            return true;
        }
        return false;
    }


    
    /// <summary>
    /// Zapis danych pojazdu i wyników badania do pliku .res w katalogu OUT.
    /// </summary>
    /// <param name="sender">Wskazanie obiektu generującego zdarzenie.</param>
    /// <param name="e">Obiekt parametrów zdarzenia.</param>
		private void VehicleInfoSetButton_Click(object sender, EventArgs e)
		{
            // Trailing separators are trimmed so that appending "\" does not double them; "out\\"
            // becomes "out".
            string targetDir = STMNetOUTDir.Trim().TrimEnd(Path.DirectorySeparatorChar);

            // Checks run in this order: path characters, then folder existence, then a non-empty
            // registration number, which becomes the file name.
            if (!isSTMOUTPathOk())
            {
                MessageBox.Show("Niewłaściwa nazwa katalogu OUT.");
                return;
            }

            if (!Directory.Exists(targetDir))
            {
                MessageBox.Show("Katalog OUT nie istnieje, lub brak dostępu.");
                return;
            }

            if (string.IsNullOrEmpty(vrnTextBox.Text.Trim()))
            {
                MessageBox.Show("Proszę wprowadzić numer rejestracyjny pojazdu.");
                return;
            }

			// Create the file.
            StreamWriter sw = File.CreateText(targetDir + "\\" + vrnTextBox.Text.Trim() + ".res");
			// CreateText overwrites any existing <vrn>.res, so sending again for the same vehicle
			// replaces the earlier file. The finally block closes the writer even if writing
			// fails, and in that case the success message is not shown.
			try
			{
                // result is cleared and the print-page handler is called with null arguments
                // before any result field is read below.
                result.clear();
                protocolPrintDocument_PrintPage(null, null);

				// The file is INI-like: a [GenCarInfo] section with vehicle data from the dialog,
				// followed by [BDMResults] with values from result.
				sw.WriteLine("[GenCarInfo]");
				sw.WriteLine("LicenseNo=" + vrnTextBox.Text.Trim());
				sw.WriteLine("VehicleCategory=" + vehKindComboBox.Text);
				sw.WriteLine("Maker=" + vehMarkTextBox.Text.Trim());
				sw.WriteLine("VehicleType=" + typeModelTextBox.Text.Trim());

				// RegistrYear and VehicleCategory are the combo texts as displayed, not their
				// indices.
				sw.WriteLine("RegistrYear=" + firstVehRegisterComboBox.Text);

				
				sw.WriteLine("InspectorName=" + result.diagnosta);

				string resultcode;

				sw.WriteLine("[BDMResults]");
				sw.WriteLine("SBmaxMeasBrakingDec=" + result.maxOpoznienieHamowania);
				sw.WriteLine("SBminLimitBrakingDec=" + result.maxOpoznienieHamowaniaOcena);
				sw.WriteLine("SBMeasForceAppl=" + result.maxSilaNacisku);
				sw.WriteLine("SBmaxLimitforceAppl=" + result.maxSilaNaciskuOcena);
				sw.WriteLine("SBavgMeasDec=" + result.srednieOpoznienie);
				sw.WriteLine("SBMeasCourseDev=" + result.maxOdchylenie);
				sw.WriteLine("SBmaxLimitCourseDev=" + result.maxOdchylenieOcena);
				sw.WriteLine("EBmaxMeasBrakingDec=" + result.maxOpoznienieHamowaniaAwaryjny);
				sw.WriteLine("EBminLimitBrakingDec=" + result.maxOpoznienieHamowaniaAwaryjnyOcena);
				sw.WriteLine("PBmaxMeasBrakingDec=" + result.maxOpoznienieHamowaniaPostojowy);
				sw.WriteLine("PBminLimitBrakingDec=" + result.maxOpoznienieHamowaniaPostojowyOcena);
				// Only errCode 0 counts as a pass; any other value writes IsFailed.
				if(result.errCode == 0)
					resultcode = "IsPass";
				else
					resultcode = "IsFailed";

				sw.WriteLine("resultDescr=" + result.err);
				sw.WriteLine("result=" + resultcode);	
			}
			finally
			{
				if (sw != null)
					sw.Dispose();
			}

            MessageBox.Show("Wyniki badań zostały wysłane.");
        }

        private void VehicleInfoGetButton_Click(object sender, EventArgs e)
        {
            // Works as a request and a reply through files: an empty <vrn>.query is created in
            // OUT, then IN is polled for <vrn>.data.
            string targetDir= STMNetOUTDir.Trim().TrimEnd(Path.DirectorySeparatorChar);
            string path = "";

            string[] datarray;

            if (!isSTMOUTPathOk())
            {
                MessageBox.Show("Niewłaściwa nazwa katalogu OUT.");
                return;
            }
            
            if (!Directory.Exists(targetDir))
            {
                MessageBox.Show("Katalog OUT nie istnieje, lub brak dostępu.");
                return;
            }
            
            if (string.IsNullOrEmpty(vrnTextBox.Text.Trim()))
            {
                MessageBox.Show("Proszę wprowadzić numer rejestracyjny pojazdu.");
                return;
            }


            path = targetDir +  @"\" + vrnTextBox.Text.Trim() + ".query";
            // The query file has no content, and its name carries the registration number; an
            // existing file of that name is truncated.
            StreamWriter sw = File.CreateText(path);
            sw.Dispose();


            if (!isSTMINPathOk())
            {
                MessageBox.Show("Niewłaściwa nazwa katalogu IN.");
                return;
            }

            // From here on the IN folder is used, trimmed the same way as OUT.
            targetDir = STMNetINDir.Trim().TrimEnd(Path.DirectorySeparatorChar);


            if (!Directory.Exists(targetDir))
            {
                MessageBox.Show("Katalog IN nie istnieje, lub brak dostępu.");
                return;
            }


            path = targetDir +  @"\" + vrnTextBox.Text.Trim() + ".data";

            // Sprawdzenie czy odczyt już wystąpił.
            int check=0;
            // Polls up to ten times, sleeping 500 ms before each check, so the dialog waits up to
            // about 5 s on the UI thread. check reaches 10 only when every check failed; finding
            // the file on the tenth try leaves it at 9.
            do
            {
                Thread.Sleep(500);

                if (File.Exists(path))
                {
                    break;
                }

                check++;
            } while (check < 10);

            if (check == 10)
            {
                MessageBox.Show("Nie znaleziono danych.");
                return;
            }

            //sprawdzenie czy plik istnieje


            if (File.Exists(path))
            {
                // Only three keys are read, and a missing key leaves its field unchanged.
                // LicenseNo can replace the registration number the user typed.
                datarray = File.ReadAllLines(path);
                string strValue = getString("LicenseNo", datarray);

                if (strValue != null)
                {
                    vrnTextBox.Text = strValue;
                }

                strValue = getString("Maker", datarray);
                if (strValue != null)
                {
                    vehMarkTextBox.Text = strValue;
                }

                strValue = getString("VehicleType", datarray);
                if (strValue != null)
                {
                    typeModelTextBox.Text = strValue;
                }
            }
            else
            {
                // Reached only if the file disappears between the poll and this check.
                string message = "Brak pliku: " + path;

                // Displays the MessageBox.
                MessageBox.Show(message);
            }
        }

        #region komponenty

        private void firstVehRegisterComboBox_Refresh()
        {
            //Aktualizacja listy dat pierwszej rejestracji
            firstVehRegisterComboBox.Items.Clear();

            
            // Items follow the dictionary's enumeration order, and the selected position is the
            // ProcParams first-registration index, so the two must stay aligned.
            foreach (KeyValuePair<int, string> rdn in ProcParams.Instance.getRegDatesNames())
            {
                firstVehRegisterComboBox.Items.Add(rdn.Value);
            }
            firstVehRegisterComboBox.SelectedIndex = (int)ProcParams.Instance.getRegDateIdx();
        }

        private void vehKindComboBox_Refresh()
        {
            //Aktualizacja listy rodzajów pojazdów

            Dictionary<int, string> vehicleNames = ProcParams.Instance.getVehicleNames();

            // Only the first dictionary entry is compared with the first item. If they match, the
            // list is kept and only the selection is set; otherwise the list is cleared and
            // rebuilt. An empty combo is always filled.
            if (vehKindComboBox.Items.Count > 0)
            {
                foreach (KeyValuePair<int, string> vn in vehicleNames)
                {
                    if (Equals(vehKindComboBox.Items[0], vn.Value))
                    {
                        vehKindComboBox.SelectedIndex = ProcParams.Instance.getVehNameListIdx();
                        return;
                    }
                    vehKindComboBox.Items.Clear();
                    break;
                }
            }

            foreach (KeyValuePair<int, string> item in vehicleNames)
            {
                vehKindComboBox.Items.Add(item.Value);
            }

            vehKindComboBox.SelectedIndex = ProcParams.Instance.getVehNameListIdx();
        }

        private void LaunchTypeComboBox_Refresh()
        {
            //Aktualizacja listy metod ruszenia
            LaunchTypeComboBox.Items.Clear();
            
            // Rebuilt on every call; the ProcParams index must be -1 or below the new item count.
            foreach (KeyValuePair<int, string> ltn in ProcParams.Instance.getLaunchTypeList())
            {
                LaunchTypeComboBox.Items.Add(ltn.Value);
            }
            LaunchTypeComboBox.SelectedIndex = (int)ProcParams.Instance.getLaunchTypeIdx();
        }

        private void leverTypeComboBox_Refresh()
        {
            //Aktualizacja listy rodzajów dźwigni
            leverTypeComboBox.Items.Clear();

            // Same rebuild-and-select pattern as the launch type list.
            foreach (KeyValuePair<int, string> lvn in ProcParams.Instance.getLeverTypeList())
            {
                leverTypeComboBox.Items.Add(lvn.Value);
            }
            leverTypeComboBox.SelectedIndex = (int)ProcParams.Instance.getLeverTypeIdx();
        }


        private void brakeKindComboBox_Refresh()
        {
            //Aktualizacja listy rodzajów hamulców
            brakeKindComboBox.Items.Clear();
            foreach (KeyValuePair<int, string> kvp in ProcParams.Instance.getBrakeTypeList())
            {
                brakeKindComboBox.Items.Add(kvp.Value);
            }
            // The list is rebuilt from the ProcParams brake types, and the brake code set in Load
            // decides which deceleration box becomes read-only.
            brakeKindComboBox.SelectedIndex = ProcParams.Instance.getBrakeTypeIdx();
            
            int code = ProcParams.Instance.getBrakeTypeCode();

            // Only the matching box is made read-only. Nothing here sets ReadOnly back to false,
            // so the box stays read-only for the life of the dialog.
            switch (code)
            {
                case (int)BRAKE_TYPE.serviceBrake: mainBrakeDecelTextBox.ReadOnly = true;break;
                case (int)BRAKE_TYPE.parkingBrake: parkingBrakeDecelTextBox.ReadOnly=true;break;
                case (int)BRAKE_TYPE.emergencyBrake: emergencyBrakeDecelTextBox.ReadOnly=true; break;
                default: break;
            }

        }

        private void coefTextBox_Refresh()
        {
            int maxForce;
            int effic;

            // Forces are shown as the ProcParams value times ten, so 50 shows "500". Index 2 is
            // emergency, 1 is parking and 0 is service, and the efficiency lookups use the same
            // indices.
            maxForce = ProcParams.Instance.getMaxAccetableForce(2) * 10;
            maxForceEmergency_textBox.Text = "" + maxForce;
            maxForce = ProcParams.Instance.getMaxAccetableForce(1) * 10;
            maxForceParking_textBox.Text = "" + maxForce;
            maxForce = ProcParams.Instance.getMaxAccetableForce(0) * 10;
            maxForceMain_textBox.Text = "" + maxForce;

            effic = ProcParams.Instance.getEfficiencyCoef(2);
            emergencyEfficiency_textBox.Text = "" + effic;
            effic = ProcParams.Instance.getEfficiencyCoef(0);
            mainEfficiency_textBox.Text = "" + effic;
            effic = ProcParams.Instance.getEfficiencyCoef(1);
            parkingEfficiency_textBox.Text = "" + effic;
        }
        
        private void firstVehRegisterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo position is cast to FIRST_REG_DATE_ENUM, so the items must be in enum
            // order. The vehicle-kind list is then refreshed before the coefficients.
            ProcParams.Instance.setRegDateIdx((FIRST_REG_DATE_ENUM)firstVehRegisterComboBox.SelectedIndex);

            vehKindComboBox_Refresh();
            
            coefTextBox_Refresh();
        }

        private void vehKindComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new vehicle kind in ProcParams and recomputes the limits shown in the
            // force and efficiency boxes.
            ProcParams.Instance.setVehNameListIdx(vehKindComboBox.SelectedIndex);

            coefTextBox_Refresh();
        }

        private void LaunchTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new launch method in ProcParams and recomputes the force and efficiency
            // boxes.
            ProcParams.Instance.setLaunchTypeIdx(LaunchTypeComboBox.SelectedIndex);

            coefTextBox_Refresh();
        }

        private void leverTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new lever type in ProcParams and recomputes the force and efficiency
            // boxes.
            ProcParams.Instance.setLeverTypeIdx(leverTypeComboBox.SelectedIndex);

            coefTextBox_Refresh();
        }
        #endregion


	
}
}
