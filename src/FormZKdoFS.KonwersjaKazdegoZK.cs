/*
 * Converts each selected source document into its own new target document and runs as a background
 * worker's work handler. The sources are handled in ascending id order. For each one, a target is
 * created by the chosen kind and linked with NaPodstawie. The code then copies header fields,
 * dates, status, payments and category, optionally rebuilds the positions merged by goods id, and
 * saves, prints and closes the target. A failure in one source is appended to trescBledu and the
 * loop moves on, so errors from several sources collect in one message. Progress and texts go to
 * the form through ReportProgress, opisPrac and opisPrac2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InsERT;
using ADODB;
using System.Data;
namespace fa_konwerter_dok
{
    public partial class FormZKdoFS : Form
    {
        private void bgWorkerKonwertujNaFaktury_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var sKontrahenciManager = sub.KontrahenciManager;
            var sSuDokumentyManager = sub.SuDokumentyManager;
            SuDokument dokumentZrodlowy = null;
            SuDokument docNaFaktury = null;
            // The shared list is replaced by a sorted copy, so sources are converted in ascending
            // id order.
            WybraneZK = WybraneZK.OrderBy(z => z).ToList();
            // Messages are appended with += below, so one run can report several sources.
            trescBledu = "";
            try
            {
                // A value of -1 means no target warehouse was chosen.
                if (IdMagDocelowy > -1)
                {
                    sub.MagazynId = IdMagDocelowy;
                }
                // Declared outside the loop so the per-source handler can name the source. If
                // loading fails, it still holds the previous source's number, or is empty on the
                // first pass.
                var numerZK = "";
                for (int i = 0; i < WybraneZK.Count; i++)
                {
                    uruchomionoKonwersje = true;
                    // In demo mode, only the first three sources are converted. A cancellation
                    // appends "Zatrzymano" and stops.
                    if (demo && i >= 3)
                    {
                        break;
                    }
                    else if (bgWorkerKonwertujNaFaktury.CancellationPending)
                    {
                        trescBledu += "Zatrzymano";
                        break;
                    }
                    try
                    {
                        dokumentZrodlowy = sSuDokumentyManager.WczytajDokument(WybraneZK[i]);
                        numerZK = dokumentZrodlowy.NumerPelny;
                        opisPrac = "Konwersja: " + numerZK;
                        opisPrac2 = (i + 1) + "/" + WybraneZK.Count;
                        // Reports progress before each source as i/count, e.g. the 3rd of 5 (i =
                        // 2) gives 40.
                        bgWorkerKonwertujNaFaktury.ReportProgress((int)(decimal.Divide(i, WybraneZK.Count) * 100));
                        var czyMoznaUstalicWalute = true;
                        // In automatic mode, each source's own contractor chooses the kind: Osoba
                        // gives PAi, otherwise FS. Currency copying is off for PAi, PA and WZ.
                        if (WybranyTypDokumentu == ETypDokumentu.Automatyczny)
                        {
                            Kontrahent sKontrahent = sKontrahenciManager.Wczytaj(dokumentZrodlowy.KontrahentId);
                            if (sKontrahent.Osoba)
                            {
                                docNaFaktury = sSuDokumentyManager.DodajPAi();
                                czyMoznaUstalicWalute = false;
                            }
                            else
                            {
                                docNaFaktury = sSuDokumentyManager.DodajFS();
                            }
                            sKontrahent.Zamknij();
                        }
                        else if (WybranyTypDokumentu == ETypDokumentu.FS)
                        {
                            docNaFaktury = sSuDokumentyManager.DodajFS();
                        }
                        else if (WybranyTypDokumentu == ETypDokumentu.PAi)
                        {
                            docNaFaktury = sSuDokumentyManager.DodajPAi();
                            czyMoznaUstalicWalute = false;
                        }
                        else if (WybranyTypDokumentu == ETypDokumentu.PA)
                        {
                            docNaFaktury = sSuDokumentyManager.DodajPA();
                            czyMoznaUstalicWalute = false;
                        }
                        else if (WybranyTypDokumentu == ETypDokumentu.WZ)
                        {
                            docNaFaktury = sSuDokumentyManager.DodajWZ();
                            czyMoznaUstalicWalute = false;
                        }
                        else if (WybranyTypDokumentu == ETypDokumentu.WzVat)
                        {
                            docNaFaktury = sSuDokumentyManager.DodajWZv();
                        }
                        else if (WybranyTypDokumentu == ETypDokumentu.RS)
                        {
                            docNaFaktury = sSuDokumentyManager.DodajRS();
                        }

                        // Links the target to its source. When merging is off, whatever positions
                        // the target holds after this call are kept unchanged.
                        docNaFaktury.NaPodstawie(dokumentZrodlowy.Identyfikator);
                        docNaFaktury.PoziomCenyId = dokumentZrodlowy.PoziomCenyId;
                        // The fixed digit string is compared after stripping dashes and spaces
                        // from nip. A match sets the subtitle from the contractor group name, and
                        // the same test at the "Do:" line skips that line.
                        if (nip.Replace("-", "").Replace(" ", "").Contains("5272971275"))
                        {
                            Kontrahent kontrahentGrupa = null;
                            try
                            {
                                kontrahentGrupa = sKontrahenciManager.Wczytaj(dokumentZrodlowy.KontrahentId);
                                docNaFaktury.Podtytul = GetNazwaGrupaKh(kontrahentGrupa.GrupaId);
                            }
                            catch { }
                            finally
                            {
                                try
                                {
                                    // kontrahentGrupa stays null if loading failed, and the error
                                    // that causes here is swallowed.
                                    kontrahentGrupa.Zamknij();
                                }
                                catch { }
                            }
                        }
                        // A failed assignment skips the remaining currency fields for this source.
                        if (czyMoznaUstalicWalute)
                        {
                            try
                            {
                                docNaFaktury.WalutaSymbol = dokumentZrodlowy.WalutaSymbol;
                                docNaFaktury.WalutaKurs = dokumentZrodlowy.WalutaKurs;
                                docNaFaktury.WalutaTypKursu = dokumentZrodlowy.WalutaTypKursu;
                                docNaFaktury.WalutaDataKursu = dokumentZrodlowy.WalutaDataKursu;
                                docNaFaktury.KursCeny = dokumentZrodlowy.KursCeny;
                                docNaFaktury.KursCenyDataKursu = dokumentZrodlowy.KursCenyDataKursu;
                                docNaFaktury.KursCenyTabelaBanku = dokumentZrodlowy.KursCenyTabelaBanku;
                                docNaFaktury.KursCenyTypKursu = dokumentZrodlowy.KursCenyTypKursu;
                            }
                            catch { }
                        }
                        docNaFaktury.KontrahentId = dokumentZrodlowy.KontrahentId;
                        // For WZ, the recipient is also set to the source contractor.
                        if (WybranyTypDokumentu == ETypDokumentu.WZ)
                        {
                            docNaFaktury.OdbiorcaId = dokumentZrodlowy.KontrahentId;
                        }
                        try
                        {
                            // The delivery address is copied only when the source has one, i.e.
                            // when the value is not DBNull.
                            if (!DBNull.Value.Equals(dokumentZrodlowy.AdresDostawyId))
                            {
                                docNaFaktury.AdresDostawyId = dokumentZrodlowy.AdresDostawyId;
                            }
                        }
                        catch { }
                        try
                        {
                            docNaFaktury.TransakcjaRodzajOperacjiVat = dokumentZrodlowy.TransakcjaRodzajOperacjiVat;
                            docNaFaktury.WSTOPanstwoRozpoczeciaWysylkiId = dokumentZrodlowy.WSTOPanstwoRozpoczeciaWysylkiId;
                            docNaFaktury.WSTOPanstwoKonsumentaId = dokumentZrodlowy.WSTOPanstwoKonsumentaId;
                            docNaFaktury.WSTOInformacjeDodatkowe = dokumentZrodlowy.WSTOInformacjeDodatkowe;
                        }
                        catch { }
                        // The date choice follows RodzajDaty. Then the explicit delivery end and
                        // warehouse dates are applied last, so here they win over the chosen date.
                        try
                        {
                            if (RodzajDaty == ERodzajDaty.DataReczna)
                            {
                                if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                                {
                                    docNaFaktury.DataMagazynowa = DataRecznieUstawiona;
                                }
                                else
                                {
                                    docNaFaktury.DataZakonczeniaDostawy = DataRecznieUstawiona;
                                }
                                docNaFaktury.DataWystawienia = DataRecznieUstawiona;
                            }
                            else if (RodzajDaty == ERodzajDaty.DataZK)
                            {
                                if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                                {
                                    docNaFaktury.DataMagazynowa = dokumentZrodlowy.DataWystawienia;
                                }
                                else
                                {
                                    docNaFaktury.DataZakonczeniaDostawy = dokumentZrodlowy.DataWystawienia;
                                }
                                docNaFaktury.DataWystawienia = dokumentZrodlowy.DataWystawienia;
                            }
                            else if (RodzajDaty == ERodzajDaty.DataDzisiejsza)
                            {
                                if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                                {
                                    docNaFaktury.DataMagazynowa = DateTime.Now;
                                }
                                else
                                {
                                    docNaFaktury.DataZakonczeniaDostawy = DateTime.Now;
                                }
                                docNaFaktury.DataWystawienia = DateTime.Now;
                            }
                            if (DataZakonczeniaDostawyUstawiona != null)
                            {
                                try
                                {
                                    docNaFaktury.DataZakonczeniaDostawy = DataZakonczeniaDostawyUstawiona.Value;
                                }
                                catch { }
                            }
                            if (DataMagazynowaUstawiona != null)
                            {
                                try
                                {
                                    docNaFaktury.DataMagazynowa = DataMagazynowaUstawiona.Value;
                                }
                                catch { }
                            }

                        }
                        catch (Exception err)
                        {

                            // Rethrown with a prefix. The per-source handler records it, and the
                            // loop goes on with the next source.
                            throw new Exception("Błąd podczas ustawiania dat: " + err.Message);
                        }
                        if (!nip.Replace("-", "").Replace(" ", "").Contains("5272971275"))
                        {
                            // The line is appended to whatever remarks the target already holds.
                            docNaFaktury.Uwagi += ("Do: " + dokumentZrodlowy.NumerPelny + System.Environment.NewLine);
                        }
                        // Bez_zmian gives Wywolany. Wycofaj gives Wycofany, except for WZ. Every
                        // other case gives Odlozony.
                        if (SkutekMagazynowy == ESkutekMagazynowy.Bez_zmian)
                        {
                            docNaFaktury.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                        }
                        else if (SkutekMagazynowy == ESkutekMagazynowy.Wycofaj && WybranyTypDokumentu != ETypDokumentu.WZ)
                        {
                            docNaFaktury.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
                        }
                        else
                        {
                            docNaFaktury.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
                        }
                        #region Przepisywanie pozycji
                        // With merging on, all positions on the target are removed and rebuilt
                        // from the source, merged by IdTw. Unlike the single-target conversion, no
                        // rate factor is applied to prices.
                        if (ZbijajPozycje)
                        {
                            foreach (SuPozycja item in docNaFaktury.Pozycje)
                            {
                                item.Usun();
                            }
                            List<LinkPozycja> zbite = new List<LinkPozycja>();
                            int o = 0;
                            foreach (SuPozycja item in dokumentZrodlowy.Pozycje)
                            {
                                // In demo mode, only three positions per source are used. A
                                // cancellation stops reading.
                                if (demo && o >= 3)
                                {
                                    break;
                                }
                                else if (bgWorkerKonwertujNaFaktury.CancellationPending)
                                {
                                    break;
                                }
                                o++;
                                opisPrac = "Konwersja " + dokumentZrodlowy.NumerPelny;
                                opisPrac2 = "Pozycja:" + item.TowarSymbol + " " + o + "/" + dokumentZrodlowy.Pozycje.Liczba;
                                // Reports -1 instead of a percentage right after updating the two
                                // description texts.
                                bgWorkerKonwertujNaFaktury.ReportProgress(-1);
                                try
                                {
                                    LinkPozycja lPoz = new LinkPozycja();
                                    // A one-off service keeps only its name, and IdTw stays at its
                                    // default, so the adding step picks DodajUslugeJednorazowa.
                                    if (item.UslugaJednorazowa)
                                        lPoz.Nazwa = item.UslJednNazwa;
                                    else
                                        lPoz.IdTw = item.TowarId;
                                    lPoz.Ilosc = item.IloscJm;
                                    if (!DBNull.Value.Equals(item.VatId))
                                        lPoz.VatId = item.VatId;
                                    lPoz.CenaNettoPrzedRabatem = item.CenaNettoPrzedRabatem;
                                    lPoz.CenaNettoPoRabacie = item.CenaNettoPoRabacie;
                                    lPoz.WartoscNetto = item.WartoscNettoPoRabacie;
                                    lPoz.WartoscBrutto = item.WartoscBruttoPoRabacie;
                                    if (ZbijajPozycje && !item.UslugaJednorazowa)
                                    {
                                        // Only the quantity and gross value are added to the first
                                        // entry with the same IdTw. Example: 1 pc gross 10 plus 4
                                        // pcs gross 40 give 5 pcs gross 50.
                                        var ptw = zbite.Where(p => p.IdTw == lPoz.IdTw).FirstOrDefault();
                                        if (ptw != null)
                                        {
                                            ptw.Ilosc += lPoz.Ilosc;
                                            ptw.WartoscBrutto += lPoz.WartoscBrutto;
                                        }
                                        else
                                        {
                                            zbite.Add(lPoz);
                                        }
                                    }
                                    else
                                        zbite.Add(lPoz);
                                }
                                catch (Exception err)
                                {
                                    // A position error aborts the whole source through the
                                    // per-source handler, and the target is not saved.
                                    throw new Exception("Błąd podczas przepisywania pozycji: " + err.Message);
                                }
                                // Progress within the source, e.g. position 2 of 8 gives 25.
                                decimal pr = decimal.Divide(o, dokumentZrodlowy.Pozycje.Liczba);
                                bgWorkerKonwertujNaFaktury.ReportProgress(decimal.ToInt32(pr * 100));
                                if (bgWorkerKonwertujNaFaktury.CancellationPending)
                                {
                                    break;
                                }
                            }
                            SuPozycje pozycjeNaDoc = docNaFaktury.Pozycje;
                            foreach (LinkPozycja item in zbite)
                            {
                                // A cancellation stops adding positions, but the code still goes
                                // on to payments and Zapisz, so the target is saved with only the
                                // positions added so far.
                                if (bgWorkerKonwertujNaFaktury.CancellationPending)
                                {
                                    break;
                                }
                                try
                                {
                                    SuPozycja pozycja = null;
                                    // Goods are added by id, and one-off services by name.
                                    if (item.IdTw > 0)
                                    {
                                        pozycja = pozycjeNaDoc.Dodaj(item.IdTw);
                                    }
                                    else
                                    {
                                        pozycja = pozycjeNaDoc.DodajUslugeJednorazowa();
                                        pozycja.UslJednNazwa = item.Nazwa;
                                    }
                                    pozycja.IloscJm = item.Ilosc;
                                    pozycja.VatId = item.VatId;
                                    pozycja.CenaNettoPrzedRabatem = item.CenaNettoPrzedRabatem;
                                    pozycja.CenaNettoPoRabacie = item.CenaNettoPoRabacie;
                                    pozycja.WartoscBruttoPoRabacie = item.WartoscBrutto;
                                }
                                catch (Exception err)
                                {
                                    throw new Exception("Błąd podczas przepisywania pozycji: " + err.Message);
                                }
                            }
                        }

                        #endregion
                        // Cash is copied as is. With currency allowed, the card, credit, transfer
                        // and instalment amounts are copied too. Otherwise, WyliczKwoteWgProcentu
                        // gets the source gross value, the source amount and the target gross
                        // value. Any failure skips all remaining payment fields.
                        try
                        {
                            docNaFaktury.PlatnoscGotowkaKwota = dokumentZrodlowy.PlatnoscGotowkaKwota;
                            if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscKartaId))
                            {
                                docNaFaktury.PlatnoscKartaId = dokumentZrodlowy.PlatnoscKartaId;
                            }

                            if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscKartaKwota))
                            {
                                if (czyMoznaUstalicWalute)
                                {
                                    docNaFaktury.PlatnoscKartaKwota = dokumentZrodlowy.PlatnoscKartaKwota;
                                }
                                else
                                {
                                    if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscKartaKwota))
                                    {
                                        docNaFaktury.PlatnoscKartaKwota = WyliczKwoteWgProcentu(dokumentZrodlowy.WartoscBrutto, dokumentZrodlowy.PlatnoscKartaKwota, docNaFaktury.WartoscBrutto);
                                    }
                                }
                            }

                            // The credit amount and due date are set only when the source has a
                            // credit id. The due date also needs UstawTerminZZK.
                            if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscKredytId))
                            {
                                docNaFaktury.PlatnoscKredytId = dokumentZrodlowy.PlatnoscKredytId;

                                if (czyMoznaUstalicWalute)
                                {
                                    docNaFaktury.PlatnoscKredytKwota = dokumentZrodlowy.PlatnoscKredytKwota;
                                }
                                else
                                {
                                    if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscKredytKwota))
                                    {
                                        docNaFaktury.PlatnoscKredytKwota = WyliczKwoteWgProcentu(dokumentZrodlowy.WartoscBrutto, dokumentZrodlowy.PlatnoscKredytKwota, docNaFaktury.WartoscBrutto);
                                    }
                                }

                                if (UstawTerminZZK)
                                {
                                    docNaFaktury.PlatnoscKredytTermin = dokumentZrodlowy.PlatnoscKredytTermin;
                                }
                            }

                            if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscPrzelewKwota))
                            {
                                if (czyMoznaUstalicWalute)
                                {
                                    docNaFaktury.PlatnoscPrzelewKwota = dokumentZrodlowy.PlatnoscPrzelewKwota;
                                }
                                else
                                {
                                    if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscPrzelewKwota))
                                    {
                                        docNaFaktury.PlatnoscPrzelewKwota = WyliczKwoteWgProcentu(dokumentZrodlowy.WartoscBrutto, dokumentZrodlowy.PlatnoscPrzelewKwota, docNaFaktury.WartoscBrutto);
                                    }
                                }
                            }

                            if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscRatyId))
                            {
                                docNaFaktury.PlatnoscRatyId = dokumentZrodlowy.PlatnoscRatyId;
                            }

                            if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscRatyKwota))
                            {
                                if (czyMoznaUstalicWalute)
                                {
                                    docNaFaktury.PlatnoscRatyKwota = dokumentZrodlowy.PlatnoscRatyKwota;
                                }
                                else
                                {
                                    if (!DBNull.Value.Equals(dokumentZrodlowy.PlatnoscRatyKwota))
                                    {
                                        docNaFaktury.PlatnoscRatyKwota = WyliczKwoteWgProcentu(dokumentZrodlowy.WartoscBrutto, dokumentZrodlowy.PlatnoscRatyKwota, docNaFaktury.WartoscBrutto);
                                    }
                                }
                            }
                        }
                        catch { }
                        try
                        {
                            // IdKategorii -1 copies the source category, 0 clears it with DBNull,
                            // and any other value is used as the category id.
                            if (IdKategorii == -1)
                            {
                                docNaFaktury.KategoriaId = dokumentZrodlowy.KategoriaId;
                            }
                            else if (IdKategorii == 0)
                                docNaFaktury.KategoriaId = DBNull.Value;
                            else
                                docNaFaktury.KategoriaId = IdKategorii;
                        }
                        catch { }
                        docNaFaktury.Zapisz();
                        // The save counts as failed when Identyfikator is DBNull or not greater
                        // than 0. The message is appended, and processing still goes on to
                        // printing and closing.
                        if (DBNull.Value.Equals(docNaFaktury.Identyfikator) || !(docNaFaktury.Identyfikator > 0))
                        {
                            this.trescBledu += "Nie udało się zapisać poprawnie Dokumentu przy " + dokumentZrodlowy.NumerPelny + "\n";
                            dokumentZrodlowy.Zamknij();
                        }
                        try
                        {
                            // A second close of an already closed source fails quietly here.
                            dokumentZrodlowy.Zamknij();
                        }
                        catch { }
                        try
                        {
                            // Printing is tried whether or not the save succeeded. A print error
                            // is appended and does not stop the loop.
                            if (Drukuj)
                            {
                                docNaFaktury.Drukuj(false);
                            }
                        }
                        catch (Exception err)
                        {
                            trescBledu += "Błąd podczas wywołania drukowania: " + err.Message + "\n";
                        }
                        docNaFaktury.Zamknij();
                    }
                    catch (Exception err)
                    {
                        // The per-source handler records the error with the source number, closes
                        // both documents and ignores any failure in doing so. The loop then
                        // continues with the next source.
                        trescBledu += ("Wystąpił błąd podczas konwersji " + numerZK + ":\n" + err.Message + "\n");
                        try
                        {
                            docNaFaktury.Zamknij();
                        }
                        catch { }
                        try
                        {
                            dokumentZrodlowy.Zamknij();
                        }
                        catch { }
                    }
                    // Progress after the source, as (i + 1)/count, e.g. the last of 4 gives 100.
                    bgWorkerKonwertujNaFaktury.ReportProgress((int)(decimal.Divide(i + 1, WybraneZK.Count) * 100));
                }
            }
            catch (Exception err)
            {
                // Catches errors outside the per-source block, such as a failure setting the
                // target warehouse.
                trescBledu += ("Błąd:\n" + err.Message);
            }

        }
    }
}
