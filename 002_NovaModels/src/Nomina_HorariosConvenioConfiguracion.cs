/*
 * Per-day schedule settings for a labor-agreement relation: entry and exit times, two tolerance
 * values and a day number, linked to its Convenios_stRelacionConvenioLaboral row through
 * IdRelacionConvenioLaboral.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_HorariosConvenioConfiguracion
    {
        public int IdHorariosConvenioConfiguracion { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public System.TimeSpan Entrada { get; set; }
        public System.TimeSpan Salida { get; set; }
        public int ToleranciaEntrada { get; set; }
        public int ToleranciaRetardo { get; set; }
        public int Dia { get; set; }
    
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
    }
}
