/*
 * Links one organizational structure to one project-year by their short ids, with navigation to
 * both records.
 */
namespace Nova.Models
{
    public class Poa_ProyectosAñoAreas
    {
        public short IdProyectosAñoAreas { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public short IdProyectosAño { get; set; }
        public virtual Poa_ProyectosAño Poa_ProyectosAño { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
