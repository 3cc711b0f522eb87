/*
 * A fixed-size dialog that edits three folder paths: a working directory, plus IN and OUT
 * directories in a group box that starts hidden. The constructor copies the given paths into
 * public text boxes. On load, captions are replaced from a text table. Editing the
 * working-directory box revalidates it and enables the close button only while the path is
 * acceptable. Each browse button starts its folder dialog at the current path when that folder
 * exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace welnonix
{
    public class workingDirWindow : Form
    {
        private Label workDirLabel;
        public TextBox workDirTextBox;
        private Button dirBrowseButton;
        private Button closeButton;
        private FolderBrowserDialog workDirFolderBrowserDialog;
        private Button STMnetINDirButton;
        public TextBox STMnetINDirTextBox;
        private Label STMnetINDirLabel;
        private GroupBox STMnetGroupBox;
        public TextBox STMnetOUTDirTextBox;
        private Button STMnetOUTDirButton;
        private Label STMnetOUTDirLabel;
        private FolderBrowserDialog STMnetOUTDirFolderBrowserDialog;
        private FolderBrowserDialog STMnetINDirFolderBrowserDialog;
        private Container components;

        /// <summary>
        /// Used as the column index into textList rows.
        /// </summary>
        private LANGUAGE lang;
        /// <summary>
        /// Rows are indexed by message number and columns by (int)lang.
        /// </summary>
        private string[][] textList;

        public workingDirWindow(string workDir, string STMNetINDir, string STMNetOUTDir, LANGUAGE progLang, string[][] textList)
        {
            InitializeComponent();
            // Assigning a non-empty path raises TextChanged, so the close button's state already
            // matches the initial path.
            workDirTextBox.Text = workDir;
            STMnetINDirTextBox.Text = STMNetINDir;
            STMnetOUTDirTextBox.Text = STMNetOUTDir;
            lang = progLang;
            this.textList = textList;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(workingDirWindow));
            workDirLabel = new Label();
            workDirTextBox = new TextBox();
            dirBrowseButton = new Button();
            closeButton = new Button();
            workDirFolderBrowserDialog = new FolderBrowserDialog();
            STMnetINDirButton = new Button();
            STMnetINDirTextBox = new TextBox();
            STMnetINDirLabel = new Label();
            STMnetGroupBox = new GroupBox();
            STMnetOUTDirTextBox = new TextBox();
            STMnetOUTDirButton = new Button();
            STMnetOUTDirLabel = new Label();
            STMnetOUTDirFolderBrowserDialog = new FolderBrowserDialog();
            STMnetINDirFolderBrowserDialog = new FolderBrowserDialog();
            STMnetGroupBox.SuspendLayout();
            SuspendLayout();
            //
            // workDirLabel
            //
            workDirLabel.AutoSize = true;
            workDirLabel.Location = new Point(0, 9);
            workDirLabel.Name = "workDirLabel";
            workDirLabel.Size = new Size(154, 15);
            workDirLabel.TabIndex = 0;
            workDirLabel.Text = "Katalog roboczy programu:";
            //
            // workDirTextBox
            //
            workDirTextBox.Location = new Point(3, 27);
            workDirTextBox.Name = "workDirTextBox";
            workDirTextBox.Size = new Size(397, 21);
            workDirTextBox.TabIndex = 1;
            workDirTextBox.TextChanged += new EventHandler(workDirTextBox_TextChanged);
            //
            // dirBrowseButton
            //
            dirBrowseButton.Location = new Point(406, 26);
            dirBrowseButton.Name = "dirBrowseButton";
            dirBrowseButton.Size = new Size(75, 23);
            dirBrowseButton.TabIndex = 2;
            dirBrowseButton.Text = "&Szukaj";
            dirBrowseButton.UseVisualStyleBackColor = true;
            dirBrowseButton.Click += new EventHandler(dirBrowseButton_Click);
            //
            // closeButton
            //
            closeButton.Location = new Point(360, 68);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(121, 28);
            closeButton.TabIndex = 3;
            closeButton.Text = "Zamknij";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new EventHandler(closeButton_Click);
            //
            // STMnetINDirButton
            //
            STMnetINDirButton.Location = new Point(397, 41);
            STMnetINDirButton.Name = "STMnetINDirButton";
            STMnetINDirButton.Size = new Size(67, 23);
            STMnetINDirButton.TabIndex = 6;
            STMnetINDirButton.Text = "Wybierz";
            STMnetINDirButton.UseVisualStyleBackColor = true;
            STMnetINDirButton.Click += new EventHandler(STMnetINDirButton_Click);
            //
            // STMnetINDirTextBox
            //
            STMnetINDirTextBox.Location = new Point(6, 43);
            STMnetINDirTextBox.Name = "STMnetINDirTextBox";
            STMnetINDirTextBox.Size = new Size(385, 21);
            STMnetINDirTextBox.TabIndex = 5;
            //
            // STMnetINDirLabel
            //
            STMnetINDirLabel.AutoSize = true;
            STMnetINDirLabel.Location = new Point(6, 25);
            STMnetINDirLabel.Name = "STMnetINDirLabel";
            STMnetINDirLabel.Size = new Size(67, 15);
            STMnetINDirLabel.TabIndex = 4;
            STMnetINDirLabel.Text = "Katalog IN:";
            //
            // STMnetGroupBox
            //
            STMnetGroupBox.Controls.Add(STMnetOUTDirTextBox);
            STMnetGroupBox.Controls.Add(STMnetOUTDirButton);
            STMnetGroupBox.Controls.Add(STMnetOUTDirLabel);
            STMnetGroupBox.Controls.Add(STMnetINDirTextBox);
            STMnetGroupBox.Controls.Add(STMnetINDirButton);
            STMnetGroupBox.Controls.Add(STMnetINDirLabel);
            STMnetGroupBox.Location = new Point(3, 97);
            STMnetGroupBox.Name = "STMnetGroupBox";
            STMnetGroupBox.Size = new Size(473, 137);
            STMnetGroupBox.TabIndex = 7;
            STMnetGroupBox.TabStop = false;
            STMnetGroupBox.Text = "System komunikacji SKP";
            STMnetGroupBox.Visible = false;
            //
            // STMnetOUTDirTextBox
            //
            STMnetOUTDirTextBox.Location = new Point(7, 95);
            STMnetOUTDirTextBox.Name = "STMnetOUTDirTextBox";
            STMnetOUTDirTextBox.Size = new Size(381, 21);
            STMnetOUTDirTextBox.TabIndex = 8;
            //
            // STMnetOUTDirButton
            //
            STMnetOUTDirButton.Location = new Point(397, 93);
            STMnetOUTDirButton.Name = "STMnetOUTDirButton";
            STMnetOUTDirButton.Size = new Size(67, 23);
            STMnetOUTDirButton.TabIndex = 9;
            STMnetOUTDirButton.Text = "Wybierz";
            STMnetOUTDirButton.UseVisualStyleBackColor = true;
            STMnetOUTDirButton.Click += new EventHandler(STMnetOUTDirButton_Click);
            //
            // STMnetOUTDirLabel
            //
            STMnetOUTDirLabel.AutoSize = true;
            STMnetOUTDirLabel.Location = new Point(6, 77);
            STMnetOUTDirLabel.Name = "STMnetOUTDirLabel";
            STMnetOUTDirLabel.Size = new Size(80, 15);
            STMnetOUTDirLabel.TabIndex = 7;
            STMnetOUTDirLabel.Text = "Katalog OUT:";
            //
            // workingDirWindow
            //
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 111);
            Controls.Add(STMnetGroupBox);
            Controls.Add(closeButton);
            Controls.Add(dirBrowseButton);
            Controls.Add(workDirTextBox);
            Controls.Add(workDirLabel);
            Font = new Font("Microsoft Sans Serif", 9f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(500, 150);
            MinimizeBox = false;
            MinimumSize = new Size(500, 150);
            Name = "workingDirWindow";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Parametry programu";
            Load += new EventHandler(workingDirWindow_Load);
            STMnetGroupBox.ResumeLayout(false);
            STMnetGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only four captions are localized; the IN/OUT labels keep their designer text. Each row
        /// used must have more than (int)lang entries.
        /// </summary>
        private void workingDirWindow_Load(object sender, EventArgs e)
        {
            this.Text                   = textList[88][(int)lang];
            workDirLabel.Text           = textList[89][(int)lang];
            closeButton.Text            = textList[90][(int)lang];
            dirBrowseButton.Text        = textList[115][(int)lang];
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dirBrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog starts at the typed path only when isPathOk accepts it.
            if (!string.IsNullOrEmpty(workDirTextBox.Text) && isPathOk())
                workDirFolderBrowserDialog.SelectedPath = workDirTextBox.Text.Trim();

            // Cancelling leaves the text box unchanged.
            if (workDirFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                workDirTextBox.Text = workDirFolderBrowserDialog.SelectedPath;
        }

        private void workDirTextBox_TextChanged(object sender, EventArgs e)
        {
            closeButton.Enabled = isPathOk();
        }

        private bool isPathOk()
        {
            // Empty or blank text counts as valid, so the dialog can close without a working
            // directory.
            if (string.IsNullOrEmpty(workDirTextBox.Text.Trim()))
                return true;
            // Rejects invalid characters before the Directory.Exists check.
            if (workDirTextBox.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return false;
            // Trailing backslashes are stripped, so "C:\data\" is checked as "C:\data".
            return Directory.Exists(workDirTextBox.Text.Trim().TrimEnd('\\'));
        }

        private void STMnetINDirButton_Click(object sender, EventArgs e)
        {
            // This uses Directory.Exists alone, without isPathOk's invalid-character test.
            if (!string.IsNullOrEmpty(STMnetINDirTextBox.Text) && Directory.Exists(STMnetINDirTextBox.Text.Trim()))
                STMnetINDirFolderBrowserDialog.SelectedPath = STMnetINDirTextBox.Text.Trim();

            if (STMnetINDirFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                STMnetINDirTextBox.Text = STMnetINDirFolderBrowserDialog.SelectedPath;
        }

        private void STMnetOUTDirButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(STMnetOUTDirTextBox.Text) && Directory.Exists(STMnetOUTDirTextBox.Text.Trim()))
                STMnetOUTDirFolderBrowserDialog.SelectedPath = STMnetOUTDirTextBox.Text.Trim();

            if (STMnetOUTDirFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                STMnetOUTDirTextBox.Text = STMnetOUTDirFolderBrowserDialog.SelectedPath;
        }
    }
}
