/*
 * Stand-in for the host's automation API (namespace InsERT): the launcher and the session. The host
 * is a whole ERP program that can't be had here; this opens a session on its database, stood in
 * for by PostgreSQL. Only the members the program calls.
 */
using System;
using Npgsql;

namespace InsERT
{
    public enum ProduktEnum { gtaProduktSubiekt = 1 }
    public enum AutentykacjaEnum { gtaAutentykacjaWindows = 1, gtaAutentykacjaMieszana = 2 }

    public class GT
    {
        public ProduktEnum Produkt { get; set; }
        public string Serwer { get; set; } = "localhost";
        public string Baza { get; set; } = "konwerter";
        public AutentykacjaEnum Autentykacja { get; set; } = AutentykacjaEnum.gtaAutentykacjaMieszana;
        public string Uzytkownik { get; set; } = "konwerter";
        public string UzytkownikHaslo { get; set; } = "konwerter";

        /// <summary>
        /// Opens the database; with Windows authentication no password is sent and the system user
        /// name is used. A failure throws with the reason.
        /// </summary>
        public object Uruchom(int kodyBledow, int trybStartu)
        {
            // The kodyBledow and trybStartu arguments are ignored in this stub, so the session
            // opens the same way whatever values are passed.
            var dane = new NpgsqlConnectionStringBuilder { Host = Serwer, Database = Baza };
            if (Autentykacja == AutentykacjaEnum.gtaAutentykacjaWindows)
            {
                dane.Username = Environment.UserName;
            }
            else
            {
                dane.Username = Uzytkownik;
                dane.Password = UzytkownikHaslo;
            }
            var polaczenie = new NpgsqlConnection(dane.ConnectionString);
            polaczenie.Open();
            return new Subiekt(polaczenie);
        }
    }

    public class Subiekt
    {
        internal readonly NpgsqlConnection Npgsql;

        internal Subiekt(NpgsqlConnection polaczenie)
        {
            Npgsql = polaczenie;
            Baza = new Baza { Polaczenie = new ADODB.Connection { Npgsql = polaczenie } };
            using (var r = Polecenie("SELECT pd_Nazwa, pd_NIP FROM pd_Podmiot").ExecuteReader())
            {
                r.Read();
                DanePodmiotu = new DanePodmiotu { Nazwa = r.GetString(0), NIP = r.GetString(1) };
            }
            MagazynId = (int)Polecenie("SELECT MIN(mag_Id) FROM sl_Magazyn").ExecuteScalar();
            SuDokumentyManager = new SuDokumentyManager(this);
            KontrahenciManager = new KontrahenciManager(this);
        }

        public Baza Baza { get; }
        public DanePodmiotu DanePodmiotu { get; }
        public string PodmiotNazwa { get { return DanePodmiotu.Nazwa; } }
        public string Wersja { get { return "PostgreSQL " + Npgsql.PostgreSqlVersion; } }
        public string OperatorNazwa { get { return Npgsql.UserName; } }
        public Okno Okno { get; } = new Okno();
        public int MagazynId { get; set; }
        public SuDokumentyManager SuDokumentyManager { get; }
        public KontrahenciManager KontrahenciManager { get; }

        public void Zakoncz()
        {
            Npgsql.Close();
        }

        /// <summary>
        /// A command whose values go in as parameters @p0, @p1, ...
        /// </summary>
        internal NpgsqlCommand Polecenie(string sql, params object[] wartosci)
        {
            var cmd = new NpgsqlCommand(sql, Npgsql);
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, wartosci[i] ?? DBNull.Value);
            return cmd;
        }
    }

    public class Baza
    {
        public ADODB.Connection Polaczenie { get; internal set; }
    }

    public class DanePodmiotu
    {
        public string Nazwa { get; internal set; }
        public string NIP { get; internal set; }
    }

    public class Okno
    {
        public bool Widoczne { get; set; }
    }

    public class KontrahenciManager
    {
        private readonly Subiekt sub;

        internal KontrahenciManager(Subiekt sub)
        {
            this.sub = sub;
        }

        public Kontrahent Wczytaj(int id)
        {
            using (var r = sub.Polecenie("SELECT kh_Osoba, kh_IdGrupa FROM kh__Kontrahent WHERE kh_Id = @p0", id).ExecuteReader())
            {
                if (!r.Read())
                    throw new Exception("Nie znaleziono kontrahenta " + id);
                return new Kontrahent { Osoba = r.GetBoolean(0), GrupaId = r.IsDBNull(1) ? 0 : r.GetInt32(1) };
            }
        }
    }

    public class Kontrahent
    {
        public bool Osoba { get; internal set; }
        public int GrupaId { get; internal set; }

        public void Zamknij()
        {
        }
    }
}
