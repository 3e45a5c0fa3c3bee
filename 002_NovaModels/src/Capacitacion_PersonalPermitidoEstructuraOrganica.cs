/*
 * Links one convocatoria to one organic structure entry, keeping both the raw keys and virtual
 * navigation properties to the convocatoria and the Catalogos_ctEstructuraOrganica catalog.
 */
namespace Nova.Models
{
    public partial class Capacitacion_PersonalPermitidoEstructuraOrganica
    {
        public int IdPersonalPermitidoEstructuraOrganica { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public short IdEstructuraOrganica { get; set; }
    
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
