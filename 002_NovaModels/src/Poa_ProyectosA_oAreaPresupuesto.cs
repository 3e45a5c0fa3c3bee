/*
 * Assigns a decimal budget amount to one organizational structure for one project-year, with links
 * to both records.
 */
namespace Nova.Models
{
    public class Poa_ProyectosAñoAreaPresupuesto
    {
        public int IdProyectosAñoAreaPresupuesto { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public short IdProyectosAño { get; set; }
        public decimal Presupuesto { get; set; }
        public virtual Poa_ProyectosAño Poa_ProyectosAño { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
