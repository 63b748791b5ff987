/// <summary>
/// Keeps the program version and checks a license: CzyWaznaLicencja fetches the license for a tax
/// ID and the add-on symbol, then compares its key with PodanyKlucz, which callers set beforehand.
/// </summary>
public static class UstawieniaGlobalne
{
    //Wersja programu
    public static string Wersja = "1.5.8";
    
    //Ogólne informacje o programie
    public static string[] InfoOWersji;

    //Dane programu
    private static ApiNexoDodatki.DaneProgramu DaneDodatku = new ApiNexoDodatki.DaneProgramu();
    /// <summary>
    /// Refills the one shared instance on each call, so every caller gets the same object.
    /// </summary>
    public static ApiNexoDodatki.DaneProgramu Pobierz_DaneDodatku()
    {
        DaneDodatku.Symbol = "impKonwZK_GT";
        DaneDodatku.Wersja = UstawieniaGlobalne.Wersja;
        DaneDodatku.Nazwa = "Subiekt GT - Konwerter dokumentów ZK";

        return DaneDodatku;
    }
    
    //Licencjonowanie
    public static string PodanyKlucz = "";
    /// <summary>
    /// Returns false for "demo", on any exception, or unless the key matches, has not expired and
    /// is not blocked.
    /// </summary>
    public static bool CzyWaznaLicencja(string nip)
    {
        bool ret = false;

        try
        {
            if(nip != "demo")
            {
                 var dp = UstawieniaGlobalne.Pobierz_DaneDodatku();
		         if (dp != null)
		         {
		             var l = ApiZenrilor.PobierzLicencje(nip, dp.Symbol);
		             if (l.Klucz != null && l.Klucz != "" && l.Klucz == UstawieniaGlobalne.PodanyKlucz && l.WaznaDo >= l.DataDzis)
		             {
		                 if (!l.Zablokowana)
		                 {
		                     ret = true;
		                 }
		                 else
		                 {
		                     ret = false;
		                 }
		             }
		         }
            }
        }
        catch
        {
        }

        return ret;
    }
}
