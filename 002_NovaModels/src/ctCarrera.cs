/*
 * Record holding a short identifier and a text name, both settable.
 */
namespace Nova.Models
{
    public partial class ctCarrera
    {
        public short IdCarrera { get; set; }
        public string Nombre { get; set; }
    }
}
