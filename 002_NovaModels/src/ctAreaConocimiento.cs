/*
 * Record holding a short identifier and a text name, both settable.
 */
namespace Nova.Models
{
    public partial class ctAreaConocimiento
    {
        public short IdAreaConocimiento { get; set; }
        public string Nombre { get; set; }
    }
}
