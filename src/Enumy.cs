namespace fa_konwerter_dok
{
    // Kolejność wartości to kolejność na listach wyboru; indeks zapisuje się w ustawieniach.
    public enum ETypDokumentu { Automatyczny, FS, PAi, PA, WZ, WzVat, RS }

    public enum ERodzajDaty { DataZK, DataReczna, DataDzisiejsza }

    public enum ESkutekMagazynowy { Wywolaj, Bez_zmian, Wycofaj }
}
