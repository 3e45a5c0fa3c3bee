/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctPortabilidadConfiguracion
    {
        public short IdPortabilidadConfiguracion { get; set; }
    }
}
