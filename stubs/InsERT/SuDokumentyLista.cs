/*
 * Stand-in for the host's automation API (namespace InsERT): the host's document list window, a
 * small modal window listing the database's documents to choose from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace InsERT
{
    public class SuDokumentyLista
    {
        private readonly Subiekt sub;
        private readonly List<int> zaznaczone = new List<int>();

        internal SuDokumentyLista(Subiekt sub)
        {
            this.sub = sub;
        }

        public bool MultiSelekcja { get; set; }

        public void Wyswietl()
        {
            var ids = new List<int>();
            var lista = new ListBox { Dock = DockStyle.Fill, SelectionMode = MultiSelekcja ? SelectionMode.MultiExtended : SelectionMode.One };
            using (var r = sub.Polecenie("SELECT d.dok_Id, d.dok_NrPelny, d.dok_DataWyst, k.kh_Symbol FROM dok__Dokument d"
                + " LEFT JOIN kh__Kontrahent k ON k.kh_Id = d.dok_OdbiorcaId ORDER BY d.dok_Id").ExecuteReader())
            {
                while (r.Read())
                {
                    ids.Add(r.GetInt32(0));
                    lista.Items.Add(r[1] + "    " + r.GetDateTime(2).ToShortDateString() + "    " + r[3]);
                }
            }
            var ok = new Button { Text = "Wybierz", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            using (var okno = new Form { Text = "Dokumenty", Width = 500, Height = 400, StartPosition = FormStartPosition.CenterParent, AcceptButton = ok })
            {
                okno.Controls.Add(lista);
                okno.Controls.Add(ok);
                zaznaczone.Clear();
                if (okno.ShowDialog() == DialogResult.OK)
                {
                    foreach (int i in lista.SelectedIndices)
                        zaznaczone.Add(ids[i]);
                }
            }
        }

        public DokumentyZaznaczone ZaznaczoneDokumenty()
        {
            return new DokumentyZaznaczone(sub, zaznaczone);
        }
    }

    public class DokumentyZaznaczone : IEnumerable
    {
        private readonly Subiekt sub;
        private readonly List<int> ids;

        internal DokumentyZaznaczone(Subiekt sub, List<int> ids)
        {
            this.sub = sub;
            this.ids = ids;
        }

        public int LiczbaElementow { get { return ids.Count; } }

        public IEnumerator GetEnumerator()
        {
            foreach (int id in ids.ToArray())
                yield return new SuDokument(sub, id);
        }
    }
}
