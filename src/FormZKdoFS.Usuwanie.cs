/*
 * Deletes the selected documents one by one on a background worker while the UI thread shows the
 * current document, a counter and a percentage. The worker passes this text through shared fields
 * that the progress handler reads. When the worker ends, the buttons are re-enabled, the session's
 * warehouse is set back, and the collected errors, a stop notice or a success message is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace fa_konwerter_dok
{
    public partial class FormZKdoFS : Form
    {
        private void bgWorkerUsuwanie_DoWork(object sender, DoWorkEventArgs e)
        {
            // Errors from earlier runs are cleared so the final message covers only this run.
            bledyUsuwania = "";
            int liczba = listaDokDoUsuniecia.ZaznaczoneDokumenty().LiczbaElementow;

            if (liczba > 0)
            {
                this.uruchomionoUsuwanie = true;
                int i = 0;

                foreach (InsERT.SuDokument dokument in listaDokDoUsuniecia.ZaznaczoneDokumenty())
                {
                    i++;

                    // Cancellation is checked before each document is touched. A cancelled run is
                    // flagged, so the completion handler does not report success.
                    if (bgWorkerUsuwanie.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    try
                    {
                        // These fields are read on the UI thread by the progress handler on each
                        // ReportProgress call.
                        opisPrac = "Usuwanie: " + dokument.NumerPelny;
                        opisPrac2 = i + "/" + liczba;

                        // Decimal division keeps the fraction until the cast truncates it:
                        // document 1 of 3 gives 33.
                        bgWorkerUsuwanie.ReportProgress((int)((decimal)i / liczba * 100));

                        dokument.Usun(false);
                    }

                    catch (Exception x)
                    {
                        // A failed deletion is recorded, and the loop goes on to the next
                        // document.
                        bledyUsuwania += dokument.NumerPelny + ": " + x.Message + "\n";
                    }

                    // Closing is attempted whether or not the deletion failed, and its errors are
                    // ignored.
                    try { dokument.Zamknij(); } catch { }

                    // Because this uses i+1, the last of 4 documents reports 125.
                    bgWorkerUsuwanie.ReportProgress((int)(((decimal)i + 1) / liczba * 100));

                    // In demo mode the loop stops after the third document, even if more are
                    // selected.
                    if (demo && i >= 3) return;
                }
            }
        }

        private void bgWorkerUsuwanie_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            labelOpisPrac.Text = opisPrac;
            labelOpisPrac2.Text = opisPrac2;

            // Values outside 0–100, such as the 125 above, are skipped rather than assigned to the
            // bar.
            if (e.ProgressPercentage > -1 && e.ProgressPercentage <= 100)
            {
                progressBar1.Value = e.ProgressPercentage; // ustawia wskaźnik postępu
            }
        }

        private void bgWorkerUsuwanie_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonKonwertujDoJednej.Enabled = true;
            buttonKonwertujNaFaktury.Enabled = true;

            this.UI_Ustaw(true);
            sub.MagazynId = magazynPrzedUsuwaniem;

            if (bledyUsuwania != "")
            {
                MessageBox.Show("Wystąpiły następujące błędy:\n" + bledyUsuwania);
            } else if (e.Cancelled)
            {
                MessageBox.Show("Zatrzymano");
            } else
            {
                MessageBox.Show("Usunięto pomyślnie");
            }

            listaDokDoUsuniecia = null;
        }

        /// <summary>
        /// Each of these change handlers saves the GUI settings at once.
        /// </summary>
        private void comboBoxSaveUI_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ZapiszUstawieniaGui();
        }

        private void checkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ZapiszUstawieniaGui();
        }

        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            ZapiszUstawieniaGui();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
