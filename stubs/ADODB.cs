/*
 * Stand-in for the ADO library (namespace ADODB), which is COM and can't be had here. It reads
 * the host's database, stood in for by PostgreSQL through Npgsql. Only the members the program calls.
 */
using System;
using System.Collections.Generic;
using Npgsql;

namespace ADODB
{
    public enum CursorLocationEnum { adUseClient = 3 }
    public enum CursorTypeEnum { adOpenForwardOnly = 0 }
    public enum LockTypeEnum { adLockReadOnly = 1 }

    /// <summary>
    /// Wraps the open PostgreSQL connection of the host stand-in's session; a new one holds none.
    /// </summary>
    public class Connection
    {
        internal NpgsqlConnection Npgsql;
    }

    public class Field
    {
        public object Value { get; internal set; }
    }

    public class Fields
    {
        internal Dictionary<string, Field> pola = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);

        public Field this[string nazwa]
        {
            get { return pola[nazwa]; }
        }
    }

    /// <summary>
    /// Reads every row at once (a client cursor), so the connection is free for the next command.
    /// </summary>
    public class Recordset
    {
        private readonly List<object[]> wiersze = new List<object[]>();
        private string[] nazwy = new string[0];
        private int pozycja;

        public CursorLocationEnum CursorLocation { get; set; }
        public Fields Fields { get; } = new Fields();
        public bool EOF { get { return pozycja >= wiersze.Count; } }

        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options = -1)
        {
            using (var cmd = new NpgsqlCommand((string)Source, ((Connection)ActiveConnection).Npgsql))
            using (var czytnik = cmd.ExecuteReader())
            {
                nazwy = new string[czytnik.FieldCount];
                for (int i = 0; i < nazwy.Length; i++)
                    nazwy[i] = czytnik.GetName(i);
                while (czytnik.Read())
                {
                    var wiersz = new object[nazwy.Length];
                    czytnik.GetValues(wiersz);
                    wiersze.Add(wiersz);
                }
            }
            pozycja = 0;
            Ustaw();
        }

        public void MoveNext()
        {
            pozycja++;
            Ustaw();
        }

        public void Close()
        {
            wiersze.Clear();
            Fields.pola.Clear();
        }

        private void Ustaw()
        {
            Fields.pola.Clear();
            if (EOF)
                return;
            for (int i = 0; i < nazwy.Length; i++)
                Fields.pola[nazwy[i]] = new Field { Value = wiersze[pozycja][i] };
        }
    }
}
