/*
 * Lists documents of type 16 for one warehouse, date range, flag and contractor phrase in a grid,
 * and shades the rows that count as converted. It also shows progress and the outcome of the
 * background workers, restores and saves UI settings, copies the chosen options into form fields,
 * runs small name lookups, and starts bulk deletion. The StartGUI flag stops grid reloads and
 * settings saves while saved settings are being applied to controls. Queries run on the shared
 * subConn connection. The workers report their status through shared fields: opisPrac and
 * opisPrac2 for labels, trescBledu for the final outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ADODB;
using InsERT;
using fa_konwerter_dok.Properties;
using System.Runtime;
using System.Diagnostics;

namespace fa_konwerter_dok
{
    public partial class FormZKdoFS : Form
    {
        /// <summary>
        /// Runs on the UI thread. The label texts come from the shared opisPrac fields because the
        /// event args carry only a percentage. A percentage outside 0..100 leaves the bar
        /// unchanged, but the labels still update.
        /// </summary>
        private void bgWorkerKonwertujNaFaktury_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            labelOpisPrac.Text = opisPrac;
            labelOpisPrac2.Text = opisPrac2;
            if (e.ProgressPercentage > -1 && e.ProgressPercentage <= 100)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// The outcome comes from the shared trescBledu text, not from e.Error or e.Cancelled. The
        /// exact text "Zatrzymano" means the run was stopped, any other non-empty text is an error,
        /// and an empty string means success. The controls are turned back on in every case.
        /// </summary>
        private void bgWorkerKonwertujNaFaktury_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            buttonKonwertujNaFaktury.Enabled = true;
            UI_Ustaw(true);
            if (trescBledu == "Zatrzymano")
            {
                labelOpisPrac.Text = "Zatrzymano";
                MessageBox.Show(trescBledu, "Zatrzymano", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else if (trescBledu != "")
            {
                labelOpisPrac.Text = "Wystąpił błąd";
                MessageBox.Show(trescBledu, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                labelNrFS.Text = "";
                labelOpisPrac.Text = "";
                labelOpisPrac2.Text = "Zakończono";
                MessageBox.Show("Zakończono konwersję.\n\n", "Zakończono", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Both fields are cleared so a stale number or message does not affect the next run.
            // The grid is then reloaded so status changes from the run show up.
            NumerWygenerowanejFS = "";
            trescBledu = "";
            LadujDGV();
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. Each worker stops only when its own loop
        /// checks that flag, so this returns at once and the completion handlers run later.
        /// </summary>
        private void buttonZatrzymaj_Click(object sender, EventArgs e)
        {
            if(bgWorkerKonwertujDoJednej.IsBusy)
            {
                bgWorkerKonwertujDoJednej.CancelAsync();
            }
            if (bgWorkerKonwertujNaFaktury.IsBusy)
            {
                bgWorkerKonwertujNaFaktury.CancelAsync();
            }
            if (bgWorkerUsuwanie.IsBusy)
            {
                bgWorkerUsuwanie.CancelAsync();
            }
        }

        /// <summary>
        /// Scales the PLN value by the share of the document paid, measured in the document
        /// currency. Example: document 1000, payment 250, PLN value 4300 gives 0.25 × 4300 = 1075.
        /// No rounding is applied. A zero document value returns 0, because decimal division by
        /// zero would throw.
        /// </summary>
        private decimal WyliczKwoteWgProcentu(decimal wartoscDokWaluta, decimal kwotaPlatnosciWaluta, decimal wartoscDokPLN)
        {
            if (wartoscDokWaluta == 0)
            {
                return 0;
            }
            decimal procent = kwotaPlatnosciWaluta / wartoscDokWaluta;
            return wartoscDokPLN * procent;
        }

        /// <summary>
        /// Turns all filter and option controls on or off together, for example off before a worker
        /// starts and on again after it ends. The conversion buttons are switched separately by the
        /// callers.
        /// </summary>
        private void UI_Ustaw(bool status)
        {
            comboBoxMagazynZK.Enabled = status;
            textBoxKh.Enabled = status;
            comboBoxFlagi.Enabled = status;
            checkBoxUkryjSkonwertowane.Enabled = status;
            dateTimePickerOd.Enabled = status;
            dateTimePickerDo.Enabled = status;
            radioButtonDataZZK.Enabled = status;
            radioButtonDataDzisiejsza.Enabled = status;
            radioButtonDataReczna.Enabled = status;
            dateTimePickerFS.Enabled = status;
            dateTimePickerZakDostawy.Enabled = status;
            dateTimePickerDataMagazynowa.Enabled = status;
            comboBoxKategoriaDok.Enabled = status;
            comboBoxMagazynDocelowy.Enabled = status;
            comboBoxSkutekMag.Enabled = status;
            comboBoxTypDokumentu.Enabled = status;
            checkBoxZbijajPozycje.Enabled = status;
            operacjeDodatkoweToolStripMenuItem.Enabled = status;
            checkBoxDrukuj.Enabled = status;
    }

        /// <summary>
        /// Rebuilds the grid from a fresh query and does nothing while StartGUI is set. The user's
        /// sort column and direction are read before Clear and applied again after the rows are
        /// re-added, so the chosen order survives a refresh.
        /// </summary>
        private void LadujDGV()
        {
            if (!StartGUI)
            {
                try
                {
                    labelNrFS.Text = "Trwa ładowanie listy ZK, proszę czekać...          ";

                    var sortedColumn = dataGridView1.SortedColumn;
                    ListSortDirection direction;
                    // A SortOrder of None falls into Descending, but direction is used only when a
                    // sorted column exists.
                    if (dataGridView1.SortOrder == SortOrder.Ascending)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        direction = ListSortDirection.Descending;
                    }

                    dataGridView1.Rows.Clear();
                    List<GridRow> dokDoKonwersji = PobierzDokumentyZK();
                    for (int i = 0; i < dokDoKonwersji.Count; i++)
                    {
                        if (dokDoKonwersji[i].Skonwertowane)
                        {
                            // The value order must match the grid's column order. Converted rows
                            // get "TAK" and a light coral background, other rows get "NIE" with
                            // the default colour.
                            int rowNr =  dataGridView1.Rows.Add(new object[] { dokDoKonwersji[i].Id, dokDoKonwersji[i].NumerPelny, dokDoKonwersji[i].DataWystawienia, dokDoKonwersji[i].Kontrahent, dokDoKonwersji[i].Wartosc, dokDoKonwersji[i].Uwagi, "TAK"});
                            dataGridView1.Rows[rowNr].DefaultCellStyle.BackColor = Color.LightCoral;
                        }
                        else
                        {
                            dataGridView1.Rows.Add(new object[] { dokDoKonwersji[i].Id, dokDoKonwersji[i].NumerPelny, dokDoKonwersji[i].DataWystawienia, dokDoKonwersji[i].Kontrahent, dokDoKonwersji[i].Wartosc, dokDoKonwersji[i].Uwagi, "NIE" });
                        }
                    }

                    if (sortedColumn != null)
                    {
                        dataGridView1.Sort(sortedColumn, direction);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is only shown as a message, including a missing combo selection
                    // or a query error, and the grid may stay partly filled. The status label is
                    // cleared afterwards either way.
                    MessageBox.Show(ex.Message);
                }
                labelNrFS.Text = "";
            }
        }

        /// <summary>
        /// Builds one SQL query from the current filter controls and maps each record to a GridRow.
        /// The SelectedValue casts throw when a combo has no selection, and LadujDGV catches that.
        /// The tables are joined with commas in the FROM list. DISTINCT folds the duplicate rows
        /// that the fl_Wartosc join can produce.
        /// </summary>
        private List<GridRow> PobierzDokumentyZK()
        {
            int magazyn = (int)comboBoxMagazynZK.SelectedValue;
            int flaga = (int)comboBoxFlagi.SelectedValue;
            DateTime dataOd = dateTimePickerOd.Value;
            DateTime dataDo = dateTimePickerDo.Value;
            bool ukryjSkonwertowane = checkBoxUkryjSkonwertowane.Checked;
            string frazaKh = textBoxKh.Text;

            List<GridRow> output = new List<GridRow>();

            Recordset dane = new Recordset();
            // Always limited to document type 16 and to address type 1 of the recipient. The date
            // range runs from the start of the From day to 23:59:59 of the To day.
            string zapytanie = "SELECT DISTINCT d.dok_Id, k.kh_Symbol, a.adr_Nazwa, d.dok_NrPelny, d.dok_NrPelnyOryg, d.dok_DataWyst, d.dok_MagId, d.dok_WartBrutto, d.dok_Uwagi, d.dok_Status " +
                    " FROM dok__Dokument d, kh__Kontrahent k, adr__Ewid a, fl_Wartosc f" +
                    " WHERE (d.dok_Typ = 16) and (k.kh_Id = d.dok_OdbiorcaId) and (a.adr_IdObiektu = d.dok_OdbiorcaId AND a.adr_TypAdresu=1)" +
                    " and (d.dok_MagId = " + magazyn.ToString() + ")" +
                    " and (d.dok_DataWyst >= '" + dataOd.ToString("yyyy-MM-dd") + "' and d.dok_DataWyst <= '" + dataDo.ToString("yyyy-MM-dd") + " 23:59:59')";
            // Documents with status 8 are excluded only when hiding is on.
            if (ukryjSkonwertowane)
            {
                zapytanie = zapytanie + " and d.dok_Status != 8 ";
            }
            // A positive flag requires a flag value row with that flag id. Zero keeps documents
            // that have no value in flag group 8, or whose flag value is null. A negative flag
            // applies no flag filter.
            if(flaga > 0)
            {
                zapytanie = zapytanie + " and d.dok_Id = f.flw_IdObiektu and flw_IdFlagi = " + flaga.ToString();
            }else if(flaga == 0)
            {
                zapytanie = zapytanie + " and (d.dok_Id NOT IN (SELECT flw_IdObiektu FROM fl_Wartosc where fl_Wartosc.flw_IdGrupyFlag = 8)  OR (d.dok_Id = f.flw_IdObiektu and flw_IdFlagi IS NULL))";
            }
            else
            {
                // Without a flag condition, fl_Wartosc would join as a cross product, so it is
                // removed from FROM. This depends on the exact text ", fl_Wartosc f" in the query
                // above.
                zapytanie = zapytanie.Replace(", fl_Wartosc f", "");
            }            
            if (frazaKh != null && frazaKh != "")
            {
                // Doubling single quotes keeps an apostrophe in the phrase inside the SQL string
                // literal. The phrase is matched against both the address name and the contractor
                // symbol.
                string frazaKhSql = frazaKh.Replace("'", "''");
                zapytanie = zapytanie + " and (a.adr_Nazwa like '%" + frazaKhSql + "%' or k.kh_Symbol like '%" + frazaKhSql + "%')";
            }
            zapytanie = zapytanie + " ORDER BY d.dok_Id";
            // A client-side, forward-only, read-only cursor is enough for a single pass over the
            // records.
            dane.CursorLocation = CursorLocationEnum.adUseClient;
            dane.Open(zapytanie, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            while (!dane.EOF)
            {
                // The contractor is shown as "symbol - name". The gross value goes through
                // ToString and Convert.ToDecimal, both using the current culture. The int and
                // DateTime casts throw if the column holds DBNull.
                output.Add(new GridRow((int)dane.Fields["dok_Id"].Value, dane.Fields["dok_NrPelny"].Value.ToString(), dane.Fields["kh_Symbol"].Value.ToString() + " - " + dane.Fields["adr_Nazwa"].Value.ToString(), System.Convert.ToDecimal(dane.Fields["dok_WartBrutto"].Value.ToString()), (DateTime)dane.Fields["dok_DataWyst"].Value, dane.Fields["dok_Uwagi"].Value.ToString(), dane.Fields["dok_NrPelnyOryg"].Value.ToString(), (int)dane.Fields["dok_Status"].Value));
                dane.MoveNext();
            }
            dane.Close();

            return output;
        }

        /// <summary>
        /// Applies saved settings to the controls. StartGUI stays set the whole time, so the change
        /// handlers these assignments fire do not reload the grid or save half-applied settings.
        /// The finally block clears StartGUI even after an exception.
        /// </summary>
        private void WczytajUstawieniaGui()
        {
            StartGUI = true;
            try
            {
                Settings.Default.Reload();
                // The mapping 2 = today, 1 = manual, 0 = ZK date matches ZapiszUstawieniaGui. Any
                // other stored value leaves the radio buttons as they are.
                if (Settings.Default.UI_TypDaty == 2)
                {
                    radioButtonDataDzisiejsza.Checked = true;
                }
                if (Settings.Default.UI_TypDaty == 1)
                {
                    radioButtonDataReczna.Checked = true;
                }
                if (Settings.Default.UI_TypDaty == 0)
                {
                    radioButtonDataZZK.Checked = true;
                }


                // A saved index is applied only when it is below the item count. A saved -1 passes
                // this check and clears the selection.
                if (comboBoxMagazynZK.Items.Count > Settings.Default.ZdZk_IdxMagZrodlowy)
                {
                    comboBoxMagazynZK.SelectedIndex = Settings.Default.ZdZk_IdxMagZrodlowy;
                }
                if (comboBoxMagazynDocelowy.Items.Count > Settings.Default.ZdZK_IdxMagDocelowy)
                {
                    comboBoxMagazynDocelowy.SelectedIndex = Settings.Default.ZdZK_IdxMagDocelowy;
                }
                if (comboBoxKategoriaDok.Items.Count > Settings.Default.ZK_IdxKategorii)
                {
                    comboBoxKategoriaDok.SelectedIndex = Settings.Default.ZK_IdxKategorii;
                }
                checkBoxUkryjSkonwertowane.Checked = Settings.Default.ZdZk_UkryjSkonwertowane;
                // An invalid saved index throws here and is ignored, so the current selection
                // stays.
                try
                {
                    comboBoxTypDokumentu.SelectedIndex = Settings.Default.UI_TypDok;
                }
                catch (Exception)
                {

                }

                try
                {
                    comboBoxSkutekMag.SelectedIndex = Settings.Default.UI_SkutekIdx;
                }
                catch (Exception)
                {

                }
                
                DateTime dataOd;
                // The date is saved with ToString and read back with TryParse, both in the current
                // culture. A missing or unreadable value falls back to 30 days before now.
                if (!DateTime.TryParse(Settings.Default.ZdZk_DataOd, out dataOd))
                {
                    dataOd = DateTime.Now.AddDays(-30);
                }
                dateTimePickerOd.Value = dataOd;
                checkBoxDrukuj.Checked = Settings.Default.UI_Drukuj;
                checkBoxKKDataZZK.Checked = Settings.Default.UI_TerminZZK;
                // The size is applied only when positive and before maximizing, so the normal size
                // is kept for when the window is restored.
                if (Settings.Default.ZdZk_Szerokosc > 0)
                {
                    this.Width = Settings.Default.ZdZk_Szerokosc;
                }
                if (Settings.Default.ZdZk_Wysokosc > 0)
                {
                    this.Height = Settings.Default.ZdZk_Wysokosc;
                }
                if (Settings.Default.ZdZk_Maxed)
                {
                    WindowState = FormWindowState.Maximized;
                }
            }
            catch
            { }
            finally
            {
                StartGUI = false;
            }
        }

        /// <summary>
        /// Writes the current control state to the settings store. It is skipped while settings are
        /// being loaded, so a restore cannot overwrite the saved values.
        /// </summary>
        private void ZapiszUstawieniaGui()
        {
            if (!StartGUI)
            {
                try
                {
                    if (radioButtonDataDzisiejsza.Checked)
                    {
                        Settings.Default.UI_TypDaty = 2;
                    }
                    else if (radioButtonDataReczna.Checked)
                    {
                        Settings.Default.UI_TypDaty = 1;
                    }
                    else if (radioButtonDataZZK.Checked)
                    {
                        Settings.Default.UI_TypDaty = 0;
                    }

                    // The index is stored only when the combo has items, so an empty list does not
                    // overwrite a saved index with -1.
                    if (comboBoxMagazynZK.Items.Count > 0)
                    {
                        Settings.Default.ZdZk_IdxMagZrodlowy = comboBoxMagazynZK.SelectedIndex;
                    }
                    if (comboBoxMagazynDocelowy.Items.Count > 0)
                    {
                        Settings.Default.ZdZK_IdxMagDocelowy = comboBoxMagazynDocelowy.SelectedIndex;
                    }
                    if (comboBoxKategoriaDok.Items.Count > 0)
                    {
                        Settings.Default.ZK_IdxKategorii = comboBoxKategoriaDok.SelectedIndex;
                    }
                    Settings.Default.ZdZk_UkryjSkonwertowane = checkBoxUkryjSkonwertowane.Checked;
                    Settings.Default.ZdZk_DataOd = dateTimePickerOd.Value.ToString();
                    Settings.Default.UI_TypDok = comboBoxTypDokumentu.SelectedIndex;
                    Settings.Default.UI_SkutekIdx = comboBoxSkutekMag.SelectedIndex;
                    Settings.Default.UI_Drukuj = checkBoxDrukuj.Checked;
                    Settings.Default.UI_TerminZZK = checkBoxKKDataZZK.Checked;
                    // When maximized, only the flag is stored, and the saved width and height keep
                    // the last normal size.
                    if (WindowState == FormWindowState.Maximized)
                    {
                        Settings.Default.ZdZk_Maxed = true;
                    }
                    else
                    {
                        Settings.Default.ZdZk_Szerokosc = this.Width;
                        Settings.Default.ZdZk_Wysokosc = this.Height;
                        Settings.Default.ZdZk_Maxed = false;
                    }
                    // Any failure while saving is ignored, and the previous stored values remain.
                    Settings.Default.Save();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Copies the chosen options from the controls into form fields. If the target warehouse or
        /// category combo has no selection, IdMagDocelowy or IdKategorii keeps its earlier value.
        /// The SelectedValue casts to the enums throw if the values are of another type.
        /// </summary>
        private void PobierzUstawienia()
        {
            if (comboBoxMagazynDocelowy.SelectedItem != null)
            {
                IdMagDocelowy = (int)comboBoxMagazynDocelowy.SelectedValue;
            }
            ZbijajPozycje = checkBoxZbijajPozycje.Checked;
            SkutekMagazynowy = (ESkutekMagazynowy)comboBoxSkutekMag.SelectedValue;
            WybranyTypDokumentu = (ETypDokumentu)comboBoxTypDokumentu.SelectedValue;
            Drukuj = checkBoxDrukuj.Checked;
            UstawTerminZZK = checkBoxKKDataZZK.Checked;

            PobierzUstawieniaDat();
            if (comboBoxKategoriaDok.SelectedItem != null)
            {
                IdKategorii = (int)comboBoxKategoriaDok.SelectedValue;
            }
        }

        /// <summary>
        /// Resets both optional dates to null first, so a picker that has been unchecked does not
        /// carry an old value forward. RodzajDaty is left unchanged if no radio button is checked.
        /// The manual date is copied in every mode.
        /// </summary>
        private void PobierzUstawieniaDat()
        {
            DataZakonczeniaDostawyUstawiona = null;
            DataMagazynowaUstawiona = null;
            if (radioButtonDataDzisiejsza.Checked)
            {
                RodzajDaty = ERodzajDaty.DataDzisiejsza;
            }
            else if (radioButtonDataReczna.Checked)
            {
                RodzajDaty = ERodzajDaty.DataReczna;
            }
            else if (radioButtonDataZZK.Checked)
            {
                RodzajDaty = ERodzajDaty.DataZK;
            }
            DataRecznieUstawiona = dateTimePickerFS.Value;
            // Checked here is the picker's own checkbox. Its value is used only when that box is
            // ticked.
            if (dateTimePickerZakDostawy.Checked)
            {
                DataZakonczeniaDostawyUstawiona = dateTimePickerZakDostawy.Value;
            }
            if (dateTimePickerDataMagazynowa.Checked)
            {
                DataMagazynowaUstawiona = dateTimePickerDataMagazynowa.Value;
            }
        }

        /// <summary>
        /// Returns the discount name for the id, or an empty string when no row matches. The loop
        /// with break reads at most the first record. Being static, it relies on subConn being a
        /// static field.
        /// </summary>
        private static string GetRabatNazwa(int id)
        {
            string output = "";
            Recordset rs = new Recordset();
            string zapytanie = "SELECT rt_Nazwa FROM sl_Rabat WHERE rt_id = " + id.ToString();
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            rs.Open(zapytanie, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            while (!rs.EOF)
            {
                output = rs.Fields["rt_Nazwa"].Value.ToString();
                break;
            }
            rs.Close();
            return output;
        }

        /// <summary>
        /// Returns the name of the item feature with this id, or an empty string when none exists.
        /// At most one row is read.
        /// </summary>
        private string GetNazwaCechy(int id)
        {
            string output = "";
            Recordset rs = new Recordset();
            string zapytanie = "SELECT ctw_Nazwa FROM sl_CechaTw WHERE ctw_Id = " + id.ToString();
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            rs.Open(zapytanie, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            while (!rs.EOF)
            {
                output = rs.Fields["ctw_Nazwa"].Value.ToString();
                break;
            }
            rs.Close();
            return output;
        }


        /// <summary>
        /// Returns the item group name for the id, or an empty string when there is no match.
        /// </summary>
        private string GetNazwaGrupa(int id)
        {
            string output = "";
            Recordset rs = new Recordset();
            string zapytanie = "SELECT grt_Nazwa FROM sl_GrupaTw WHERE grt_Id = " + id.ToString();
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            rs.Open(zapytanie, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            while (!rs.EOF)
            {
                output = rs.Fields["grt_Nazwa"].Value.ToString();
                break;
            }
            rs.Close();
            return output;
        }

        /// <summary>
        /// Returns the contractor group name for the id, or an empty string when there is no match.
        /// </summary>
        private string GetNazwaGrupaKh(int id)
        {
            string output = "";
            Recordset rs = new Recordset();
            string zapytanie = "SELECT grk_Nazwa FROM sl_GrupaKh WHERE grk_Id = " + id.ToString();
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            rs.Open(zapytanie, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            while (!rs.EOF)
            {
                output = rs.Fields["grk_Nazwa"].Value.ToString();
                break;
            }
            rs.Close();
            return output;
        }

        /// <summary>
        /// Returns the VAT rate as text, formatted by ToString in the current culture, or an empty
        /// string when the id is not found.
        /// </summary>
        private string GetStawkaVat(int id)
        {
            string output = "";
            Recordset rs = new Recordset();
            string zapytanie = "SELECT vat_Stawka FROM sl_StawkaVAT WHERE vat_Id = " + id.ToString();
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            rs.Open(zapytanie, subConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            while (!rs.EOF)
            {
                output = rs.Fields["vat_Stawka"].Value.ToString();
                break;
            }
            rs.Close();
            return output;
        }

        /// <summary>
        /// Replaces each character that Windows forbids in file names, and also the apostrophe,
        /// with an underscore. For example "FS 1/2024" becomes "FS 1_2024". A null input throws.
        /// </summary>
        private string UsunSpecjalne(string input)
        {
            return input.Replace('\\','_').Replace('/', '_').Replace(':', '_').Replace('*', '_').Replace('?', '_').Replace('"', '_').Replace('\'', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_');
        }

        /// <summary>
        /// Removes dashes and spaces from both numbers and then compares them exactly. For example,
        /// "123-456-78-90" matches a company NIP of "1234567890". The literal "demo" is also
        /// accepted. It throws if the sub object has not been set.
        /// </summary>
        public bool CzyNipPoprawny(string nip)
        {
            if (sub != null)
            {
                string nipFirmy = sub.DanePodmiotu.NIP;
                nipFirmy = nipFirmy.Replace("-", "").Replace(" ", "");
                nip = nip.Replace("-", "").Replace(" ", "");
                if (nipFirmy.Equals(nip) || nip.Equals("demo"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                throw new Exception("Nie uruchomiono sfery");
            }
        }

        private void FormZKdoFS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit below raises FormClosing again with this reason. Returning here
            // stops a second Zakoncz call and a second settings save.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
            {
                return;
            }
            try
            {
                // Errors while ending the session are ignored, so the settings are still saved and
                // the application still exits.
                sub.Zakoncz();
            }
            catch { }
            ZapiszUstawieniaGui();
            Application.Exit();
        }

        /// <summary>
        /// Reloads the grid with the new filter and saves it as a setting.
        /// </summary>
        private void CheckBoxUkryjSkonwertowane_CheckedChanged(object sender, EventArgs e)
        {
            LadujDGV();
            ZapiszUstawieniaGui();
        }

        private void DateTimePickerOd_ValueChanged(object sender, EventArgs e)
        {
            LadujDGV();
            ZapiszUstawieniaGui();
        }

        /// <summary>
        /// Shared by several combo boxes: reloads the grid and saves the selected indices.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LadujDGV();
            ZapiszUstawieniaGui();
        }

        /// <summary>
        /// Saves the window size once the user finishes resizing.
        /// </summary>
        private void FormZKdoFS_ResizeEnd(object sender, EventArgs e)
        {                    
            ZapiszUstawieniaGui();
        }

        private void LabelOpisPrac_Click(object sender, EventArgs e)
        {

        }

        private void DataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            // F5 in the grid reloads the list with the current filters.
            if (e.KeyCode == Keys.F5)
            {
                LadujDGV();
            }
        }

        private void Label6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads on every keystroke. The phrase is not saved as a setting.
        /// </summary>
        private void TextBoxKh_TextChanged(object sender, EventArgs e)
        {
            LadujDGV();
        }

        /// <summary>
        /// The manual date picker is usable only while the manual-date option is selected.
        /// </summary>
        private void radioButtonDataReczna_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerFS.Enabled = radioButtonDataReczna.Checked;
            ZapiszUstawieniaGui();
        }

        private void linkLabelKup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {           
            // Process.Start with a web address opens it in the default handler through the shell.
            Process.Start("https://www.vendor.example/moduly/gt/konwerter_zk_fs.html#kup");
        }

        private void labelWersja_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.vendor.example/moduly/gt/konwerter_zk_fs.html#pobieranie");
        }

        /// <summary>
        /// Starts bulk deletion only if no deletion is already running. In demo mode a second run
        /// is refused when uruchomionoUsuwanie is set. The user picks a warehouse, then selects
        /// documents in a multi-select list. After confirmation, the current sub.MagazynId is saved
        /// in magazynPrzedUsuwaniem and replaced with the chosen warehouse, the UI is locked, and
        /// the worker starts.
        /// </summary>
        private void zbiorczeUsuwanieZKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bgWorkerUsuwanie.IsBusy)
            {
                try
                {
                    if (uruchomionoUsuwanie && demo)
                        throw new Exception("Uruchomiono już tę funkcję na wersji testowej. Aby w pełni z niej skorzystać należy zakupić licencje.");
                    using (var form = new FormWyborMagazynu(magazyny.ToList()))
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // A warehouse id of zero or less counts as a failed selection and ends
                            // in the error message below.
                            if (form.IdMag > 0)
                            {
                                listaDokDoUsuniecia = sub.SuDokumentyManager.Wybierz();
                                listaDokDoUsuniecia.MultiSelekcja = true;
                                listaDokDoUsuniecia.Wyswietl();
                                if (listaDokDoUsuniecia.ZaznaczoneDokumenty().LiczbaElementow > 0)
                                {
                                    if (MessageBox.Show("Tej operacji nie można odwrócić, więc zalecamy wykonanie kopii bazy danych!\n\nCzy na pewno chcesz usunąć zaznaczone dokumenty?", "Czy na pewno usunąć?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        if (demo)
                                        {
                                            MessageBox.Show("Wersja demo usuwa tylko do 3 dokumentów");
                                        }
                                        magazynPrzedUsuwaniem = sub.MagazynId;
                                        sub.MagazynId = form.IdMag;
                                        buttonKonwertujDoJednej.Enabled = false;
                                        buttonKonwertujNaFaktury.Enabled = false;
                                        UI_Ustaw(false);
                                        bgWorkerUsuwanie.RunWorkerAsync();
                                    }
                                }
                                else
                                {
                                    // With nothing selected the list is dropped, so no stale
                                    // selection is left for the worker.
                                    listaDokDoUsuniecia = null;
                                }
                            }
                            else
                            {
                                throw new Exception("Błąd podczas wyboru magazynu");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure shows its message and turns the buttons and controls back on,
                    // even if they had not been turned off yet.
                    MessageBox.Show(ex.Message);
                    buttonKonwertujDoJednej.Enabled = true;
                    buttonKonwertujNaFaktury.Enabled = true;
                    UI_Ustaw(true);
                }
            }
            else
            {
                MessageBox.Show("Proces usuwania jeszcze się nie zakończył");
            }
        }
    }
}
