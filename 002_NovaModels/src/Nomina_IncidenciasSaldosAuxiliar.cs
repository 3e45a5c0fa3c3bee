/*
 * Matches Nomina_IncidenciasSaldos member for member, with the same Saldo and Total amounts,
 * nullable day counts and the category, incidence and payroll navigations. It is a plain class
 * with no constructor, attributes or methods, so it adds no behavior of its own.
 */
using System;

namespace Nova.Models
{
    public class Nomina_IncidenciasSaldosAuxiliar
    {
        public long IdIncidenciasSaldos { get; set; }
        public long IdIncidenciaTrabajador { get; set; }
        public int IdNomina { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public decimal Saldo { get; set; }
        public decimal Total { get; set; }
        public Nullable<int> DiasTotales { get; set; }
        public Nullable<int> DiasSaldo { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual IncidenciaPermiso_stIncidenciaTrabajador IncidenciaPermiso_stIncidenciaTrabajador { get; set; }
        public virtual Nomina_stNomina Nomina_stNomina { get; set; }
    }
}
