/*
 * Balance of one worker incidence within one payroll and category. Saldo is paired with Total as
 * decimal amounts, and the nullable DiasSaldo is paired with DiasTotales as day counts. The three
 * id fields link it to the category, the incidence and the Nomina_stNomina record.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_IncidenciasSaldos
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
