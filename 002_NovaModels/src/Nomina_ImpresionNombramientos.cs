/*
 * Records one printing of an appointment for a worker category: the category printed, an optional
 * covered period, the print date, a second category id in
 * IdConvenioLaboralTrabajadorCategoriaRegistro, and a payroll configuration id.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_ImpresionNombramientos
    {
        public int IdNominaImpresionNombramiento { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public Nullable<System.DateTime> FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public System.DateTime FechaImpresion { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        public int IdNominaConfiguracion { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
