/*
 * Entity for one deduction line in a worker's payroll (IdNominaTrabajador), taken from a template
 * deduction. It holds the amount, a flag for whether it prints on the receipt, an adjustment flag
 * and an optional budget-adjustment link. It owns collections of sub-deduction lines and incidence
 * rows that refer to it.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Deducciones_stNominaTrabajadorDeduccion
    {
        public Deducciones_stNominaTrabajadorDeduccion()
        {
            // Both child collections start empty, so sub-deductions and incidences can be added
            // before the row is saved.
            this.Deducciones_stNominaTrabajadorSubDeducciones = new HashSet<Deducciones_stNominaTrabajadorSubDeducciones>();
            this.Incidencias_stNominaTrabajadorIncidenciaDeduccion = new HashSet<Incidencias_stNominaTrabajadorIncidenciaDeduccion>();
        }
    
        public long IdNominaTrabajadorDeduccion { get; set; }
        public short IdPlantillaNominaDeduccion { get; set; }
        public decimal Importe { get; set; }
        public bool EsImprimibleRecibo { get; set; }
        public long IdNominaTrabajador { get; set; }
        public bool EsAjuste { get; set; }
        public string Concepto { get; set; }
        /// <summary>
        /// Null when the line has no Nomina_AjustePresupuestal; the navigation on the last property
        /// then has nothing to load.
        /// </summary>
        public Nullable<int> IdNominaAjustePresupuestal { get; set; }
    
        public virtual Deducciones_stPlantillaNominaDeducciones Deducciones_stPlantillaNominaDeducciones { get; set; }
        public virtual Nomina_stNominaTrabajador Nomina_stNominaTrabajador { get; set; }
        public virtual ICollection<Deducciones_stNominaTrabajadorSubDeducciones> Deducciones_stNominaTrabajadorSubDeducciones { get; set; }
        public virtual ICollection<Incidencias_stNominaTrabajadorIncidenciaDeduccion> Incidencias_stNominaTrabajadorIncidenciaDeduccion { get; set; }
        public virtual Nomina_AjustePresupuestal Nomina_AjustePresupuestal { get; set; }
    }
}
