/*
 * Holds the settings and selections for turning orders into invoices, plus small data holders for
 * invoice lines, warehouses and order grid rows. Every form field is private and static, so all
 * instances of the form in the process share one set of values, which persist after a form closes.
 * The option lists are built once from enums. The chosen category, warehouse, dates, stock effect,
 * print flag and selected order ids all start with fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace fa_konwerter_dok
{
    public partial class FormZKdoFS : Form
    {

        /// <summary>
        /// Built once, when the type is first used, from every value of the enum in declaration
        /// order. A value added to the enum therefore appears in the list with no further change.
        /// </summary>
        public static List<ESkutekMagazynowy> Lista_SkutkiMag = Enum.GetValues(typeof(ESkutekMagazynowy)).Cast<ESkutekMagazynowy>().ToList();
        public static List<ETypDokumentu> Lista_TypowDokumentow = Enum.GetValues(typeof(ETypDokumentu)).Cast<ETypDokumentu>().ToList();

        /// <summary>
        /// One connection object shared by every instance of the form; it is created without being
        /// opened.
        /// </summary>
        static ADODB.Connection subConn = new ADODB.Connection();
        static List<KategoriaDokumentu> kategorie = new List<KategoriaDokumentu>();
        static List<Magazyn> magazyny = new List<Magazyn>();
        static List<Flaga> flagi = new List<Flaga>();

        /// <summary>
        /// Both stay at -1 until code elsewhere assigns a category or a target warehouse.
        /// </summary>
        static int IdKategorii = -1;
        static int IdMagDocelowy = -1;

        /// <summary>
        /// Null until a date is assigned explicitly.
        /// </summary>
        static DateTime? DataZakonczeniaDostawyUstawiona = null;
        static DateTime? DataMagazynowaUstawiona = null;
        static ERodzajDaty RodzajDaty = ERodzajDaty.DataZK;
        static ESkutekMagazynowy SkutekMagazynowy = ESkutekMagazynowy.Wywolaj;
        static ETypDokumentu WybranyTypDokumentu = ETypDokumentu.Automatyczny;
        static bool Drukuj = false;
        static string opisPrac = "";
        static string opisPrac2 = "";

        /// <summary>
        /// Starts empty; it holds the ids of the orders chosen for conversion.
        /// </summary>
        static List<int> WybraneZK = new List<int>();
        static bool StartGUI = true;
        static string NumerWygenerowanejFS = "";

        static bool ZbijajPozycje = false;
        static bool UstawTerminZZK = false;

        public delegate void ListBoxUpdate(string towar, string blad);




    }




    public class LinkPozycja
    {
        public int IdTw { get; set; }
        public decimal Ilosc { get; set; }
        public int VatId { get; set; }
        public decimal CenaNettoPrzedRabatem { get; set; }
        public decimal CenaBruttoPrzedRabatem { get; set; }
        public decimal CenaNettoPoRabacie { get; set; }
        public decimal CenaBruttoPoRabacie { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public string Nazwa { get; set; }
    }


    public class Magazyn
    {
        public string symbol { get; set; }
        public int id { get; set; }

        public Magazyn(string symbol, int id)
        {
            this.symbol = symbol;
            this.id = id;
        }
    }

    public class GridRow
    {
        public int Id { get; set; }
        public string NumerPelny { get; set; }
        public string Kontrahent { get; set; }
        public decimal Wartosc { get; set; }
        public DateTime DataWystawienia { get; set; }
        public string Uwagi { get; set; }

        /// <summary>
        /// Recomputed from Status on every read and true only when Status is exactly 8. For
        /// example, a row built with the default status of 0 reads false.
        /// </summary>
        public bool Skonwertowane
        {
            get { return Status == 8; }
        }
        public int Status { get; set; }

        /// <summary>
        /// status is optional and defaults to 0, so a row built without it reports Skonwertowane as
        /// false.
        /// </summary>
        public GridRow(int id, string numer, string kontrahent, decimal wartosc, DateTime dataWystawienia, string uwagi, string nrOryginalny,
            int status = 0)
        {
            this.Id = id;
            this.NumerPelny = numer;
            this.Kontrahent = kontrahent;
            this.Wartosc = wartosc;
            this.DataWystawienia = dataWystawienia;
            this.Uwagi = uwagi;
            this.Status = status;

        }


    }

}
