/*
 * Payroll template for one labor relation. It flags whether credits and pensions are calculated,
 * whether calculation is by request, and whether the template is current. It links to its
 * relation, its group and its deduction templates.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Nomina_ctPlantillaNomina
    {
        /// <summary>
        /// Starts the deduction collection as an empty set, so items can be added before anything
        /// assigns the collection.
        /// </summary>
        public Nomina_ctPlantillaNomina()
        {
            this.Deducciones_stPlantillaNominaDeducciones = new HashSet<Deducciones_stPlantillaNominaDeducciones>();
        }
    
        public short IdPlantillaNomina { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public bool AplicaCalculoCreditos { get; set; }
        public bool AplicaCalculoPension { get; set; }
        public bool CalculoPorSolicitud { get; set; }
        public bool EsVigente { get; set; }
        public string Plantilla { get; set; }
    
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual ICollection<Deducciones_stPlantillaNominaDeducciones> Deducciones_stPlantillaNominaDeducciones { get; set; }
        public virtual Nomina_ctPlantillaGrupo Nomina_ctPlantillaGrupo { get; set; }
    }
}
