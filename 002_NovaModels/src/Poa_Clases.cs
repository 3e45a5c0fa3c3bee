/*
 * A flat record of a class entry for one year: a name, state and federal amounts and a partida
 * code.
 */
namespace Nova.Models
{
    public class Poa_Clases
    {
        public int IdClases { get; set; }
        public string Nombre { get; set; }
        public decimal Estatal { get; set; }
        public decimal Federal { get; set; }
        public string Partida { get; set; }
        public short Año { get; set; }
    }
}
