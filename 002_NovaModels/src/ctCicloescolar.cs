/*
 * Record holding a short IdCicloEscolar identifier and a text name.
 */
namespace Nova.Models
{
    public partial class ctCicloescolar
    {
        public short IdCicloEscolar { get; set; }
        public string Nombre { get; set; }
    }
}
