/*
 * Merges every selected source document into one new target document and runs as a background
 * worker's work handler. It creates the target by the chosen kind, copies header fields from each
 * source in turn, and collects all their positions into a list of LinkPozycja, merging goods by id
 * when ZbijajPozycje is set. It then adds those positions to the target and sets payments from the
 * first source. A second pass over the sources sets the dates, saves the target and marks each
 * source as realized. Results go back only through form fields: trescBledu, opisPrac, opisPrac2,
 * NumerWygenerowanejFS and uruchomionoKonwersje. On an unexpected error, the target is shown for
 * manual saving.
 */
namespace fa_konwerter_dok
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public partial class FormZKdoFS : Form
    {
        private void bgWorkerKonwertujDoJednej_DoWork(object sender, DoWorkEventArgs e)
        {
            InsERT.SuDokumentyManager sudocMan = sub.SuDokumentyManager;
            InsERT.SuDokument sudocZK = null;
            InsERT.SuDokument sudocFS = null;
            // An empty trescBledu means no error so far. The save loop below tests exactly this
            // empty value to decide whether the target may be saved.
            trescBledu = "";

            // With no selected sources, nothing is created and trescBledu stays empty.
            if (WybraneZK.Count > 0)
            {
                // A value of -1 means no target warehouse was chosen. Otherwise the id is set on
                // sub before the target document is created.
                if (IdMagDocelowy > -1)
                {
                    sub.MagazynId = IdMagDocelowy;
                }

                // True means the target takes the currency and price-rate fields from the sources.
                // It is false for PAi, PA and WZ targets, including an automatic PAi. For those
                // targets, the position prices are multiplied by the source rate instead (see
                // przelicznik).
                bool czyMoznaUstalicWalute = true;

                // In automatic mode, only the first selected source decides the kind: its
                // contractor with Osoba set gives PAi, otherwise FS. Later sources with other
                // contractors do not change the kind.
                if (WybranyTypDokumentu == ETypDokumentu.Automatyczny)
                {
                    sudocZK = sudocMan.WczytajDokument(WybraneZK[0]);

                    var kh = sub.KontrahenciManager.Wczytaj(sudocZK.KontrahentId);

                    if (kh.Osoba)
                    {
                        sudocFS = sudocMan.DodajPAi();
                        czyMoznaUstalicWalute = false;
                    }
                    else
                    {
                        sudocFS = sudocMan.DodajFS();
                    }
                    // The contractor and the source were opened only to choose the kind, so both
                    // are closed before the main work.
                    kh.Zamknij();

                    sudocZK.Zamknij();
                }

                else if (WybranyTypDokumentu == ETypDokumentu.FS)
                {
                    sudocFS = sudocMan.DodajFS();
                }
                else if (WybranyTypDokumentu == ETypDokumentu.PAi)
                {
                    sudocFS = sudocMan.DodajPAi();
                    czyMoznaUstalicWalute = false;
                }
                else if (WybranyTypDokumentu == ETypDokumentu.PA)
                {
                    sudocFS = sudocMan.DodajPA();
                    czyMoznaUstalicWalute = false;
                }
                else if (WybranyTypDokumentu == ETypDokumentu.WZ)
                {
                    sudocFS = sudocMan.DodajWZ();
                    czyMoznaUstalicWalute = false;
                }
                else if (WybranyTypDokumentu == ETypDokumentu.WzVat)
                {
                    sudocFS = sudocMan.DodajWZv();
                }
                else if (WybranyTypDokumentu == ETypDokumentu.RS)
                {
                    sudocFS = sudocMan.DodajRS();
                }

                // Any exception not caught inside this block goes to the handler at the end, which
                // shows the unsaved target to the user.
                try
                {
                    // Cleared first, so a run that saves nothing leaves no number from an earlier
                    // run.
                    NumerWygenerowanejFS = "";

                    // WZ kinds carry a warehouse date, and the other kinds a delivery end date.
                    // Both start from the manual date, and the save loop sets them again according
                    // to RodzajDaty.
                    if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                    {
                        sudocFS.DataMagazynowa = DataRecznieUstawiona;
                    }
                    else
                    {
                        sudocFS.DataZakonczeniaDostawy = DataRecznieUstawiona;
                    }

                    sudocFS.DataWystawienia = DataRecznieUstawiona;

                    // The optional explicit dates override the values above. A failed assignment
                    // is swallowed, so the earlier value stays.
                    if (DataZakonczeniaDostawyUstawiona != null)
                    {
                        try
                        {
                            sudocFS.DataZakonczeniaDostawy = DataZakonczeniaDostawyUstawiona.Value;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (DataMagazynowaUstawiona != null)
                    {
                        try
                        {
                            sudocFS.DataMagazynowa = DataMagazynowaUstawiona.Value;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Positions from all sources are gathered here before any is added to the
                    // target. This lets the same goods from different sources merge into one
                    // entry.
                    List<LinkPozycja> pozycje = new List<LinkPozycja>();

                    // Remarks are built up across all sources and written to the target once, cut
                    // to 500 characters.
                    var uwagiFS = "";

                    for (int kj = 0; kj < WybraneZK.Count; kj++)
                    {
                        uruchomionoKonwersje = true;

                        // In demo mode, only the first three sources (kj 0, 1, 2) are read.
                        // Cancellation stops reading, but the steps after this loop still run.
                        if (bgWorkerKonwertujDoJednej.CancellationPending || demo && kj >= 3)
                        {
                            break;
                        }

                        sudocZK = sudocMan.WczytajDokument(WybraneZK[kj]);
                        // Header fields are assigned on every pass, so for the price level,
                        // currency, contractor, VAT data and category, the last source read wins.
                        sudocFS.PoziomCenyId = sudocZK.PoziomCenyId;

                        // Inside this try, a failed assignment skips the remaining currency fields
                        // for this pass only.
                        if (czyMoznaUstalicWalute)
                        {
                            try
                            {
                                sudocFS.WalutaSymbol = sudocZK.WalutaSymbol;
                                sudocFS.WalutaKurs = sudocZK.WalutaKurs;
                                sudocFS.WalutaTypKursu = sudocZK.WalutaTypKursu;
                                sudocFS.WalutaDataKursu = sudocZK.WalutaDataKursu;

                                sudocFS.KursCeny = sudocZK.KursCeny;
                                sudocFS.KursCenyDataKursu = sudocZK.KursCenyDataKursu;
                                sudocFS.KursCenyTabelaBanku = sudocZK.KursCenyTabelaBanku;
                                sudocFS.KursCenyTypKursu = sudocZK.KursCenyTypKursu;
                            }
                            catch (Exception)
                            {
                            }
                        }

                        sudocFS.KontrahentId = sudocZK.KontrahentId;

                        if (WybranyTypDokumentu == ETypDokumentu.WZ)
                        {
                            // For WZ, the recipient is also set to the source contractor.
                            sudocFS.OdbiorcaId = sudocZK.KontrahentId;
                        }

                        try
                        {
                            sudocFS.TransakcjaRodzajOperacjiVat = sudocZK.TransakcjaRodzajOperacjiVat;

                            sudocFS.WSTOPanstwoRozpoczeciaWysylkiId = sudocZK.WSTOPanstwoRozpoczeciaWysylkiId;
                            sudocFS.WSTOPanstwoKonsumentaId = sudocZK.WSTOPanstwoKonsumentaId;
                            sudocFS.WSTOInformacjeDodatkowe = sudocZK.WSTOInformacjeDodatkowe;
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            // IdKategorii -1 copies the source category, 0 clears it with DBNull,
                            // and any other value is used as the category id.
                            if (IdKategorii == -1)
                            {
                                sudocFS.KategoriaId = sudocZK.KategoriaId;
                            }
                            else if (IdKategorii == 0)
                            {
                                sudocFS.KategoriaId = DBNull.Value;
                            }
                            else
                            {
                                sudocFS.KategoriaId = IdKategorii;
                            }

                        }
                        catch (Exception)
                        {
                        }

                        // The issue date becomes the latest among the sources. The first pass
                        // replaces the manual date. Example: sources dated the 3rd, 10th and 5th
                        // give the 10th. The save loop may later replace it according to
                        // RodzajDaty.
                        if (kj == 0
                            || sudocZK.DataWystawienia > sudocFS.DataWystawienia)
                        {
                            sudocFS.DataWystawienia = sudocZK.DataWystawienia;
                        }

                        // Dashes and spaces are stripped from nip before the check, so spaced or
                        // dashed forms of the fixed digit string also match. When it matches, no
                        // "Do:" line is added, and the subtitle is set later instead.
                        if (!nip.Replace("-", "").Replace(" ", "").Contains("1234567890"))
                        {
                            uwagiFS += "Do: " + sudocZK.NumerPelny + System.Environment.NewLine;
                        }

                        // Bez_zmian gives status Wywolany. Wycofaj gives Wycofany, except for WZ.
                        // Every other case, including Wycofaj on WZ, gives Odlozony.
                        if (SkutekMagazynowy == ESkutekMagazynowy.Bez_zmian)
                        {
                            sudocFS.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                        }
                        else if (SkutekMagazynowy == ESkutekMagazynowy.Wycofaj
                            && WybranyTypDokumentu != ETypDokumentu.WZ)
                        {
                            sudocFS.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
                        }
                        else
                        {
                            sudocFS.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
                        }

                        // The source remarks are appended even when empty, each followed by a
                        // newline.
                        uwagiFS += sudocZK.Uwagi + System.Environment.NewLine;

                        // ij counts the positions read from the current source. After the
                        // increment it is 1-based, for the "n/total" text and the percentage.
                        var ij = 0;
                        //Dodanie pozycji ------------------------------------>>>>>>>>
                        foreach (InsERT.SuPozycja pozycja in sudocZK.Pozycje)
                        {

                            // In demo mode, at most three positions are read from each source.
                            if (demo && ij >= 3 || bgWorkerKonwertujDoJednej.CancellationPending)
                            {
                                break;
                            }

                            ij++;

                            opisPrac = "Konwersja " + sudocZK.NumerPelny;

                            opisPrac2 = "Pozycja:" + pozycja.TowarSymbol 
                                + " " + ij + "/" + sudocZK.Pozycje.Liczba;

                            // Reports -1 instead of a percentage right after updating the two
                            // description texts.
                            bgWorkerKonwertujDoJednej.ReportProgress(-1);

                            decimal przelicznik;
                            try
                            {
                                LinkPozycja lPoz = new LinkPozycja();

                                // A one-off service keeps only its name, and IdTw stays at its
                                // default. The adding loop uses IdTw > 0 to tell goods from
                                // services.
                                if (pozycja.UslugaJednorazowa)
                                {
                                    //nazwa usługi jednorazowej

                                    lPoz.Nazwa = pozycja.UslJednNazwa;
                                }
                                else
                                {
                                    lPoz.IdTw = pozycja.TowarId;
                                }

                                lPoz.Ilosc = pozycja.IloscJm;

                                // VatId is copied only when the source value is not DBNull.
                                if (!DBNull.Value.Equals(pozycja.VatId))
                                {
                                    lPoz.VatId = pozycja.VatId;
                                }

                                // The factor stays 1 unless the target takes no currency and the
                                // source has a rate. Example: a net price of 10 with rate 4.5 is
                                // stored as 45.
                                przelicznik = 1;

                                if (!czyMoznaUstalicWalute)
                                {
                                    if (!DBNull.Value.Equals(sudocZK.WalutaKurs))
                                    {
                                        przelicznik = sudocZK.WalutaKurs;
                                    }
                                }

                                lPoz.CenaNettoPrzedRabatem = pozycja.CenaNettoPrzedRabatem * przelicznik;
                                lPoz.CenaNettoPoRabacie = pozycja.CenaNettoPoRabacie * przelicznik;
                                lPoz.WartoscNetto = pozycja.WartoscNettoPoRabacie * przelicznik;
                                lPoz.WartoscBrutto = pozycja.WartoscBruttoPoRabacie * przelicznik;

                                //Zbijanie pozycji
                                if (ZbijajPozycje
                                    && !pozycja.UslugaJednorazowa)
                                {
                                    // This finds the first collected entry with the same IdTw.
                                    // Only the quantity and gross value are added; unit prices and
                                    // net value stay from the first entry. Example: 2 pcs gross 24
                                    // plus 3 pcs gross 36 give 5 pcs gross 60. The list spans all
                                    // sources, so merging crosses documents.
                                    var iprz = pozycje.Where(p => p.IdTw == lPoz.IdTw).FirstOrDefault();
                                    if (iprz != null)
                                    {
                                        iprz.Ilosc += lPoz.Ilosc;
                                        iprz.WartoscBrutto += lPoz.WartoscBrutto;
                                    }
                                    else
                                    {
                                        pozycje.Add(lPoz);
                                    }
                                }
                                else
                                {
                                    pozycje.Add(lPoz);
                                }

                            }
                            catch (Exception blad)
                            {
                                // The message is kept, and reading stops for this source only. The
                                // outer loop goes on with the next source. The non-empty
                                // trescBledu later blocks saving, and a later error replaces this
                                // message.
                                trescBledu = blad.Message;

                                break;
                            }

                            // Progress within the current source, e.g. position 3 of 4 gives 0.75,
                            // reported as 75.
                            decimal procent = decimal.Divide(ij, sudocZK.Pozycje.Liczba);
                            bgWorkerKonwertujDoJednej.ReportProgress(
                                decimal.ToInt32(procent * 100)
                                );

                            if (bgWorkerKonwertujDoJednej.CancellationPending)
                            {
                                break;
                            }

                        }

                        // Each source is closed after its pass and reopened by id when needed
                        // again.
                        sudocZK.Zamknij();

                    }

                    // Second phase: the collected positions are written onto the target, in the
                    // order they were first collected.
                    var sudocFSpozycje = sudocFS.Pozycje;

                    InsERT.SuPozycja nowaPozycja = null;

                    foreach (LinkPozycja lpoz in pozycje)
                    {
                        if (bgWorkerKonwertujDoJednej.CancellationPending)
                        {
                            break;
                        }

                        try
                        {
                            // The count before adding is used to detect when one Dodaj call grows
                            // the list by more than one item.
                            int ostatniaPozycjaDokumentu = sudocFSpozycje.Liczba;

                            //Dodanie
                            if (lpoz.IdTw > 0)
                            {
                                nowaPozycja = sudocFSpozycje.Dodaj(lpoz.IdTw);
                            }
                            else
                            {
                                nowaPozycja = sudocFSpozycje.DodajUslugeJednorazowa();
                                nowaPozycja.UslJednNazwa = lpoz.Nazwa;
                            }

                            //usuń pozycję utworzoną pierwotnie
                            if (ostatniaPozycjaDokumentu + 1 < sudocFSpozycje.Liczba)
                            {
                                // When the count grew by more than one (e.g. 5 to 7), the item at
                                // index Liczba - 1 becomes the position to fill, and the item at
                                // index Liczba is removed.
                                nowaPozycja = sudocFSpozycje[sudocFSpozycje.Liczba - 1];
                                sudocFSpozycje[sudocFSpozycje.Liczba].Usun();
                            }

                            // Quantity, VAT, both net prices and the merged gross value are
                            // written. The gross value is set last.
                            nowaPozycja.IloscJm = lpoz.Ilosc;
                            nowaPozycja.VatId = lpoz.VatId;
                            nowaPozycja.CenaNettoPrzedRabatem = lpoz.CenaNettoPrzedRabatem;
                            nowaPozycja.CenaNettoPoRabacie = lpoz.CenaNettoPoRabacie;
                            nowaPozycja.WartoscBruttoPoRabacie = lpoz.WartoscBrutto;

                        }
                        catch (Exception blad)
                        {
                            // The first failure stops adding further positions. The kept message
                            // later stops the save and closes the target.
                            trescBledu = blad.Message;

                            break;
                        }


                    }

                    // Payments are taken from the first selected source only, whatever the other
                    // sources hold.
                    try
                    {
                        sudocZK = sudocMan.WczytajDokument(WybraneZK[0]);

                        // Przelicz runs before KwotaDoZaplaty is read below.
                        sudocFS.Przelicz();

                        // Cash is set to the full amount due. Each other method whose amount on
                        // the first source is positive is also set to the full amount due,
                        // otherwise to 0. Example: due 100 and a source card amount of 30 give a
                        // card amount of 100.
                        sudocFS.PlatnoscGotowkaKwota = sudocFS.KwotaDoZaplaty;

                        if (!DBNull.Value.Equals(sudocZK.PlatnoscKartaId))
                        {
                            sudocFS.PlatnoscKartaId = sudocZK.PlatnoscKartaId;
                        }

                        sudocFS.PlatnoscKartaKwota = sudocZK.PlatnoscKartaKwota > 0 ? sudocFS.KwotaDoZaplaty : 0;

                        if (!DBNull.Value.Equals(sudocZK.PlatnoscKredytId))
                        {
                            sudocFS.PlatnoscKredytId = sudocZK.PlatnoscKredytId;
                        }
                        sudocFS.PlatnoscKredytKwota = sudocZK.PlatnoscKredytKwota > 0 ? sudocFS.KwotaDoZaplaty : 0;
                        // The credit due date is copied only when UstawTerminZZK is set.
                        if (UstawTerminZZK)
                        {
                            sudocFS.PlatnoscKredytTermin = sudocZK.PlatnoscKredytTermin;
                        }

                        sudocFS.PlatnoscPrzelewKwota = sudocZK.PlatnoscPrzelewKwota > 0 ? sudocFS.KwotaDoZaplaty : 0;

                        if (!DBNull.Value.Equals(sudocZK.PlatnoscRatyId))
                        {
                            sudocFS.PlatnoscRatyId = sudocZK.PlatnoscRatyId;
                        }
                        sudocFS.PlatnoscRatyKwota = sudocZK.PlatnoscRatyKwota > 0 ? sudocFS.KwotaDoZaplaty : 0;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        try
                        {
                            // Runs whether or not setting the payments failed. If the load itself
                            // failed, sudocZK still refers to the earlier closed source, and any
                            // error here is ignored.
                            sudocZK.Zamknij();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Only when nip matches the fixed digit string is the subtitle set, from the
                    // group name of the first source's contractor. Failures are ignored. If
                    // loading fails, kontrahent stays null, and the resulting error in finally is
                    // swallowed.
                    if (nip.Replace("-", "").Replace(" ", "").Contains("1234567890"))
                    {
                        InsERT.Kontrahent kontrahent = null;
                        InsERT.KontrahenciManager kont = sub.KontrahenciManager;

                        try
                        {
                            sudocZK = sudocMan.WczytajDokument(WybraneZK[0]);
                            kontrahent = kont.Wczytaj(sudocZK.KontrahentId);//znajdź kontrahenta z bazy
                            sudocFS.Podtytul = GetNazwaGrupaKh(kontrahent.GrupaId);
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            try
                            {
                                kontrahent.Zamknij();
                            }
                            catch { }

                            try
                            {
                                sudocZK.Zamknij();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // The remarks are cut to their first 500 characters before they are written.
                    uwagiFS = uwagiFS.Length > 500 ? uwagiFS.Substring(0, 500) : uwagiFS;
                    sudocFS.Uwagi = uwagiFS;

                    // Save loop: it walks the sources again with the same demo and cancel limits.
                    // The first pass saves the target, and later passes set the dates again and
                    // save the same target again. Every source whose pass sees a valid identifier
                    // is marked as realized.
                    for (int kj = 0; kj < WybraneZK.Count; kj++)
                    {
                        if (demo && kj >= 3 || bgWorkerKonwertujDoJednej.CancellationPending)
                        {
                            break;
                        }

                        //błąd przepisania pozycji (trescBledu) wstrzymuje zapis FS
                        bool zapisDokumentu = trescBledu == "";

                        // On a kept error or a cancellation, both documents are closed and the
                        // loop ends without saving. trescBledu then holds either the wrapped error
                        // or "Zatrzymano".
                        sudocZK = sudocMan.WczytajDokument(WybraneZK[kj]);

                        if (!zapisDokumentu || bgWorkerKonwertujDoJednej.CancellationPending)
                        {
                            var dokNumer = sudocZK.NumerPelny;

                            sudocZK.Zamknij();
                            sudocFS.Zamknij();

                            if (!zapisDokumentu)
                            {
                                trescBledu = "Przerwano przy konwersji " + dokNumer + ", ponieważ wystapił następujący błąd dodawania pozycji na FS:" 
                                    + "\n\n"
                                    + trescBledu;
                            }
                            else
                            {
                                trescBledu = "Zatrzymano";

                                opisPrac = "Przerwano przy konwersji " + dokNumer;
                                bgWorkerKonwertujDoJednej.ReportProgress(-1);
                            }

                            // Marks the worker as cancelled for both the error path and the stop
                            // path.
                            bgWorkerKonwertujDoJednej.CancelAsync();

                            break;
                        }

                        try
                        {
                            // These dates are applied on every pass. With DataZK, the last source
                            // processed gives the final dates, replacing the latest date chosen
                            // earlier. For non-WZ kinds, any explicit delivery end date set before
                            // is overwritten here.
                            if (RodzajDaty == ERodzajDaty.DataReczna)
                            {
                                if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                                {
                                    sudocFS.DataMagazynowa = DataRecznieUstawiona;
                                }
                                else
                                {
                                    sudocFS.DataZakonczeniaDostawy = DataRecznieUstawiona;
                                }

                                sudocFS.DataWystawienia = DataRecznieUstawiona;
                            }
                            else if (RodzajDaty == ERodzajDaty.DataZK)
                            {
                                if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                                {
                                    sudocFS.DataMagazynowa = sudocZK.DataWystawienia;
                                }
                                else
                                {
                                    sudocFS.DataZakonczeniaDostawy = sudocZK.DataWystawienia;
                                }

                                sudocFS.DataWystawienia = sudocZK.DataWystawienia;

                            }
                            else if (RodzajDaty == ERodzajDaty.DataDzisiejsza)
                            {
                                if (WybranyTypDokumentu == ETypDokumentu.WZ || WybranyTypDokumentu == ETypDokumentu.WzVat)
                                {
                                    sudocFS.DataMagazynowa = DateTime.Now;
                                }
                                else
                                {
                                    sudocFS.DataZakonczeniaDostawy = DateTime.Now;
                                }

                                sudocFS.DataWystawienia = DateTime.Now;
                            }
                        }
                        catch (Exception blad)
                        {
                            // The error is rethrown with a prefix and caught by the outer handler,
                            // which shows the target for manual saving.
                            throw new Exception("Błąd podczas ustawiania dat: " + blad.Message);
                        }

                        // Reservations are skipped for missing items before each save.
                        sudocFS.PozycjeBrakujace.PomijanieRezerwacji = true;
                        sudocFS.Zapisz();

                        // The save counts as successful only when Identyfikator is not DBNull and
                        // is greater than 0.
                        if (!DBNull.Value.Equals(sudocFS.Identyfikator) && sudocFS.Identyfikator > 0)
                        {
                            // A newline is added only when the remarks already hold text, so
                            // "Zrealizowano:" starts on its own line.
                            if (sudocZK.Uwagi != null && sudocZK.Uwagi != "")
                            {
                                sudocZK.Uwagi += System.Environment.NewLine;
                            }

                            sudocZK.Uwagi += "Zrealizowano: " + sudocFS.NumerPelny;

                            // Holds the number of the last successful save.
                            NumerWygenerowanejFS = sudocFS.NumerPelny;

                            sudocZK.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZrealizowany;
                            sudocZK.Zapisz();
                            sudocZK.Zamknij();
                        }
                        else
                        {
                            // On a failed save, the message names the source and the worker is
                            // cancelled. The next pass then sees the pending cancellation and
                            // leaves the loop.
                            trescBledu = "Nie udało się zapisać poprawnie FS przy " + sudocZK.NumerPelny;

                            sudocZK.Zamknij();

                            bgWorkerKonwertujDoJednej.CancelAsync();
                        }
                    }

                    //drukowanie
                    try
                    {
                        // Printing runs once, after the save loop, and any error replaces
                        // trescBledu.
                        if (Drukuj)
                        {
                            sudocFS.Drukuj(false);
                        }
                    }
                    catch (Exception blad)
                    {
                        trescBledu = "Błąd podczas wywołania drukowania: " + blad.Message;
                    }

                    sudocFS.Zamknij();
                }
                catch (Exception blad)
                {
                    // The outer handler shows the message in a box and clears trescBledu. It then
                    // displays the unsaved target so the user can save it by hand.
                    trescBledu =
                        "Dokument zostanie wyświetlony do ręcznego zapisu, ponieważ wystąpił błąd podczas konwersji:" 
                        + "\n\n"
                        + blad.Message;

                    try
                    {
                        // The source may be null or already closed here, so errors are ignored.
                        sudocZK.Zamknij();
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        MessageBox.Show(trescBledu);

                        trescBledu = "";

                        sudocFS.Wyswietl(false);
                        sudocFS.Zamknij();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        }
}
