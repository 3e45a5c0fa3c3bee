/*
 * Holds only the long key of a worker incidence deduction record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Incidencias_stNominaTrabajadorIncidenciaDeduccion
    {
        public long IdNominaTrabajadorIncidenciaDeduccion { get; set; }
    }
}
