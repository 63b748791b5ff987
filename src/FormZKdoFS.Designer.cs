namespace fa_konwerter_dok
{
    partial class FormZKdoFS
    {
        #region Kod wygenerowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.operacjeDodatkoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zbiorczeUsuwanieZKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxMagazynZK = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxFlagi = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerOd = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerDo = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxKh = new System.Windows.Forms.TextBox();
            this.checkBoxUkryjSkonwertowane = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Numer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kontrahent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Wartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Uwagi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Zrealizowane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxMagazynDocelowy = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxKategoriaDok = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxTypDokumentu = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxSkutekMag = new System.Windows.Forms.ComboBox();
            this.checkBoxZbijajPozycje = new System.Windows.Forms.CheckBox();
            this.checkBoxDrukuj = new System.Windows.Forms.CheckBox();
            this.checkBoxKKDataZZK = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonDataZZK = new System.Windows.Forms.RadioButton();
            this.radioButtonDataDzisiejsza = new System.Windows.Forms.RadioButton();
            this.radioButtonDataReczna = new System.Windows.Forms.RadioButton();
            this.dateTimePickerFS = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.dateTimePickerZakDostawy = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.dateTimePickerDataMagazynowa = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonKonwertujNaFaktury = new System.Windows.Forms.Button();
            this.buttonKonwertujDoJednej = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelOpisPrac = new System.Windows.Forms.Label();
            this.labelOpisPrac2 = new System.Windows.Forms.Label();
            this.labelNrFS = new System.Windows.Forms.Label();
            this.buttonZatrzymaj = new System.Windows.Forms.Button();
            this.labelWersja = new System.Windows.Forms.LinkLabel();
            this.linkLabelKup = new System.Windows.Forms.LinkLabel();
            this.bgWorkerKonwertujDoJednej = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerKonwertujNaFaktury = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerUsuwanie = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.operacjeDodatkoweToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // operacjeDodatkoweToolStripMenuItem
            // 
            this.operacjeDodatkoweToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zbiorczeUsuwanieZKToolStripMenuItem});
            this.operacjeDodatkoweToolStripMenuItem.Name = "operacjeDodatkoweToolStripMenuItem";
            this.operacjeDodatkoweToolStripMenuItem.Text = "Operacje dodatkowe";
            // 
            // zbiorczeUsuwanieZKToolStripMenuItem
            // 
            this.zbiorczeUsuwanieZKToolStripMenuItem.Name = "zbiorczeUsuwanieZKToolStripMenuItem";
            this.zbiorczeUsuwanieZKToolStripMenuItem.Text = "Zbiorcze usuwanie ZK";
            this.zbiorczeUsuwanieZKToolStripMenuItem.Click += new System.EventHandler(this.zbiorczeUsuwanieZKToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBoxMagazynZK);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.comboBoxFlagi);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dateTimePickerOd);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.dateTimePickerDo);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxKh);
            this.groupBox1.Controls.Add(this.checkBoxUkryjSkonwertowane);
            this.groupBox1.Location = new System.Drawing.Point(12, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(976, 82);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Lista ZK";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 24);
            this.label4.Name = "label4";
            this.label4.Text = "Magazyn ZK:";
            // 
            // comboBoxMagazynZK
            // 
            this.comboBoxMagazynZK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMagazynZK.Location = new System.Drawing.Point(100, 20);
            this.comboBoxMagazynZK.Name = "comboBoxMagazynZK";
            this.comboBoxMagazynZK.Size = new System.Drawing.Size(130, 21);
            this.comboBoxMagazynZK.TabIndex = 0;
            this.comboBoxMagazynZK.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(250, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Flaga:";
            // 
            // comboBoxFlagi
            // 
            this.comboBoxFlagi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFlagi.Location = new System.Drawing.Point(300, 20);
            this.comboBoxFlagi.Name = "comboBoxFlagi";
            this.comboBoxFlagi.Size = new System.Drawing.Size(150, 21);
            this.comboBoxFlagi.TabIndex = 1;
            this.comboBoxFlagi.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(470, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Data od:";
            // 
            // dateTimePickerOd
            // 
            this.dateTimePickerOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerOd.Location = new System.Drawing.Point(530, 20);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerOd.TabIndex = 2;
            this.dateTimePickerOd.ValueChanged += new System.EventHandler(this.DateTimePickerOd_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(655, 24);
            this.label8.Name = "label8";
            this.label8.Text = "do:";
            // 
            // dateTimePickerDo
            // 
            this.dateTimePickerDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDo.Location = new System.Drawing.Point(690, 20);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerDo.TabIndex = 3;
            this.dateTimePickerDo.ValueChanged += new System.EventHandler(this.DateTimePickerOd_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 54);
            this.label7.Name = "label7";
            this.label7.Text = "Kontrahent:";
            // 
            // textBoxKh
            // 
            this.textBoxKh.Location = new System.Drawing.Point(100, 50);
            this.textBoxKh.Name = "textBoxKh";
            this.textBoxKh.Size = new System.Drawing.Size(350, 20);
            this.textBoxKh.TabIndex = 4;
            this.textBoxKh.TextChanged += new System.EventHandler(this.TextBoxKh_TextChanged);
            // 
            // checkBoxUkryjSkonwertowane
            // 
            this.checkBoxUkryjSkonwertowane.AutoSize = true;
            this.checkBoxUkryjSkonwertowane.Location = new System.Drawing.Point(470, 52);
            this.checkBoxUkryjSkonwertowane.Name = "checkBoxUkryjSkonwertowane";
            this.checkBoxUkryjSkonwertowane.TabIndex = 5;
            this.checkBoxUkryjSkonwertowane.Text = "Ukryj skonwertowane";
            this.checkBoxUkryjSkonwertowane.CheckedChanged += new System.EventHandler(this.CheckBoxUkryjSkonwertowane_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Numer,
            this.Data,
            this.Kontrahent,
            this.Wartosc,
            this.Uwagi,
            this.Zrealizowane});
            this.dataGridView1.Location = new System.Drawing.Point(12, 118);
            this.dataGridView1.MultiSelect = true;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(976, 280);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGridView1_KeyUp);
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 60;
            // 
            // Numer
            // 
            this.Numer.HeaderText = "Numer";
            this.Numer.Name = "Numer";
            this.Numer.ReadOnly = true;
            this.Numer.Width = 120;
            // 
            // Data
            // 
            this.Data.HeaderText = "Data";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.Width = 130;
            // 
            // Kontrahent
            // 
            this.Kontrahent.HeaderText = "Kontrahent";
            this.Kontrahent.Name = "Kontrahent";
            this.Kontrahent.ReadOnly = true;
            this.Kontrahent.Width = 260;
            // 
            // Wartosc
            // 
            this.Wartosc.HeaderText = "Wartość";
            this.Wartosc.Name = "Wartosc";
            this.Wartosc.ReadOnly = true;
            this.Wartosc.Width = 90;
            // 
            // Uwagi
            // 
            this.Uwagi.HeaderText = "Uwagi";
            this.Uwagi.Name = "Uwagi";
            this.Uwagi.ReadOnly = true;
            this.Uwagi.Width = 210;
            // 
            // Zrealizowane
            // 
            this.Zrealizowane.HeaderText = "Zrealizowane";
            this.Zrealizowane.Name = "Zrealizowane";
            this.Zrealizowane.ReadOnly = true;
            this.Zrealizowane.Width = 90;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 402);
            this.label1.Name = "label1";
            this.label1.Text = "Zaznacz ZK do konwersji (Ctrl lub Shift – kilka naraz). F5 odświeża listę.";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.comboBoxMagazynDocelowy);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.comboBoxKategoriaDok);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.comboBoxTypDokumentu);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.comboBoxSkutekMag);
            this.groupBox3.Controls.Add(this.checkBoxZbijajPozycje);
            this.groupBox3.Controls.Add(this.checkBoxDrukuj);
            this.groupBox3.Controls.Add(this.checkBoxKKDataZZK);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.radioButtonDataZZK);
            this.groupBox3.Controls.Add(this.radioButtonDataDzisiejsza);
            this.groupBox3.Controls.Add(this.radioButtonDataReczna);
            this.groupBox3.Controls.Add(this.dateTimePickerFS);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.dateTimePickerZakDostawy);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.dateTimePickerDataMagazynowa);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(12, 422);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(640, 240);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Konwersja";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 26);
            this.label2.Name = "label2";
            this.label2.Text = "Magazyn docelowy:";
            // 
            // comboBoxMagazynDocelowy
            // 
            this.comboBoxMagazynDocelowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMagazynDocelowy.Location = new System.Drawing.Point(135, 22);
            this.comboBoxMagazynDocelowy.Name = "comboBoxMagazynDocelowy";
            this.comboBoxMagazynDocelowy.Size = new System.Drawing.Size(170, 21);
            this.comboBoxMagazynDocelowy.TabIndex = 0;
            this.comboBoxMagazynDocelowy.SelectedIndexChanged += new System.EventHandler(this.comboBoxSaveUI_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 56);
            this.label12.Name = "label12";
            this.label12.Text = "Kategoria:";
            // 
            // comboBoxKategoriaDok
            // 
            this.comboBoxKategoriaDok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKategoriaDok.Location = new System.Drawing.Point(135, 52);
            this.comboBoxKategoriaDok.Name = "comboBoxKategoriaDok";
            this.comboBoxKategoriaDok.Size = new System.Drawing.Size(170, 21);
            this.comboBoxKategoriaDok.TabIndex = 1;
            this.comboBoxKategoriaDok.SelectedIndexChanged += new System.EventHandler(this.comboBoxSaveUI_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 86);
            this.label11.Name = "label11";
            this.label11.Text = "Typ dokumentu:";
            // 
            // comboBoxTypDokumentu
            // 
            this.comboBoxTypDokumentu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypDokumentu.Location = new System.Drawing.Point(135, 82);
            this.comboBoxTypDokumentu.Name = "comboBoxTypDokumentu";
            this.comboBoxTypDokumentu.Size = new System.Drawing.Size(170, 21);
            this.comboBoxTypDokumentu.TabIndex = 2;
            this.comboBoxTypDokumentu.SelectedIndexChanged += new System.EventHandler(this.comboBoxSaveUI_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 116);
            this.label9.Name = "label9";
            this.label9.Text = "Skutek magazynowy:";
            // 
            // comboBoxSkutekMag
            // 
            this.comboBoxSkutekMag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkutekMag.Location = new System.Drawing.Point(135, 112);
            this.comboBoxSkutekMag.Name = "comboBoxSkutekMag";
            this.comboBoxSkutekMag.Size = new System.Drawing.Size(170, 21);
            this.comboBoxSkutekMag.TabIndex = 3;
            this.comboBoxSkutekMag.SelectedIndexChanged += new System.EventHandler(this.comboBoxSaveUI_SelectedIndexChanged);
            // 
            // checkBoxZbijajPozycje
            // 
            this.checkBoxZbijajPozycje.AutoSize = true;
            this.checkBoxZbijajPozycje.Location = new System.Drawing.Point(13, 150);
            this.checkBoxZbijajPozycje.Name = "checkBoxZbijajPozycje";
            this.checkBoxZbijajPozycje.TabIndex = 4;
            this.checkBoxZbijajPozycje.Text = "Zbijaj pozycje";
            this.checkBoxZbijajPozycje.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxDrukuj
            // 
            this.checkBoxDrukuj.AutoSize = true;
            this.checkBoxDrukuj.Location = new System.Drawing.Point(13, 175);
            this.checkBoxDrukuj.Name = "checkBoxDrukuj";
            this.checkBoxDrukuj.TabIndex = 5;
            this.checkBoxDrukuj.Text = "Drukuj";
            this.checkBoxDrukuj.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxKKDataZZK
            // 
            this.checkBoxKKDataZZK.AutoSize = true;
            this.checkBoxKKDataZZK.Location = new System.Drawing.Point(13, 200);
            this.checkBoxKKDataZZK.Name = "checkBoxKKDataZZK";
            this.checkBoxKKDataZZK.TabIndex = 6;
            this.checkBoxKKDataZZK.Text = "Termin płatności z ZK";
            this.checkBoxKKDataZZK.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(330, 26);
            this.label6.Name = "label6";
            this.label6.Text = "Data wystawienia:";
            this.label6.Click += new System.EventHandler(this.Label6_Click);
            // 
            // radioButtonDataZZK
            // 
            this.radioButtonDataZZK.AutoSize = true;
            this.radioButtonDataZZK.Checked = true;
            this.radioButtonDataZZK.Location = new System.Drawing.Point(333, 46);
            this.radioButtonDataZZK.Name = "radioButtonDataZZK";
            this.radioButtonDataZZK.TabIndex = 7;
            this.radioButtonDataZZK.TabStop = true;
            this.radioButtonDataZZK.Text = "data z ZK";
            this.radioButtonDataZZK.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonDataDzisiejsza
            // 
            this.radioButtonDataDzisiejsza.AutoSize = true;
            this.radioButtonDataDzisiejsza.Location = new System.Drawing.Point(333, 70);
            this.radioButtonDataDzisiejsza.Name = "radioButtonDataDzisiejsza";
            this.radioButtonDataDzisiejsza.TabIndex = 8;
            this.radioButtonDataDzisiejsza.Text = "data dzisiejsza";
            this.radioButtonDataDzisiejsza.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonDataReczna
            // 
            this.radioButtonDataReczna.AutoSize = true;
            this.radioButtonDataReczna.Location = new System.Drawing.Point(333, 94);
            this.radioButtonDataReczna.Name = "radioButtonDataReczna";
            this.radioButtonDataReczna.TabIndex = 9;
            this.radioButtonDataReczna.Text = "data ręczna:";
            this.radioButtonDataReczna.CheckedChanged += new System.EventHandler(this.radioButtonDataReczna_CheckedChanged);
            // 
            // dateTimePickerFS
            // 
            this.dateTimePickerFS.Enabled = false;
            this.dateTimePickerFS.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFS.Location = new System.Drawing.Point(460, 92);
            this.dateTimePickerFS.Name = "dateTimePickerFS";
            this.dateTimePickerFS.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerFS.TabIndex = 10;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(330, 130);
            this.label13.Name = "label13";
            this.label13.Text = "Data zak. dostawy:";
            // 
            // dateTimePickerZakDostawy
            // 
            this.dateTimePickerZakDostawy.Checked = false;
            this.dateTimePickerZakDostawy.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerZakDostawy.Location = new System.Drawing.Point(460, 126);
            this.dateTimePickerZakDostawy.Name = "dateTimePickerZakDostawy";
            this.dateTimePickerZakDostawy.ShowCheckBox = true;
            this.dateTimePickerZakDostawy.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerZakDostawy.TabIndex = 11;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(330, 160);
            this.label14.Name = "label14";
            this.label14.Text = "Data magazynowa:";
            // 
            // dateTimePickerDataMagazynowa
            // 
            this.dateTimePickerDataMagazynowa.Checked = false;
            this.dateTimePickerDataMagazynowa.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDataMagazynowa.Location = new System.Drawing.Point(460, 156);
            this.dateTimePickerDataMagazynowa.Name = "dateTimePickerDataMagazynowa";
            this.dateTimePickerDataMagazynowa.ShowCheckBox = true;
            this.dateTimePickerDataMagazynowa.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerDataMagazynowa.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(330, 200);
            this.label3.Name = "label3";
            this.label3.Text = "Daty zaznaczone nadpisują wybraną powyżej.";
            // 
            // buttonKonwertujNaFaktury
            // 
            this.buttonKonwertujNaFaktury.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonKonwertujNaFaktury.Location = new System.Drawing.Point(665, 428);
            this.buttonKonwertujNaFaktury.Name = "buttonKonwertujNaFaktury";
            this.buttonKonwertujNaFaktury.Size = new System.Drawing.Size(158, 44);
            this.buttonKonwertujNaFaktury.TabIndex = 4;
            this.buttonKonwertujNaFaktury.Text = "Konwertuj każde ZK na osobny dokument";
            this.buttonKonwertujNaFaktury.Click += new System.EventHandler(this.buttonKonwertujNaFaktury_Click);
            // 
            // buttonKonwertujDoJednej
            // 
            this.buttonKonwertujDoJednej.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonKonwertujDoJednej.Location = new System.Drawing.Point(830, 428);
            this.buttonKonwertujDoJednej.Name = "buttonKonwertujDoJednej";
            this.buttonKonwertujDoJednej.Size = new System.Drawing.Size(158, 44);
            this.buttonKonwertujDoJednej.TabIndex = 5;
            this.buttonKonwertujDoJednej.Text = "Konwertuj zaznaczone ZK do jednego dokumentu";
            this.buttonKonwertujDoJednej.Click += new System.EventHandler(this.buttonKonwertujDoJednej_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.progressBar1);
            this.groupBox2.Controls.Add(this.labelOpisPrac);
            this.groupBox2.Controls.Add(this.labelOpisPrac2);
            this.groupBox2.Controls.Add(this.labelNrFS);
            this.groupBox2.Controls.Add(this.buttonZatrzymaj);
            this.groupBox2.Location = new System.Drawing.Point(665, 480);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(323, 182);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Postęp";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(10, 22);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(303, 20);
            this.progressBar1.TabIndex = 0;
            // 
            // labelOpisPrac
            // 
            this.labelOpisPrac.AutoSize = true;
            this.labelOpisPrac.Location = new System.Drawing.Point(10, 52);
            this.labelOpisPrac.Name = "labelOpisPrac";
            this.labelOpisPrac.Click += new System.EventHandler(this.LabelOpisPrac_Click);
            // 
            // labelOpisPrac2
            // 
            this.labelOpisPrac2.AutoSize = true;
            this.labelOpisPrac2.Location = new System.Drawing.Point(10, 74);
            this.labelOpisPrac2.Name = "labelOpisPrac2";
            // 
            // labelNrFS
            // 
            this.labelNrFS.AutoSize = true;
            this.labelNrFS.Location = new System.Drawing.Point(10, 96);
            this.labelNrFS.Name = "labelNrFS";
            // 
            // buttonZatrzymaj
            // 
            this.buttonZatrzymaj.Location = new System.Drawing.Point(213, 144);
            this.buttonZatrzymaj.Name = "buttonZatrzymaj";
            this.buttonZatrzymaj.Size = new System.Drawing.Size(100, 28);
            this.buttonZatrzymaj.TabIndex = 1;
            this.buttonZatrzymaj.Text = "Zatrzymaj";
            this.buttonZatrzymaj.Click += new System.EventHandler(this.buttonZatrzymaj_Click);
            // 
            // labelWersja
            // 
            this.labelWersja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelWersja.AutoSize = true;
            this.labelWersja.Location = new System.Drawing.Point(12, 668);
            this.labelWersja.Name = "labelWersja";
            this.labelWersja.Text = "Wersja:";
            this.labelWersja.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelWersja_LinkClicked);
            // 
            // linkLabelKup
            // 
            this.linkLabelKup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelKup.AutoSize = true;
            this.linkLabelKup.Location = new System.Drawing.Point(250, 668);
            this.linkLabelKup.Name = "linkLabelKup";
            this.linkLabelKup.Text = "Kup pełną wersję";
            this.linkLabelKup.Visible = false;
            this.linkLabelKup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKup_LinkClicked);
            // 
            // bgWorkerKonwertujDoJednej
            // 
            this.bgWorkerKonwertujDoJednej.WorkerReportsProgress = true;
            this.bgWorkerKonwertujDoJednej.WorkerSupportsCancellation = true;
            this.bgWorkerKonwertujDoJednej.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerKonwertujDoJednej_DoWork);
            this.bgWorkerKonwertujDoJednej.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerKonwertujDoJednej_ProgressChanged);
            this.bgWorkerKonwertujDoJednej.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerKonwertujDoJednej_RunWorkerCompleted);
            // 
            // bgWorkerKonwertujNaFaktury
            // 
            this.bgWorkerKonwertujNaFaktury.WorkerReportsProgress = true;
            this.bgWorkerKonwertujNaFaktury.WorkerSupportsCancellation = true;
            this.bgWorkerKonwertujNaFaktury.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerKonwertujNaFaktury_DoWork);
            this.bgWorkerKonwertujNaFaktury.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerKonwertujNaFaktury_ProgressChanged);
            this.bgWorkerKonwertujNaFaktury.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerKonwertujNaFaktury_RunWorkerCompleted);
            // 
            // bgWorkerUsuwanie
            // 
            this.bgWorkerUsuwanie.WorkerReportsProgress = true;
            this.bgWorkerUsuwanie.WorkerSupportsCancellation = true;
            this.bgWorkerUsuwanie.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerUsuwanie_DoWork);
            this.bgWorkerUsuwanie.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerUsuwanie_ProgressChanged);
            this.bgWorkerUsuwanie.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerUsuwanie_RunWorkerCompleted);
            // 
            // FormZKdoFS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 690);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonKonwertujNaFaktury);
            this.Controls.Add(this.buttonKonwertujDoJednej);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.labelWersja);
            this.Controls.Add(this.linkLabelKup);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1016, 728);
            this.Name = "FormZKdoFS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Konwerter dokumentów ZK";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormZKdoFS_FormClosing);
            this.Load += new System.EventHandler(this.FormZKdoFS_Load);
            this.ResizeEnd += new System.EventHandler(this.FormZKdoFS_ResizeEnd);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
