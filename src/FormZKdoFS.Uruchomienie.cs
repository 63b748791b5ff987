/*
 * Main window of the add-on: it lists customer orders (ZK) from the Subiekt GT database and
 * converts the selected ones into sales documents on a background worker. The constructor starts
 * Subiekt through the Sfera `GT` launcher and stores the session in `sub`. The ADODB loaders fill
 * the warehouse, flag and category combo boxes from that session's connection. The Load handler
 * then binds the settings, fills the grid and enforces the demo or NIP licence. The convert button
 * collects the selected order IDs into `WybraneZK` and starts the worker; its completion handler
 * reports the outcome through `trescBledu` and reloads the grid.
 */
using InsERT;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ADODB;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace fa_konwerter_dok
{
    public partial class FormZKdoFS : Form
    {
        /// <summary>
        /// Sfera launcher; its product, server, database and authentication properties must be set
        /// before `Uruchom` returns the `Subiekt` session held in `sub`.
        /// </summary>
        GT gt = new GT();
        /// <summary>
        /// Licence NIP passed to the constructor; it is also sent with every usage log.
        /// </summary>
        string nip = "demo";
        /// <summary>
        /// Outcome of the last worker run, read by the completion handler: empty means success,
        /// "Zatrzymano" means the user stopped the run, and any other text is an error message. It
        /// is reset to empty after each run.
        /// </summary>
        string trescBledu = "";
        string bledyUsuwania = "";

        /// <summary>
        /// The `demo` flag and `nip` come from the caller; the demo limit and NIP check are applied
        /// later, in the Load handler.
        /// </summary>
        public FormZKdoFS(bool demo, string nip)
        {
            InitializeComponent();
            labelWersja.Text = "Wersja: " + UstawieniaGlobalne.Wersja;
            this.demo = demo;
            this.nip = nip;

            try { ApiZenrilor.GetPublicIP(); }
            catch
            {
                var host = Dns.GetHostEntry(Dns.GetHostName());
                var ip = host.AddressList.Where(a => a.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();
                if (ip != null)
                    ip.ToString();
            }

            // Marks the version link green when it matches the first entry of `InfoOWersji`, or
            // red with a note when that entry is newer. Versions are compared part by part, so
            // "2.1.10" is newer than "2.1.9". Any parse failure leaves the label unchanged.
            if (UstawieniaGlobalne.InfoOWersji != null && UstawieniaGlobalne.InfoOWersji[0] != null)
            {
                try
                {
                    Version w1 = new Version(UstawieniaGlobalne.Wersja);
                    Version w2 = new Version(UstawieniaGlobalne.InfoOWersji[0]);

                    if (w2 == w1)
                    {
                        labelWersja.LinkColor = Color.DarkGreen;
                    }
                    else if (w1 < w2)
                    {
                        labelWersja.LinkColor = Color.DarkRed;
                        labelWersja.Text += " (jest już " + UstawieniaGlobalne.InfoOWersji[0] + ")";
                    }
                }
                catch { }
            }
            // Any failure while starting Subiekt shows the message and closes the form, because
            // every later step needs `sub`.
            try
            {
                gt.Produkt = InsERT.ProduktEnum.gtaProduktSubiekt;
                int kodyBledow = 0;
                int trybStartu = 2;
                // With `autoUruchom` set, only the product is configured before the launch.
                // Otherwise the server, database and authentication come from the saved settings:
                // Windows authentication needs no credentials, and mixed authentication takes the
                // stored user and password.
                if (Properties.Settings.Default.autoUruchom)
                {
                    sub = (Subiekt)gt.Uruchom(kodyBledow, trybStartu);
                }
                else
                {
                    gt.Baza = Properties.Settings.Default.db;
                    gt.Serwer = Properties.Settings.Default.server;
                    if (Properties.Settings.Default.autentykacja)
                        gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;
                    else
                    {
                        gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;

                        gt.Uzytkownik = Properties.Settings.Default.user;
                        gt.UzytkownikHaslo = Properties.Settings.Default.pass;
                    }
                    sub = (Subiekt)gt.Uruchom(kodyBledow, trybStartu);
                }
                // Keeps the Subiekt window hidden so that only this form is shown to the user.
                sub.Okno.Widoczne = false;

                this.Text += " (" + sub.DanePodmiotu.Nazwa + " [" + sub.Wersja + "], " + sub.OperatorNazwa + ")";

                // Not awaited: the constructor continues once `WyslijLog` reaches its first await,
                // so logging never delays start-up.
                WyslijLog();
                // Each loader has its own try, so a failed query for one combo box still lets the
                // other two load.
                try { WczytajMagazynyDoComboBox(); } catch (Exception ex) { MessageBox.Show("Błąd podczas ładowania magazynów:\n\n" + ex.Message, "Błąd ładowania magazynów", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                try { WczytajFlagiDoComboBox(); } catch (Exception ex) { MessageBox.Show("Błąd podczas ładowania flag:\n\n" + ex.Message, "Błąd ładowania flag", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                try { WczytajKategorieDoComboBox(); } catch (Exception ex) { MessageBox.Show("Błąd podczas ładowania kategorii:\n\n" + ex.Message, "Błąd ładowania kategorii", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
            catch (Exception ex) { bladSubiekta = true; MessageBox.Show(ex.Message, "Błąd Subiekta", MessageBoxButtons.OK, MessageBoxIcon.Error); Close(); }
        }

        /// <summary>
        /// Runs on the UI thread and copies the worker's `opisPrac` texts into the labels. Only a
        /// percentage from 0 to 100 moves the progress bar, because a ProgressBar throws on values
        /// outside its range. A worker can therefore report -1 to update only the text.
        /// </summary>
        private void bgWorkerKonwertujDoJednej_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            labelOpisPrac.Text = opisPrac;
            labelOpisPrac2.Text = opisPrac2;
            if (e.ProgressPercentage > -1 && e.ProgressPercentage <= 100)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Re-enables the UI, then chooses the message by `trescBledu`. It clears `trescBledu` and
        /// `NumerWygenerowanejFS` so the next run starts clean, and reloads the grid to show the
        /// new conversion state.
        /// </summary>
        private void bgWorkerKonwertujDoJednej_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonKonwertujDoJednej.Enabled = true;
            UI_Ustaw(true);

            if (trescBledu == "Zatrzymano")
            {
                labelOpisPrac.Text = "Zatrzymano";
                MessageBox.Show(trescBledu, "Zatrzymano", MessageBoxButtons.OK);
            }
            else if (trescBledu != "")
            {
                labelOpisPrac.Text = "Przerwano z powodu błędu";
                MessageBox.Show(trescBledu, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                labelNrFS.Text = "Nr utworzonej FS: " + Environment.NewLine + NumerWygenerowanejFS;
                labelOpisPrac.Text = "";
                labelOpisPrac2.Text = "Zakończono";
                MessageBox.Show("Zakończono konwersję.\n\nNr wygenerowanej faktury, to: " + NumerWygenerowanejFS, "Zakończono", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            NumerWygenerowanejFS = "";
            trescBledu = "";
            LadujDGV();
        }

        /// <summary>
        /// Binding order: combo sources first, then the saved GUI settings, then the grid, then the
        /// licence check.
        /// </summary>
        private void FormZKdoFS_Load(object sender, EventArgs e)
        {
            labelOpisPrac.Text = "";
            labelOpisPrac2.Text = "";
            labelNrFS.Text = "";

            try
            {
                comboBoxSkutekMag.DataSource = Lista_SkutkiMag;
                comboBoxTypDokumentu.DataSource = Lista_TypowDokumentow;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                WczytajUstawieniaGui();
                LadujDGV();

                // Demo mode only warns the user and shows the buy link. The three-order limit
                // itself is enforced when a conversion starts.
                if (demo)
                {
                    MessageBox.Show("Program działa w wersji demo. \n\nTo znaczy, że można konwertować do 3 zamówień. \nJeśli chcesz skorzystać z pełnej funkcjonalności musisz zakupić licencję.", "Wersja demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    linkLabelKup.Visible = true;
                }
                else
                {
                    // Hyphens are removed before the check, so "123-456-78-90" is compared as
                    // "1234567890". A failed check ends the whole process, not just this form.
                    nip = nip.Replace("-", string.Empty);
                    if (!CzyNipPoprawny(nip))
                    {
                        MessageBox.Show("Podany NIP nie odpowiada numerowi NIP wybranego podmiotu w Subiekcie. Sprawdź poprawność numeru NIP. \n\nAby skorzystaj z wersji demonstracyjnej wpisz \"demo\" w pola NIP i Klucz.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(0);
                    }
                    linkLabelKup.Visible = false;
                }

                LinkLabel.Link labelWersjaLink = new LinkLabel.Link();
                labelWersjaLink.LinkData = "https://www.vendor.example/realizacje/programy/subiekt_konwerter_zk_fs.html#pobierz";
                labelWersja.Links.Add(labelWersjaLink);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Błąd ładowania danych"); }
        }
        /// <summary>
        /// An async void method, so its exceptions never reach the caller. Every failure is
        /// swallowed and the log is skipped.
        /// </summary>
        private async void WyslijLog()
        {
            string ip = "nie pobrano";
            // The public IP lookup runs off the UI thread. If it throws, the first IPv4 address of
            // the local host is used instead. If there is none, the text "nie pobrano" is sent.
            try
            {
                ip = await Task.Run(() => ApiZenrilor.GetPublicIP());
            }
            catch
            {
                var host = Dns.GetHostEntry(Dns.GetHostName());
                var ip2 = host.AddressList.Where(a => a.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();
                if (ip2 != null)
                    ip = ip2.ToString();
            }


            try
            {
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

                string podmiot = sub.PodmiotNazwa;
                // When the entity's NIP, once formatted, differs from the licence NIP, it is added
                // to the entity name so the log shows both. A failure to read the NIP keeps the
                // plain name.
                try
                {
                    string podmiotNIP = sub.DanePodmiotu.NIP;
                    if (ApiZenrilor.FormatujNip(podmiotNIP) != ApiZenrilor.FormatujNip(nip))
                    {
                        podmiot += "(" + podmiotNIP + ")";
                    }
                }
                catch
                { }
                
                await Task.Run(() =>
                {
                    ApiZenrilor.WyslijLog(UstawieniaGlobalne.Pobierz_DaneDodatku().Symbol,
                                        nip,
                                        UstawieniaGlobalne.Wersja,
                                        ip,
                                        host.HostName,
                                        podmiot
                                       );
                });
            }
            catch { }
        }

        /// <summary>
        /// Categories are read fresh on every call. Two sentinel entries come before the database
        /// rows: -1 carries the category over from the source order and 0 sets none, so neither can
        /// clash with a real `kat_Id`.
        /// </summary>
        private void WczytajKategorieDoComboBox()
        {
            kategorie = new List<KategoriaDokumentu>();

            subConn = sub.Baza.Polaczenie;
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = @"SELECT kat_Id, kat_Nazwa FROM sl_Kategoria";
            // A client-side, forward-only, read-only cursor; the rows are read once and the
            // recordset is closed.
            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(sql, subConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);

            kategorie.Add(new KategoriaDokumentu(-1, "Przenieś ze źródłowego"));
            kategorie.Add(new KategoriaDokumentu(0, "Brak"));

            while (!rs.EOF)
            {
                kategorie.Add(new KategoriaDokumentu((int)rs.Fields["kat_Id"].Value, rs.Fields["kat_Nazwa"].Value.ToString()));
                rs.MoveNext();
            }
            rs.Close();


            // `ToList` binds a copy, so a later rebuild of `kategorie` does not change the items
            // already bound.
            comboBoxKategoriaDok.DataSource = kategorie.ToList();
            comboBoxKategoriaDok.DisplayMember = "Nazwa";
            comboBoxKategoriaDok.ValueMember = "ID";
        }

        /// <summary>
        /// Fills both the source and the target warehouse combo boxes from the same query. Unlike
        /// categories and flags, there is no sentinel entry, so one real warehouse is always
        /// selected.
        /// </summary>
        private void WczytajMagazynyDoComboBox()
        {
            magazyny = new List<Magazyn>();

            subConn = sub.Baza.Polaczenie;
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = @"SELECT mag_Id, mag_Symbol FROM sl_Magazyn";
            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(sql, subConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!rs.EOF)
            {
                magazyny.Add(new Magazyn(rs.Fields["mag_Symbol"].Value.ToString(), (int)rs.Fields["mag_Id"].Value));
                rs.MoveNext();
            }
            rs.Close();

            // Each combo box gets its own `ToList` copy. Binding both to the same list object
            // would share one WinForms currency manager, and choosing a warehouse in one box would
            // change the other.
            comboBoxMagazynZK.DataSource = magazyny.ToList();
            comboBoxMagazynZK.DisplayMember = "symbol";
            comboBoxMagazynZK.ValueMember = "id";

            comboBoxMagazynDocelowy.DataSource = magazyny.ToList();
            comboBoxMagazynDocelowy.DisplayMember = "symbol";
            comboBoxMagazynDocelowy.ValueMember = "id";
        }
        /// <summary>
        /// Only flags of group 8 are loaded. The sentinels -1 ("any") and 0 ("none") come before
        /// the real flag IDs.
        /// </summary>
        private void WczytajFlagiDoComboBox()
        {
            flagi = new List<Flaga>();

            subConn = sub.Baza.Polaczenie;
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = @"SELECT flg_Id, flg_Text FROM fl__Flagi WHERE flg_IdGrupy = 8";
            rs.CursorLocation = ADODB.CursorLocationEnum.adUseClient;
            rs.Open(sql, subConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, -1);
            
            flagi.Add(new Flaga(-1, "Dowolna"));
            flagi.Add(new Flaga(0, "Brak"));

            while (!rs.EOF)
            {
                flagi.Add(new Flaga((int)rs.Fields["flg_Id"].Value, rs.Fields["flg_Text"].Value.ToString()));
                rs.MoveNext();
            }

            rs.Close();
            
            comboBoxFlagi.DataSource = flagi.ToList();
            comboBoxFlagi.DisplayMember = "Nazwa";
            comboBoxFlagi.ValueMember = "ID";
        }

        /// <summary>
        /// Validates the selection on the UI thread, then hands the work to
        /// `bgWorkerKonwertujNaFaktury`. Every exception here is shown, and the UI is re-enabled so
        /// the user can try again.
        /// </summary>
        private void buttonKonwertujNaFaktury_Click(object sender, EventArgs e)
        {
            try
            {
                // In demo mode, once a conversion has been started, no further conversion is
                // allowed.
                if (uruchomionoKonwersje && demo)
                {
                    throw new Exception("Nie można uruchomić konwersji - ograniczenie wersji demo.");

                }

                subConn = sub.Baza.Polaczenie;
                WybraneZK = new List<int>();
                // The options are read before the worker starts, so the background thread works
                // with the values chosen at the click.
                PobierzUstawienia();

                bool czyWybranyKonwertowany = false;

                // Column 0 holds the order ID and column 6 the "TAK"/"NIE" converted marker. Its
                // comparison ignores case. One already converted order among the selection is
                // enough to trigger the stronger warning.
                for (int ik = 0; ik < dataGridView1.SelectedRows.Count; ik++)
                {
                    WybraneZK.Add((int)dataGridView1.SelectedRows[ik].Cells[0].Value);
                    if (dataGridView1.SelectedRows[ik].Cells[6].Value.ToString().ToUpper() == "TAK")
                    {
                        czyWybranyKonwertowany = true;
                    }
                }

                if (WybraneZK.Count > 0)
                {
                    if (czyWybranyKonwertowany)
                    {
                        var wynikDialogu = MessageBox.Show("UWAGA!\n\nWybrano "
                                    + WybraneZK.Count.ToString()
                                    + " ZK do konwersji. Ale wśród nich znajduje się przynajmniej jedno ZK oznaczone jako skonwertowane na dokument sprzedaży.\n\nCzy na pewno skonwertować wszystkie zaznaczone ZK do "
                                    + WybranyTypDokumentu.ToString() + "?",
                                    "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        // Answering No leaves the button and UI enabled and starts nothing.
                        if (wynikDialogu == DialogResult.Yes)
                        {
                            buttonKonwertujNaFaktury.Enabled = false;

                            UI_Ustaw(false);
                            bgWorkerKonwertujNaFaktury.RunWorkerAsync();
                            
                        }
                    }
                    else
                    {
                        var wynikDialogu = MessageBox.Show("Wybrano "
                                    + WybraneZK.Count.ToString()
                                    + " ZK do konwersji.\n\nCzy na pewno skonwertować je na "
                                    + WybranyTypDokumentu.ToString() + "?",
                                    "Potwierdzenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (wynikDialogu == DialogResult.Yes)
                        {
                            // Only a warning appears here. The cut to three orders is applied by
                            // the worker, and the demo limit is shown only on the path with no
                            // converted order.
                            if (demo && WybraneZK.Count > 3)
                            {
                                MessageBox.Show("W wersji demo zostaną skonwertowane maksymalnie 3 zamówienia",
                                    "Demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            buttonKonwertujNaFaktury.Enabled = false;

                            UI_Ustaw(false);
                            bgWorkerKonwertujNaFaktury.RunWorkerAsync();

                        }
                    }
                }
                else
                {
                    // An empty selection is reported through the shared catch block, which also
                    // re-enables the UI.
                    throw new Exception("Nie zaznaczyłeś żadnego dokumentu");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                buttonKonwertujNaFaktury.Enabled = true;
                UI_Ustaw(true);
            }

        }

    }
}
