/*
 * Contract settings for one school cycle. They hold an optional appointment window and the
 * excluded appointment dates, which are kept together in one string.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ContratosConfiguracion
    {
        public int IdContratosConfiguracion { get; set; }
        public string CicloEscolar { get; set; }
        public Nullable<System.DateTime> FechaInicioCita { get; set; }
        public Nullable<System.DateTime> FechaTerminoCita { get; set; }
        public string FechasExcluidasCitas { get; set; }
    }
}
