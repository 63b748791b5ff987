/*
 * Handles the click that merges the ZK rows selected in the grid into one target document, as part
 * of a larger form class. The handler reads the row IDs into WybraneZK, reads the settings, and
 * checks that every selected row has the same value in column 3. It asks for confirmation, with a
 * stronger warning if any row is marked "TAK" in column 6. It then disables the UI and starts
 * bgWorkerKonwertujDoJednej. Any exception along the way ends in one catch block, which shows the
 * message and re-enables the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using InsERT;

namespace fa_konwerter_dok {
    public partial class FormZKdoFS : Form {
        // Zmienne konfiguracyjne
        private Subiekt sub;                // instancja Subiekta
        /// <summary>
        /// Read together with uruchomionoKonwersje: in demo mode, a click after a conversion has
        /// already been started is refused at once.
        /// </summary>
        private bool demo;                  // czy jestesmy w trybie DEMO
        private bool uruchomionoKonwersje;  // czy uruchomiono konwersje
        private bool uruchomionoUsuwanie;   // czy uruchomiono usuwanie
        public bool bladSubiekta;           // flaga wystapienia bledu komunikacji z Subiektem podczas uruchamiania
        /// <summary>
        /// Static, so the manually set date is shared by every instance of this form.
        /// </summary>
        private static DateTime DataRecznieUstawiona; // data ustawiona recznie przez uzytkownika

        // Zdarzenia
        public static ListBoxUpdate OnListBoxUpdate;

        private SuDokumentyLista listaDokDoUsuniecia;    // lista z usuwanymi ZK
        private int magazynPrzedUsuwaniem;               // magazyn Subiekta przywracany po usuwaniu

        private IContainer components;
        private Button buttonKonwertujDoJednej;
        private GroupBox groupBox2;
        private ProgressBar progressBar1;
        private Button buttonZatrzymaj;
        private BackgroundWorker bgWorkerKonwertujDoJednej;
        private GroupBox groupBox1;
        private Label label2;
        private ComboBox comboBoxMagazynDocelowy;
        private Label label1;
        private Label label3;
        private Label labelOpisPrac;
        private GroupBox groupBox3;
        private Label label6;
        private DateTimePicker dateTimePickerFS;
        private Label label5;
        private DateTimePicker dateTimePickerOd;
        private CheckBox checkBoxUkryjSkonwertowane;
        private Label label4;
        private ComboBox comboBoxMagazynZK;
        private DataGridView dataGridView1;
        private Label labelOpisPrac2;
        private Label label7;
        private TextBox textBoxKh;
        private Label label8;
        private DateTimePicker dateTimePickerDo;
        private Label labelNrFS;
        private CheckBox checkBoxZbijajPozycje;
        private LinkLabel labelWersja;
        private LinkLabel linkLabelKup;
        private Label label9;
        private ComboBox comboBoxSkutekMag;
        private Button buttonKonwertujNaFaktury;
        private BackgroundWorker bgWorkerKonwertujNaFaktury;
        private RadioButton radioButtonDataReczna;
        private RadioButton radioButtonDataDzisiejsza;
        private RadioButton radioButtonDataZZK;
        private Label label10;
        private ComboBox comboBoxFlagi;
        private ComboBox comboBoxTypDokumentu;
        private Label label11;
        private Label label12;
        private ComboBox comboBoxKategoriaDok;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn Numer;
        private DataGridViewTextBoxColumn Data;
        private DataGridViewTextBoxColumn Kontrahent;
        private DataGridViewTextBoxColumn Wartosc;
        private DataGridViewTextBoxColumn Uwagi;
        private DataGridViewTextBoxColumn Zrealizowane;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem operacjeDodatkoweToolStripMenuItem;
        private ToolStripMenuItem zbiorczeUsuwanieZKToolStripMenuItem;
        private DateTimePicker dateTimePickerZakDostawy;
        private Label label13;
        private DateTimePicker dateTimePickerDataMagazynowa;
        private Label label14;
        private BackgroundWorker bgWorkerUsuwanie;
        private CheckBox checkBoxDrukuj;
        private CheckBox checkBoxKKDataZZK;

        // Metoda obsługująca zdarzenie OnClick dla przycisku konwersji wszystkich ZK jako pozycji do FS
        // Konwertuje tylko te ZK, które zostaną zaznaczone w DataGridView
        private void buttonKonwertujDoJednej_Click(object sender, EventArgs e) {
            // Validation failures are thrown as Exception with a user-facing message, so the catch
            // block below is the single error path.
            try {
                // Sprawdzenie trybu wersji Demo
                if (uruchomionoKonwersje && demo) {
                    throw new Exception("Nie można uruchomić konwersji - ograniczenie wersji demo.");
                }

                // The connection is re-read from sub on every click rather than kept from an
                // earlier run.
                subConn = sub.Baza.Polaczenie;
                // Stworzenie listy z ID wybranych ZK
                WybraneZK = new List<int>();
                // Pobranie danych o wybranym typie dokumentu do którego nastąpi konwersja
                PobierzUstawienia();
                bool czyKonwertowane = false;
                bool czyInnyKontrahent = false;
                // Pobranie danych z DataGridView
                for (int i = 0; i < dataGridView1.SelectedRows.Count; i++) {
                    // The cast needs an int boxed in cell 0; a null or other type throws and is
                    // reported by the catch block.
                    WybraneZK.Add((Int32)dataGridView1.SelectedRows[i].Cells[0].Value);
                    // ToUpper makes "tak" and "Tak" match as well; a null cell value throws
                    // NullReferenceException, which is also caught below.
                    if (dataGridView1.SelectedRows[i].Cells[6].Value.ToString().ToUpper() == "TAK") {
                        czyKonwertowane = true;
                    }
                }
                // Comparing each row only with the previous one is enough, because equality is
                // transitive. For example, the contractors A, A, B set the flag at i = 2. With
                // zero or one selected rows the loop never runs.
                for (int i = 1; i < dataGridView1.SelectedRows.Count; i++) {
                    if ((dataGridView1.SelectedRows[i].Cells[3].Value.ToString().ToUpper() != dataGridView1.SelectedRows[i - 1].Cells[3].Value.ToString().ToUpper())) {
                        czyInnyKontrahent = true;
                    }
                }
                // This path only warns: the UI was never disabled, so nothing needs restoring.
                if (czyInnyKontrahent) {
                    MessageBox.Show("Zaznaczone ZK mają różnych kontrahentów, dlatego nie można skonwertować ich do jednej faktury.", "Ostrzeżenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else 
                    if (WybraneZK.Count > 0) {
                        // Rows already marked as converted get the exclamation dialog instead of
                        // the plain question; both paths start the same worker.
                        if (czyKonwertowane) {
                            if (MessageBox.Show("UWAGA!" + "\n\n" + "Wybrano " + WybraneZK.Count.ToString() + " ZK do konwersji. Ale wśród nich znajduje się przynajmniej jedno ZK oznaczone jako skonwertowane na inny dokument." +
                                "\n\n" + "Czy skonwertować wszystkie zaznaczone ZK do " + WybranyTypDokumentu.ToString() + "?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                                // The button and UI are disabled before RunWorkerAsync, so a
                                // second click cannot start the worker while it is busy;
                                // RunWorkerAsync throws InvalidOperationException in that case.
                                buttonKonwertujDoJednej.Enabled = false;
                                UI_Ustaw(false);
                                this.bgWorkerKonwertujDoJednej.RunWorkerAsync();
                            }
                        } else 
                            // Pytanie użytkownika o rozpoczecie konwersji
                            if (MessageBox.Show("Wybrano " + WybraneZK.Count.ToString() + " ZK do konwersji." + "\n\n" + "Czy skonwertować je na " + WybranyTypDokumentu.ToString() + "?", "Potwierdzenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                // Sprawdzenie trybu demo (maksymalnie trzy dokumenty)
                                if (demo && WybraneZK.Count > 3) {
                                    MessageBox.Show("W wersji demo zostaną skonwertowane maksymalnie 3 zamówienia", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                buttonKonwertujDoJednej.Enabled = false;
                                UI_Ustaw(false);
                                this.bgWorkerKonwertujDoJednej.RunWorkerAsync();
                            }
                    } else {
                        // Reached when no row is selected; the catch shows this text as an error.
                        throw new Exception("Nie zaznaczyłeś żadnego dokumentu");
                    }

            }
            catch (Exception f) {
                MessageBox.Show(f.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Re-enabling is harmless even when the failure came before anything was disabled,
                // and it is required when RunWorkerAsync itself throws after UI_Ustaw(false).
                buttonKonwertujDoJednej.Enabled = true;
                UI_Ustaw(true);
            }
        }
    }
}
