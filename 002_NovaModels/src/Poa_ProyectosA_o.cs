/*
 * Holds one year of a project, tied to its Poa_Proyectos and Poa_PeriodoSexenal rows, with flags
 * that say whether its objective and problem trees are closed. It also carries collections of area
 * budget, area and signature rows. It has no metadata class, so no validation rules are attached.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_ProyectosAño
    {
        public Poa_ProyectosAño()
        {
            // Empty collections avoid null checks when children are added.
            this.Poa_ProyectosAñoAreaPresupuesto = new HashSet<Poa_ProyectosAñoAreaPresupuesto>();
            this.Poa_ProyectosAñoAreas = new HashSet<Poa_ProyectosAñoAreas>();
            this.Poa_ProyectosAñoAreasFirmas = new HashSet<Poa_ProyectosAñoAreasFirmas>();
        }

        public short IdProyectosAño { get; set; }
        /// <summary>
        /// The budget query compares AñoProyectos with Poa_SistemaAñoVigente to pick the current
        /// year's rows.
        /// </summary>
        public short AñoProyectos { get; set; }
        public bool EsCerradoArbolObjetivos { get; set; }
        public bool EsCerradoArbolProblemas { get; set; }
        public short IdProyectos { get; set; }
        public short IdPeriodoSexenal { get; set; }
        public virtual Poa_PeriodoSexenal Poa_PeriodoSexenal { get; set; }
        public virtual Poa_Proyectos Poa_Proyectos { get; set; }
        public virtual ICollection<Poa_ProyectosAñoAreaPresupuesto> Poa_ProyectosAñoAreaPresupuesto { get; set; }
        public virtual ICollection<Poa_ProyectosAñoAreas> Poa_ProyectosAñoAreas { get; set; }
        public virtual ICollection<Poa_ProyectosAñoAreasFirmas> Poa_ProyectosAñoAreasFirmas { get; set; }
    }
}
