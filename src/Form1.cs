/*
 * Start form: takes the NIP and the licence key. "demo" in both fields opens the main window in
 * demo mode; anything else opens it only when the licence for that NIP is valid.
 */
using System;
using System.Windows.Forms;

namespace fa_konwerter_dok
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            string nip = textBoxNip.Text.Trim();
            string klucz = textBoxKlucz.Text.Trim();
            FormZKdoFS form;

            if (nip == "demo" && klucz == "demo")
            {
                form = new FormZKdoFS(true, "demo");
            }
            else
            {
                UstawieniaGlobalne.PodanyKlucz = klucz;
                if (!UstawieniaGlobalne.CzyWaznaLicencja(nip))
                {
                    MessageBox.Show("Licencja dla podanego NIP i klucza nie jest ważna.\n\nAby skorzystać z wersji demonstracyjnej wpisz \"demo\" w pola NIP i Klucz.", "Błąd licencji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                form = new FormZKdoFS(false, nip);
            }

            // Gdy nie udało się uruchomić Subiekta, okno główne już się zamknęło.
            if (form.bladSubiekta)
                return;

            Hide();
            form.Show();
        }
    }
}
