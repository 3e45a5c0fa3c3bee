/*
 * Pairs one organizational structure with one project-year by short ids; shaped like the area link
 * but kept as a separate entity.
 */
namespace Nova.Models
{
    public class Poa_ProyectosAñoAreasFirmas
    {
        public short IdProyectosAñoAreasFirmas { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public short IdProyectosAño { get; set; }
        public virtual Poa_ProyectosAño Poa_ProyectosAño { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
