/*
 * Holds only the long key of an applied worker incidence record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stNominaIncidenciasTrabajadorAplicadas
    {
        public long IdNominaIncidenciasTrabajadorAplicadas { get; set; }
    }
}
