/*
 * Plain data holder for one row linking a worker (IdTrabajador) to a suspension reason over the
 * span FechaInicio to FechaTermino, tied to a category movement and its FechaMovimiento. The three
 * virtual properties reach the related reason, worker and category-assignment records that match
 * those ids.
 */
using System;

namespace Nova.Models
{
    public class Incidencia_stSuspensionPagoTrabajador
    {
        public int IdSuspensionPagoTrabajador { get; set; }
        public int IdMotivoSuspension { get; set; }
        public int IdTrabajador { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaMovimiento { get; set; }
        public System.DateTime FechaMovimiento { get; set; }
    
        public virtual Incidencia_ctMotivoSuspension Incidencia_ctMotivoSuspension { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
