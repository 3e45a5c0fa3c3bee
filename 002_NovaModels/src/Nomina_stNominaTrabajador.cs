namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stNominaTrabajador
    {
        public long IdNominaTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdNomina { get; set; }
        public short DiasFaltas { get; set; }
        public short DiasPagados { get; set; }
        public System.DateTime HoraFinProceso { get; set; }
        public System.DateTime HoraInicioProceso { get; set; }
        public int HorasEfectivasDeTrabajo { get; set; }
        public int HorasExcedentes { get; set; }
        public int HorasInterinas { get; set; }
        public int HorasSemanaMes { get; set; }
        public int HorasSemanaMesTrabajadas { get; set; }
        public int HorasTrabajadasExcedentes { get; set; }
        public int HorasTrabajadasInterinas { get; set; }
        public decimal SueldoBruto { get; set; }
        public decimal SueldoDiario { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Nomina_stNomina Nomina_stNomina { get; set; }
    }
}
