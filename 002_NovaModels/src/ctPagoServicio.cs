/*
 * Record with a short identifier, a cveServicio text and a name.
 */
namespace Nova.Models
{
    public partial class ctPagoServicio
    {
        public short IdPagoServicio { get; set; }
        public string cveServicio { get; set; }
        public string Nombre { get; set; }
    }
}
