/*
 * Stand-in for the vendor's service library: the add-on's own data sent with a licence request
 * or a usage log. Only the members the program calls.
 */
namespace ApiNexoDodatki
{
    public class DaneProgramu
    {
        public string Symbol { get; set; }
        public string Wersja { get; set; }
        public string Nazwa { get; set; }
    }
}
