/*
 * Pairs an integer ID with a name string; the constructor sets both, and both setters stay public.
 */
namespace fa_konwerter_dok
{
    public class KategoriaDokumentu
    {
        public int ID { get; set;}
        public string Nazwa { get; set;}

        public KategoriaDokumentu(int id, string nazwa)
        {
            ID = id;
            Nazwa = nazwa;
        }
    }
}
