/*
 * Entity that links a payroll template (IdPlantillaNomina) to a catalog deduction (IdDeduccion)
 * and an accounting account (IdCuentaContable). Worker deduction lines, projection rows and
 * Nomina_PartidasDeducciones rows all reference it through IdPlantillaNominaDeduccion.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Deducciones_stPlantillaNominaDeducciones
    {
        public Deducciones_stPlantillaNominaDeducciones()
        {
            // All three dependent collections start empty, so a new template deduction can take
            // children without null checks.
            this.Deducciones_stNominaTrabajadorDeduccion = new HashSet<Deducciones_stNominaTrabajadorDeduccion>();
            this.Deducciones_Proyeccion = new HashSet<Deducciones_Proyeccion>();
            this.Nomina_PartidasDeducciones = new HashSet<Nomina_PartidasDeducciones>();
        }
    
        /// <summary>
        /// This short key is the value stored in IdPlantillaNominaDeduccion on the dependent
        /// entities.
        /// </summary>
        public short IdPlantillaNominaDeduccion { get; set; }
        public short IdPlantillaNomina { get; set; }
        public short IdDeduccion { get; set; }
        public short IdCuentaContable { get; set; }
    
        public virtual Catalogos_ctCuentaContable Catalogos_ctCuentaContable { get; set; }
        public virtual Deducciones_ctDeduccion Deducciones_ctDeduccion { get; set; }
        public virtual ICollection<Deducciones_stNominaTrabajadorDeduccion> Deducciones_stNominaTrabajadorDeduccion { get; set; }
        public virtual ICollection<Deducciones_Proyeccion> Deducciones_Proyeccion { get; set; }
        public virtual ICollection<Nomina_PartidasDeducciones> Nomina_PartidasDeducciones { get; set; }
        public virtual Nomina_ctPlantillaNomina Nomina_ctPlantillaNomina { get; set; }
    }
}
