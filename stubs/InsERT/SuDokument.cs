/*
 * Stand-in for the host's automation API (namespace InsERT): sales documents and their items, kept
 * in the stand-in database. Only the members the program calls; what the database does not keep
 * stays on the object with plain defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace InsERT
{
    public enum SubiektDokumentStatusEnum
    {
        gtaSubiektDokumentStatusOdlozony = 5,
        gtaSubiektDokumentStatusWycofany = 6,
        gtaSubiektDokumentStatusWywolany = 7,
        gtaSubiektDokumentStatusZrealizowany = 8
    }

    public class SuDokumentyManager
    {
        private readonly Subiekt sub;

        internal SuDokumentyManager(Subiekt sub)
        {
            this.sub = sub;
        }

        public SuDokument WczytajDokument(int id)
        {
            return new SuDokument(sub, id);
        }

        public SuDokument DodajFS() { return new SuDokument(sub, 2, "FS"); }
        public SuDokument DodajPAi() { return new SuDokument(sub, 21, "PAi"); }
        public SuDokument DodajPA() { return new SuDokument(sub, 3, "PA"); }
        public SuDokument DodajWZ() { return new SuDokument(sub, 11, "WZ"); }
        public SuDokument DodajWZv() { return new SuDokument(sub, 12, "WZv"); }
        public SuDokument DodajRS() { return new SuDokument(sub, 6, "RS"); }

        public SuDokumentyLista Wybierz()
        {
            return new SuDokumentyLista(sub);
        }
    }

    public class PozycjeBrakujace
    {
        public bool PomijanieRezerwacji { get; set; }
    }

    public class SuDokument
    {
        private readonly Subiekt sub;
        private readonly string symbol;
        private int id, typ, nr, magazynId, zrodloId;

        // Kept in the database.
        public dynamic Identyfikator { get { return id; } }
        public string NumerPelny { get; private set; } = "";
        public DateTime DataWystawienia { get; set; } = DateTime.Now;
        public DateTime DataZakonczeniaDostawy { get; set; } = DateTime.Now;
        public DateTime DataMagazynowa { get; set; } = DateTime.Now;
        private int kontrahentId;
        public int KontrahentId { get { return kontrahentId; } set { kontrahentId = value; OdbiorcaId = value; } }
        public int OdbiorcaId { get; set; }
        public dynamic KategoriaId { get; set; } = DBNull.Value;
        public decimal WartoscBrutto { get; private set; }
        public decimal KwotaDoZaplaty { get; private set; }
        public string Uwagi { get; set; } = "";
        public SubiektDokumentStatusEnum StatusDokumentu { get; set; } = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
        public dynamic PlatnoscGotowkaKwota { get; set; } = 0m;
        public dynamic PlatnoscKartaKwota { get; set; } = 0m;
        public dynamic PlatnoscKredytKwota { get; set; } = 0m;
        public dynamic PlatnoscKredytTermin { get; set; } = DBNull.Value;
        public dynamic PlatnoscPrzelewKwota { get; set; } = 0m;
        public dynamic PlatnoscRatyKwota { get; set; } = 0m;
        public SuPozycje Pozycje { get; }

        // Kept on the object only.
        public int PoziomCenyId { get; set; }
        public string WalutaSymbol { get; set; } = "PLN";
        public dynamic WalutaKurs { get; set; } = 1m;
        public int WalutaTypKursu { get; set; }
        public DateTime WalutaDataKursu { get; set; }
        public decimal KursCeny { get; set; } = 1m;
        public DateTime KursCenyDataKursu { get; set; }
        public int KursCenyTabelaBanku { get; set; }
        public int KursCenyTypKursu { get; set; }
        public int TransakcjaRodzajOperacjiVat { get; set; }
        public int WSTOPanstwoRozpoczeciaWysylkiId { get; set; }
        public int WSTOPanstwoKonsumentaId { get; set; }
        public string WSTOInformacjeDodatkowe { get; set; }
        public dynamic AdresDostawyId { get; set; } = DBNull.Value;
        public string Podtytul { get; set; }
        public dynamic PlatnoscKartaId { get; set; } = DBNull.Value;
        public dynamic PlatnoscKredytId { get; set; } = DBNull.Value;
        public dynamic PlatnoscRatyId { get; set; } = DBNull.Value;
        public PozycjeBrakujace PozycjeBrakujace { get; } = new PozycjeBrakujace();

        /// <summary>
        /// A new, unsaved document of the given type, in the session's warehouse.
        /// </summary>
        internal SuDokument(Subiekt sub, int typ, string symbol)
        {
            this.sub = sub;
            this.typ = typ;
            this.symbol = symbol;
            magazynId = sub.MagazynId;
            Pozycje = new SuPozycje(sub);
        }

        /// <summary>
        /// A document and its items loaded from the database.
        /// </summary>
        internal SuDokument(Subiekt sub, int id) : this(sub, 0, null)
        {
            using (var r = sub.Polecenie("SELECT * FROM dok__Dokument WHERE dok_Id = @p0", id).ExecuteReader())
            {
                if (!r.Read())
                    throw new Exception("Nie znaleziono dokumentu " + id);
                this.id = id;
                typ = (int)r["dok_Typ"];
                nr = (int)r["dok_Nr"];
                NumerPelny = r["dok_NrPelny"].ToString();
                DataWystawienia = (DateTime)r["dok_DataWyst"];
                DataZakonczeniaDostawy = r["dok_DataZakDostawy"] as DateTime? ?? DataWystawienia;
                DataMagazynowa = r["dok_DataMag"] as DateTime? ?? DataWystawienia;
                kontrahentId = (int)r["dok_PlatnikId"];
                OdbiorcaId = (int)r["dok_OdbiorcaId"];
                magazynId = (int)r["dok_MagId"];
                KategoriaId = r["dok_KatId"];
                WartoscBrutto = KwotaDoZaplaty = (decimal)r["dok_WartBrutto"];
                Uwagi = r["dok_Uwagi"].ToString();
                StatusDokumentu = (SubiektDokumentStatusEnum)(int)r["dok_Status"];
                PlatnoscGotowkaKwota = r["dok_PlatGotowkaKwota"];
                PlatnoscKartaKwota = r["dok_PlatKartaKwota"];
                PlatnoscKredytKwota = r["dok_PlatKredytKwota"];
                PlatnoscKredytTermin = r["dok_PlatKredytTermin"];
                PlatnoscPrzelewKwota = r["dok_PlatPrzelewKwota"];
                PlatnoscRatyKwota = r["dok_PlatRatyKwota"];
            }
            Pozycje.Wczytaj(id);
        }

        /// <summary>
        /// Fills the document from the source document: customer and items. Saving it marks the
        /// source realized.
        /// </summary>
        public void NaPodstawie(int id)
        {
            var zrodlo = new SuDokument(sub, id);
            KontrahentId = zrodlo.KontrahentId;
            foreach (SuPozycja p in zrodlo.Pozycje)
                Pozycje.Dodaj(p.Kopia(Pozycje));
            zrodloId = id;
            Przelicz();
        }

        public void Przelicz()
        {
            WartoscBrutto = KwotaDoZaplaty = Pozycje.Sum(p => p.WartoscBruttoPoRabacie);
        }

        /// <summary>
        /// Inserts a new document, numbered per type and year, or updates a loaded one; the items
        /// are written anew.
        /// </summary>
        public void Zapisz()
        {
            Przelicz();
            if (id == 0)
            {
                nr = (int)sub.Polecenie("SELECT COALESCE(MAX(dok_Nr), 0) + 1 FROM dok__Dokument WHERE dok_Typ = @p0 AND EXTRACT(YEAR FROM dok_DataWyst) = @p1",
                    typ, DataWystawienia.Year).ExecuteScalar();
                NumerPelny = symbol + " " + nr + "/" + DataWystawienia.Year;
            }
            string[] kolumny = { "dok_Typ", "dok_Nr", "dok_NrPelny", "dok_DataWyst", "dok_DataZakDostawy", "dok_DataMag", "dok_PlatnikId", "dok_OdbiorcaId",
                "dok_MagId", "dok_KatId", "dok_WartBrutto", "dok_Uwagi", "dok_Status", "dok_PlatGotowkaKwota", "dok_PlatKartaKwota", "dok_PlatKredytKwota",
                "dok_PlatKredytTermin", "dok_PlatPrzelewKwota", "dok_PlatRatyKwota" };
            object[] wartosci = { typ, nr, NumerPelny, DataWystawienia, DataZakonczeniaDostawy, DataMagazynowa, KontrahentId, OdbiorcaId,
                magazynId, KategoriaId, WartoscBrutto, Uwagi, (int)StatusDokumentu, PlatnoscGotowkaKwota, PlatnoscKartaKwota, PlatnoscKredytKwota,
                PlatnoscKredytTermin, PlatnoscPrzelewKwota, PlatnoscRatyKwota, id };
            var parametry = kolumny.Select((k, i) => "@p" + i);
            if (id == 0)
                id = (int)sub.Polecenie("INSERT INTO dok__Dokument (" + string.Join(", ", kolumny) + ") VALUES (" + string.Join(", ", parametry) + ") RETURNING dok_Id",
                    wartosci).ExecuteScalar();
            else
                sub.Polecenie("UPDATE dok__Dokument SET " + string.Join(", ", kolumny.Zip(parametry, (k, p) => k + " = " + p)) + " WHERE dok_Id = @p" + kolumny.Length,
                    wartosci).ExecuteNonQuery();
            Pozycje.Zapisz(id);
            if (zrodloId > 0)
                sub.Polecenie("UPDATE dok__Dokument SET dok_Status = @p0 WHERE dok_Id = @p1", (int)SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZrealizowany, zrodloId).ExecuteNonQuery();
        }

        public void Usun(bool pytaj)
        {
            // The pytaj argument is ignored in this stub, so the document row is deleted at once
            // without any prompt.
            sub.Polecenie("DELETE FROM dok__Dokument WHERE dok_Id = @p0", id).ExecuteNonQuery();
        }

        public void Zamknij()
        {
        }

        /// <summary>
        /// Stands in for the printer.
        /// </summary>
        public void Drukuj(bool pytaj)
        {
            // The pytaj argument is ignored in this stub, so this line is written every time the
            // method is called.
            Console.WriteLine(NumerPelny + "; kontrahent " + KontrahentId + "; " + WartoscBrutto);
        }

        /// <summary>
        /// Stands in for the host's document window.
        /// </summary>
        public void Wyswietl(bool modalnie)
        {
            // The modalnie argument is ignored in this stub. MessageBox.Show always blocks until
            // the box is closed, so the call is modal either way.
            MessageBox.Show("Dokument " + (NumerPelny == "" ? "niezapisany" : NumerPelny), "Dokument");
        }
    }

    public class SuPozycje : IEnumerable
    {
        private readonly Subiekt sub;
        private readonly List<SuPozycja> lista = new List<SuPozycja>();

        internal SuPozycje(Subiekt sub)
        {
            this.sub = sub;
        }

        public int Liczba { get { return lista.Count; } }

        public SuPozycja this[int nr] { get { return lista[nr - 1]; } }

        public SuPozycja Dodaj(int towarId)
        {
            var symbol = sub.Polecenie("SELECT tw_Symbol FROM tw__Towar WHERE tw_Id = @p0", towarId).ExecuteScalar();
            if (symbol == null)
                throw new Exception("Nie znaleziono towaru " + towarId);
            return Dodaj(new SuPozycja(this) { TowarId = towarId, TowarSymbol = (string)symbol });
        }

        public SuPozycja DodajUslugeJednorazowa()
        {
            return Dodaj(new SuPozycja(this) { UslugaJednorazowa = true });
        }

        internal SuPozycja Dodaj(SuPozycja pozycja)
        {
            lista.Add(pozycja);
            return pozycja;
        }

        internal void Usun(SuPozycja pozycja)
        {
            lista.Remove(pozycja);
        }

        internal decimal Sum(Func<SuPozycja, decimal> wartosc)
        {
            return lista.Sum(wartosc);
        }

        /// <summary>
        /// Goes over a copy, so that an item may be removed inside foreach.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return lista.ToList().GetEnumerator();
        }

        internal void Wczytaj(int dokId)
        {
            using (var r = sub.Polecenie("SELECT p.*, t.tw_Symbol FROM dok_Pozycja p LEFT JOIN tw__Towar t ON t.tw_Id = p.ob_TowId WHERE p.ob_DokHanId = @p0 ORDER BY p.ob_Id", dokId).ExecuteReader())
            {
                while (r.Read())
                {
                    lista.Add(new SuPozycja(this)
                    {
                        TowarId = r["ob_TowId"] as int? ?? 0,
                        TowarSymbol = r["tw_Symbol"].ToString(),
                        UslugaJednorazowa = r["ob_TowId"] is DBNull,
                        UslJednNazwa = r["ob_UslJednNazwa"].ToString(),
                        IloscJm = (decimal)r["ob_Ilosc"],
                        VatId = r["ob_VatId"],
                        CenaNettoPrzedRabatem = (decimal)r["ob_CenaNettoPrzedRabatem"],
                        CenaNettoPoRabacie = (decimal)r["ob_CenaNettoPoRabacie"],
                        WartoscNettoPoRabacie = (decimal)r["ob_WartNetto"],
                        WartoscBruttoPoRabacie = (decimal)r["ob_WartBrutto"]
                    });
                }
            }
        }

        internal void Zapisz(int dokId)
        {
            sub.Polecenie("DELETE FROM dok_Pozycja WHERE ob_DokHanId = @p0", dokId).ExecuteNonQuery();
            foreach (var p in lista)
            {
                sub.Polecenie("INSERT INTO dok_Pozycja (ob_DokHanId, ob_TowId, ob_UslJednNazwa, ob_Ilosc, ob_VatId, ob_CenaNettoPrzedRabatem, ob_CenaNettoPoRabacie, ob_WartNetto, ob_WartBrutto)"
                    + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                    dokId, p.UslugaJednorazowa ? (object)null : p.TowarId, p.UslJednNazwa, p.IloscJm, p.VatId,
                    p.CenaNettoPrzedRabatem, p.CenaNettoPoRabacie, p.WartoscNettoPoRabacie, p.WartoscBruttoPoRabacie).ExecuteNonQuery();
            }
        }
    }

    public class SuPozycja
    {
        private SuPozycje pozycje;

        internal SuPozycja(SuPozycje pozycje)
        {
            this.pozycje = pozycje;
        }

        public int TowarId { get; set; }
        public string TowarSymbol { get; set; }
        public bool UslugaJednorazowa { get; set; }
        public string UslJednNazwa { get; set; }
        public decimal IloscJm { get; set; }
        public dynamic VatId { get; set; } = DBNull.Value;
        public decimal CenaNettoPrzedRabatem { get; set; }
        public decimal CenaNettoPoRabacie { get; set; }
        public decimal WartoscNettoPoRabacie { get; set; }
        public decimal WartoscBruttoPoRabacie { get; set; }

        public void Usun()
        {
            pozycje.Usun(this);
        }

        internal SuPozycja Kopia(SuPozycje doPozycji)
        {
            var kopia = (SuPozycja)MemberwiseClone();
            kopia.pozycje = doPozycji;
            return kopia;
        }
    }
}
