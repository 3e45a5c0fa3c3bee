/*
 * Stores one short year value under its own short id.
 */
namespace Nova.Models
{
    public class Poa_SistemaAñoVigente
    {
        public short IdSistemaAñoVigente { get; set; }
        public short Año { get; set; }
    }
}
