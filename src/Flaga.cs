/*
 * Pairs a numeric identifier with a name in one flag object.
 */
namespace fa_konwerter_dok
{
    public class Flaga
    {
        public int ID { get; set;}
        public string Nazwa { get; set;}

        public Flaga(int id, string nazwa)
        {
            ID = id;
            Nazwa = nazwa;
        }
    }
}
