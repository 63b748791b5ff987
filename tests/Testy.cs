using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using fa_konwerter_dok;
using Xunit;
using static tests.Pomoc;

namespace tests
{
    public class Testy
    {
        /// <summary>
        /// Neither a made-up key checked against a ten-digit tax number nor the key "demo" checked
        /// against "demo" counts as a valid license.
        /// </summary>
        [Fact]
        public void Start_OdmawiaZmyslonemuKluczowiIDemo()
        {
            UstawieniaGlobalne.PodanyKlucz = "ABCD-1234";
            Assert.False(UstawieniaGlobalne.CzyWaznaLicencja("1234567890"));
            UstawieniaGlobalne.PodanyKlucz = "demo";
            Assert.False(UstawieniaGlobalne.CzyWaznaLicencja("demo"));
        }

        [Fact]
        public void OknoGlowne_WczytujePodmiotMagazynyFlagiIKategorie()
        {
            // Two flags take the next free ids, one in group 8 and one in group 9; only the group
            // 8 flag may reach the flag combo, after its two fixed entries.
            int flaga = (int)Sql("INSERT INTO fl__Flagi SELECT MAX(flg_Id) + 1, 8, 'Zielona' FROM fl__Flagi RETURNING flg_Id");
            Sql("INSERT INTO fl__Flagi SELECT MAX(flg_Id) + 1, 9, 'Innej grupy' FROM fl__Flagi");
            using (var okno = Okno())
            {
                Assert.Contains("Przykładowa Hurtownia Sp. z o.o.", okno.Text);
                Assert.Contains(Pole<ComboBox>(okno, "comboBoxMagazynZK").Items.Cast<Magazyn>(), m => m.symbol == "SKL");
                var flagi = Pole<ComboBox>(okno, "comboBoxFlagi").Items.Cast<Flaga>().Select(f => f.Nazwa).ToList();
                Assert.Equal(new[] { "Dowolna", "Brak" }, flagi.Take(2));
                Assert.Contains("Zielona", flagi);
                Assert.DoesNotContain("Innej grupy", flagi);
                var kategorie = Pole<ComboBox>(okno, "comboBoxKategoriaDok").Items.Cast<KategoriaDokumentu>().Select(k => k.Nazwa).ToList();
                // The category combo starts with two fixed entries ahead of the categories from
                // the database.
                Assert.Equal(new[] { "Przenieś ze źródłowego", "Brak", "Sprzedaż detaliczna" }, kategorie.Take(3));
            }
        }

        [Fact]
        public void ListaZK_FiltrujeIPokazujeSkonwertowane()
        {
            // A fresh warehouse limits the list to the five orders made here, whatever other tests
            // have inserted.
            int mag = NowyMagazyn();
            int zk = NoweZK(mag, 1, 3, (1, 1, 12.3m));
            int stare = NoweZK(mag, 1, 20, (1, 1, 12.3m));
            int kowalski = NoweZK(mag, 2, 3, (1, 1, 12.3m));
            int zFlaga = NoweZK(mag, 1, 3, (1, 1, 12.3m));
            int skonwertowane = NoweZK(mag, 1, 3, (1, 1, 12.3m));
            // Status 8 is what the list shows as TAK; the other orders keep the status 5 that
            // NoweZK writes.
            Sql("UPDATE dok__Dokument SET dok_Status = 8 WHERE dok_Id = @p0", skonwertowane);
            int flaga = (int)Sql("INSERT INTO fl__Flagi SELECT MAX(flg_Id) + 1, 8, 'Niebieska' FROM fl__Flagi RETURNING flg_Id");
            // Puts the new group 8 flag on zFlaga.
            Sql("INSERT INTO fl_Wartosc VALUES (8, @p0, @p1)", flaga, zFlaga);
            using (var okno = Okno(mag))
            {
                // With the default filters every order appears, in the order it was added,
                // including the one dated 20 days back.
                Assert.Equal(new[] { zk + ":NIE", stare + ":NIE", kowalski + ":NIE", zFlaga + ":NIE", skonwertowane + ":TAK" }, Lista(okno));
                // Changing a control reloads the list with no further call. A start date 10 days
                // back drops only the order dated 20 days back.
                Pole<DateTimePicker>(okno, "dateTimePickerOd").Value = DateTime.Today.AddDays(-10);
                Assert.Equal(new[] { zk + ":NIE", kowalski + ":NIE", zFlaga + ":NIE", skonwertowane + ":TAK" }, Lista(okno));
                // Hiding converted orders drops the status 8 order, and the date filter stays in
                // force.
                Pole<CheckBox>(okno, "checkBoxUkryjSkonwertowane").Checked = true;
                Assert.Equal(new[] { zk + ":NIE", kowalski + ":NIE", zFlaga + ":NIE" }, Lista(okno));
                // The filters add up: this text matches customer 2 but not customer 1, so only
                // that order is left.
                Pole<TextBox>(okno, "textBoxKh").Text = "kowal";
                Assert.Equal(new[] { kowalski + ":NIE" }, Lista(okno));
                Pole<TextBox>(okno, "textBoxKh").Text = "";
                Pole<ComboBox>(okno, "comboBoxFlagi").SelectedValue = flaga;
                Assert.Equal(new[] { zFlaga + ":NIE" }, Lista(okno));
                // The text is cleared first, so only the flag filter narrows the list further.
                // Value 0 keeps only orders without a flag, which drops zFlaga; the converted
                // order stays hidden.
                Pole<ComboBox>(okno, "comboBoxFlagi").SelectedValue = 0;
                Assert.Equal(new[] { zk + ":NIE", kowalski + ":NIE" }, Lista(okno));
            }
        }

        /// <summary>
        /// Type and "product x quantity" items of the document made from the order.
        /// </summary>
        static string DokumentZZK(int zk)
        {
            // Finds the new document by its remarks, which start with "Do: ZK {id}/T". The "/T"
            // keeps order 5 from matching order 50. With no such document ExecuteScalar returns
            // null, and the missing-product tests rely on that.
            return (string)Sql("SELECT d.dok_Typ || ' ' || string_agg(p.ob_TowId || 'x' || p.ob_Ilosc::int, ',' ORDER BY p.ob_Id) FROM dok__Dokument d"
                + " JOIN dok_Pozycja p ON p.ob_DokHanId = d.dok_Id WHERE d.dok_Uwagi LIKE @p0 GROUP BY d.dok_Id", "Do: ZK " + zk + "/T%");
        }

        [Fact]
        public void KonwersjaKazdegoZK_AutomatycznyDajeFSlubPAiIOznaczaZK()
        {
            int mag = NowyMagazyn();
            // Customer 1's order has two items and customer 2's order has one. The window keeps
            // the default settings that Okno restores.
            int firma = NoweZK(mag, 1, 10, (1, 2, 24.6m), (2, 3, 36.9m));
            int osoba = NoweZK(mag, 2, 5, (1, 2, 24.6m));
            using (var okno = Okno(mag))
            {
                Konwertuj(okno, "bgWorkerKonwertujNaFaktury", firma, osoba);
                Assert.Equal(new[] { firma + ":TAK", osoba + ":TAK" }, Lista(okno));
            }
            // Customer 1's order gives a document of type 2 and customer 2's order one of type 21,
            // each with its items copied in order.
            Assert.Equal("2 1x2,2x3", DokumentZZK(firma));
            Assert.Equal("21 1x2", DokumentZZK(osoba));
        }

        [Fact]
        public void KonwersjaKazdegoZK_ZbijaPozycjeINadajeKategorieIDateZK()
        {
            int mag = NowyMagazyn();
            // Product 2 appears twice. With merging on, 1 + 2 gives 2x3, which keeps product 2's
            // first place ahead of product 1.
            int zk = NoweZK(mag, 1, 10, (2, 1, 12.3m), (1, 1, 12.3m), (2, 2, 24.6m));
            using (var okno = Okno(mag))
            {
                Pole<CheckBox>(okno, "checkBoxZbijajPozycje").Checked = true;
                // Value 1 is the first category read from the database, after the two fixed
                // entries.
                Pole<ComboBox>(okno, "comboBoxKategoriaDok").SelectedValue = 1;
                Konwertuj(okno, "bgWorkerKonwertujNaFaktury", zk);
            }
            Assert.Equal("2 2x3,1x1", DokumentZZK(zk));
            // The merged document carries category 1 and the order's issue date of 10 days back.
            // Its gross value is 12.3 + 12.3 + 24.6 = 49.2.
            Assert.Equal(1, Sql("SELECT COUNT(*)::int FROM dok__Dokument WHERE dok_Uwagi LIKE @p0 AND dok_KatId = 1 AND dok_DataWyst = @p1 AND dok_WartBrutto = 49.2",
                "Do: ZK " + zk + "/T%", DateTime.Today.AddDays(-10)));
        }

        [Fact]
        public void KonwersjaKazdegoZK_BrakTowaruNieZapisujeTegoZK()
        {
            int mag = NowyMagazyn();
            int zk = NoweZK(mag, 1, 10, (1, 1, 12.3m));
            int bezTowaru = NoweZK(mag, 1, 10, (1, 1, 12.3m), (999, 1, 12.3m));
            using (var okno = Okno(mag))
            {
                Pole<CheckBox>(okno, "checkBoxZbijajPozycje").Checked = true;
                Konwertuj(okno, "bgWorkerKonwertujNaFaktury", zk, bezTowaru);
                Assert.Equal(new[] { zk + ":TAK", bezTowaru + ":NIE" }, Lista(okno));
                // The failure is collected in trescBledu rather than thrown out of the worker.
                Assert.Contains("Nie znaleziono towaru 999", Pole<string>(okno, "trescBledu"));
            }
            // Nothing was saved for the failed order.
            Assert.Null(DokumentZZK(bezTowaru));
        }

        [Fact]
        public void KonwersjaKazdegoZK_WDemoNajwyzejTrzy()
        {
            int mag = NowyMagazyn();
            // Four orders are made, and demo is switched on after loading. The first three convert
            // and the fourth stays NIE.
            var zk = Enumerable.Range(0, 4).Select(i => NoweZK(mag, 1, 1, (1, 1, 12.3m))).ToArray();
            using (var okno = Okno(mag))
            {
                Ustaw(okno, "demo", true);
                Konwertuj(okno, "bgWorkerKonwertujNaFaktury", zk);
                Assert.Equal(new[] { zk[0] + ":TAK", zk[1] + ":TAK", zk[2] + ":TAK", zk[3] + ":NIE" }, Lista(okno));
            }
        }

        [Fact]
        public void KonwersjaDoJednego_JedenDokumentZPozycjamiWszystkichZK()
        {
            int mag = NowyMagazyn();
            int zk1 = NoweZK(mag, 1, 6, (1, 1, 12.3m));
            int zk2 = NoweZK(mag, 1, 12, (2, 2, 24.6m));
            using (var okno = Okno(mag))
            {
                // Both orders go into a single document, with items in the order of the ids
                // passed.
                Konwertuj(okno, "bgWorkerKonwertujDoJednej", zk1, zk2);
                Assert.Equal(new[] { zk1 + ":TAK", zk2 + ":TAK" }, Lista(okno));
            }
            // The document's remarks name zk1 first and zk2 second.
            string numer = (string)Sql("SELECT dok_NrPelny FROM dok__Dokument WHERE dok_Uwagi LIKE @p0", "Do: ZK " + zk1 + "/T%Do: ZK " + zk2 + "/T%");
            Assert.StartsWith("FS ", numer);
            Assert.Equal("1x1,2x2", Sql("SELECT string_agg(ob_TowId || 'x' || ob_Ilosc::int, ',' ORDER BY ob_Id) FROM dok_Pozycja"
                + " JOIN dok__Dokument ON dok_Id = ob_DokHanId WHERE dok_NrPelny = @p0", numer));
            // The date is zk2's, 12 days back. zk2 is both the older order and the last one given.
            Assert.Equal(DateTime.Today.AddDays(-12), Sql("SELECT dok_DataWyst FROM dok__Dokument WHERE dok_NrPelny = @p0", numer));
            // Each source order's remarks are replaced by the new document's full number.
            foreach (int zk in new[] { zk1, zk2 })
                Assert.Equal("Zrealizowano: " + numer, Sql("SELECT dok_Uwagi FROM dok__Dokument WHERE dok_Id = @p0", zk));
        }

        [Fact]
        public void KonwersjaDoJednego_BrakTowaruNieZapisujeDokumentu()
        {
            int mag = NowyMagazyn();
            int zk1 = NoweZK(mag, 1, 6, (1, 1, 12.3m));
            // A missing product in the second order stops the whole combined document, so zk1 is
            // not marked either.
            int zk2 = NoweZK(mag, 1, 12, (999, 2, 24.6m));
            using (var okno = Okno(mag))
            {
                Konwertuj(okno, "bgWorkerKonwertujDoJednej", zk1, zk2);
                Assert.Equal(new[] { zk1 + ":NIE", zk2 + ":NIE" }, Lista(okno));
                Assert.Contains("Nie znaleziono towaru 999", Pole<string>(okno, "trescBledu"));
            }
            // The leading % finds zk1 anywhere inside a combined remark.
            Assert.Equal(0, Sql("SELECT COUNT(*)::int FROM dok__Dokument WHERE dok_Uwagi LIKE @p0", "%Do: ZK " + zk1 + "/T%"));
        }

        /// <summary>
        /// Fills the stub list's private selection directly, because Wyswietl would open a modal
        /// dialog and clear that selection. ZaznaczoneDokumenty then yields these ids, and the
        /// delete worker runs on this thread.
        /// </summary>
        static void Usun(FormZKdoFS okno, params int[] dokumenty)
        {
            var lista = Pole<InsERT.Subiekt>(okno, "sub").SuDokumentyManager.Wybierz();
            Pole<System.Collections.Generic.List<int>>(lista, "zaznaczone").AddRange(dokumenty);
            Ustaw(okno, "listaDokDoUsuniecia", lista);
            Wywolaj(okno, "bgWorkerUsuwanie_DoWork", null, null);
        }

        [Fact]
        public void ZbiorczeUsuwanie_UsuwaWybrane_WDemoTrzy()
        {
            int mag = NowyMagazyn();
            // Seven orders: two are deleted in full mode, then four are asked for in demo mode,
            // where only the first three go. That leaves dok[5] and dok[6].
            var dok = Enumerable.Range(0, 7).Select(i => NoweZK(mag, 1, 1, (1, 1, 12.3m))).ToArray();
            using (var okno = Okno(mag))
            {
                Usun(okno, dok[0], dok[1]);
                Ustaw(okno, "demo", true);
                Usun(okno, dok[2], dok[3], dok[4], dok[5]);
            }
            // array_agg comes back through Npgsql as an int array, ordered by id.
            Assert.Equal(new[] { dok[5], dok[6] }, ((int[])Sql("SELECT array_agg(dok_Id ORDER BY dok_Id) FROM dok__Dokument WHERE dok_MagId = @p0", mag)));
        }

        [Fact]
        public void UstawieniaOkna_WracajaPrzyNastepnymStarcie()
        {
            using (var okno = Okno())
            {
                Pole<CheckBox>(okno, "checkBoxUkryjSkonwertowane").Checked = true;
                Pole<ComboBox>(okno, "comboBoxTypDokumentu").SelectedIndex = 3;
                Pole<RadioButton>(okno, "radioButtonDataDzisiejsza").Checked = true;
                Pole<CheckBox>(okno, "checkBoxDrukuj").Checked = true;
                // Writes the four choices to the application settings.
                Wywolaj(okno, "ZapiszUstawieniaGui");
            }
            // Nowe is used instead of Okno because Okno resets the settings; here Load alone has
            // to bring them back.
            using (var okno = Nowe())
            {
                Wywolaj(okno, "FormZKdoFS_Load", null, EventArgs.Empty);
                Assert.True(Pole<CheckBox>(okno, "checkBoxUkryjSkonwertowane").Checked);
                // Index 3 of the document type combo holds ETypDokumentu.PA.
                Assert.Equal(ETypDokumentu.PA, Pole<ComboBox>(okno, "comboBoxTypDokumentu").SelectedItem);
                Assert.True(Pole<RadioButton>(okno, "radioButtonDataDzisiejsza").Checked);
                Assert.True(Pole<CheckBox>(okno, "checkBoxDrukuj").Checked);
            }
        }

        [Fact]
        public void TrybLicencyjny_NipFirmyZMyslnikamiLubSpacjami()
        {
            using (var okno = Okno())
            {
                // The company's tax number matches whether it is written with dashes or with
                // spaces; a number that differs in the last digit does not.
                Assert.True(okno.CzyNipPoprawny("951-000-11-22"));
                Assert.True(okno.CzyNipPoprawny("951 000 11 22"));
                Assert.False(okno.CzyNipPoprawny("9510001123"));
            }
        }

        [Fact]
        public void WyliczKwoteWgProcentu_UdzialKwotyIZerowaWartosc()
        {
            using (var okno = Okno())
            {
                // With arguments 200, 50 and 100 the result is 25, which equals 50 × 100 ÷ 200. A
                // zero first argument gives 0.
                Assert.Equal(25m, Wywolaj(okno, "WyliczKwoteWgProcentu", 200m, 50m, 100m));
                Assert.Equal(0m, Wywolaj(okno, "WyliczKwoteWgProcentu", 0m, 50m, 100m));
            }
        }

        [Fact]
        public void EtykietaWersji_NowszaNaCzerwonoZUwaga()
        {
            // InfoOWersji is static and is read while the window is built, so it is set before
            // Nowe and cleared in finally for the tests that follow.
            UstawieniaGlobalne.InfoOWersji = new[] { "1.5.9" };
            try
            {
                using (var okno = Nowe())
                {
                    var etykieta = Pole<LinkLabel>(okno, "labelWersja");
                    // A newer version than the running 1.5.8 turns the link dark red and names
                    // that newer version in the label.
                    Assert.Equal(Color.DarkRed, etykieta.LinkColor);
                    Assert.Equal("Wersja: 1.5.8 (jest już 1.5.9)", etykieta.Text);
                }
            }
            finally
            {
                UstawieniaGlobalne.InfoOWersji = null;
            }
        }
    }
}
