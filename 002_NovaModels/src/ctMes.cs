/*
 * Holds a short Mes value and a Nombre, keyed by idMes.
 */
namespace Nova.Models
{
    public class ctMes
    {
        public short idMes { get; set; }
        public short Mes { get; set; }
        public string Nombre { get; set; }
    }
}
