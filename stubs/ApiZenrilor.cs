/*
 * Stand-in for the vendor's licence and usage-log service, whose servers can't be had here.
 * The licence server always refuses: no key is ever returned. The log goes to standard error.
 */
using System;
using System.Linq;

public static class ApiZenrilor
{
    public class Licencja
    {
        public string Klucz { get; set; }
        public DateTime WaznaDo { get; set; }
        public DateTime DataDzis { get; set; }
        public bool Zablokowana { get; set; }
    }

    public static Licencja PobierzLicencje(string nip, string symbol)
    {
        return new Licencja { Klucz = null, WaznaDo = DateTime.MinValue, DataDzis = DateTime.Today, Zablokowana = true };
    }

    public static string GetPublicIP()
    {
        throw new InvalidOperationException("Brak usługi adresu publicznego");
    }

    public static void WyslijLog(string symbol, string nip, string wersja, string ip, string host, string podmiot)
    {
        Console.Error.WriteLine(string.Join(";", symbol, nip, wersja, ip, host, podmiot));
    }

    public static string FormatujNip(string nip)
    {
        return new string((nip ?? "").Where(char.IsDigit).ToArray());
    }
}
