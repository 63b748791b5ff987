using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fa_konwerter_dok;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// The stand-in database made by stubs/baza.sh; each test adds the rows it needs.
    /// </summary>
    static class Pomoc
    {
        public const string NipFirmy = "951-000-11-22";
        const BindingFlags Wszystkie = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Sql(string sql, params object[] wartosci)
        {
            using (var c = new NpgsqlConnection("Host=localhost;Database=konwerter;Username=konwerter;Password=konwerter"))
            {
                c.Open();
                var cmd = new NpgsqlCommand(sql, c);
                for (int i = 0; i < wartosci.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, wartosci[i] ?? DBNull.Value);
                return cmd.ExecuteScalar();
            }
        }

        public static int NowyMagazyn()
        {
            return (int)Sql("INSERT INTO sl_Magazyn SELECT MAX(mag_Id) + 1, 'T' FROM sl_Magazyn RETURNING mag_Id");
        }

        /// <summary>
        /// An order (ZK) with items of (product, quantity, gross value); its number is "ZK {id}/T".
        /// </summary>
        public static int NoweZK(int mag, int kh, int dniTemu, params (int tw, decimal ilosc, decimal brutto)[] pozycje)
        {
            int id = (int)Sql("INSERT INTO dok__Dokument (dok_Typ, dok_Nr, dok_NrPelny, dok_DataWyst, dok_PlatnikId, dok_OdbiorcaId, dok_MagId, dok_WartBrutto, dok_Status)"
                + " VALUES (16, 0, '', date_trunc('day', now()) - @p0 * interval '1 day', @p1, @p1, @p2, @p3, 5) RETURNING dok_Id", dniTemu, kh, mag, pozycje.Sum(p => p.brutto));
            Sql("UPDATE dok__Dokument SET dok_Nr = dok_Id, dok_NrPelny = 'ZK ' || dok_Id || '/T' WHERE dok_Id = @p0", id);
            foreach (var p in pozycje)
                Sql("INSERT INTO dok_Pozycja (ob_DokHanId, ob_TowId, ob_Ilosc, ob_VatId, ob_CenaNettoPrzedRabatem, ob_CenaNettoPoRabacie, ob_WartNetto, ob_WartBrutto)"
                    + " VALUES (@p0, @p1, @p2, 100, 10, 10, @p2 * 10, @p3)", id, p.tw, p.ilosc, p.brutto);
            return id;
        }

        /// <summary>
        /// The main window as Form1 starts it in licensed mode, loaded, with default settings and
        /// its order list showing the given warehouse.
        /// </summary>
        public static FormZKdoFS Okno(int magazyn = 1)
        {
            ((ApplicationSettingsBase)typeof(FormZKdoFS).Assembly.GetType("fa_konwerter_dok.Properties.Settings").GetProperty("Default").GetValue(null)).Reset();
            var okno = Nowe();
            Wywolaj(okno, "FormZKdoFS_Load", null, EventArgs.Empty);
            Pole<ComboBox>(okno, "comboBoxMagazynZK").SelectedValue = magazyn;
            return okno;
        }

        /// <summary>
        /// The main window as the only one of its process: the list stays unloaded until Load.
        /// </summary>
        public static FormZKdoFS Nowe()
        {
            typeof(FormZKdoFS).GetField("StartGUI", Wszystkie).SetValue(null, true);
            return new FormZKdoFS(false, NipFirmy);
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            return (T)obiekt.GetType().GetField(nazwa, Wszystkie).GetValue(obiekt);
        }

        public static void Ustaw(object obiekt, string nazwa, object wartosc)
        {
            obiekt.GetType().GetField(nazwa, Wszystkie).SetValue(obiekt, wartosc);
        }

        public static object Wywolaj(object obiekt, string nazwa, params object[] argumenty)
        {
            return obiekt.GetType().GetMethod(nazwa, Wszystkie).Invoke(obiekt, argumenty);
        }

        /// <summary>
        /// Ids and "TAK"/"NIE" of the listed orders.
        /// </summary>
        public static string[] Lista(FormZKdoFS okno)
        {
            return Pole<DataGridView>(okno, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[6].Value).ToArray();
        }

        /// <summary>
        /// Runs a worker's job on this thread, as its button would after the user confirms.
        /// </summary>
        public static void Konwertuj(FormZKdoFS okno, string worker, params int[] zk)
        {
            Ustaw(okno, "WybraneZK", zk.ToList());
            Wywolaj(okno, "PobierzUstawienia");
            Wywolaj(okno, worker + "_DoWork", null, null);
            Wywolaj(okno, "LadujDGV");
        }
    }
}
