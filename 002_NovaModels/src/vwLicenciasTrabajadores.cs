/*
 * Incident rows per worker keyed by a long id: agreement, status text, incident name and a
 * required start date, while the end date and agreement category id are nullable.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwLicenciasTrabajadores
    {
        public long IdIncidenciaTrabajador { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdTrabajador { get; set; }
        public string ConvenioLaboral { get; set; }
        public string ESTATUS { get; set; }
        public System.DateTime FechaInicioIncidencia { get; set; }
        public Nullable<System.DateTime> FechaTerminoIncidencia { get; set; }
        public string Incidencia { get; set; }
    }
}
