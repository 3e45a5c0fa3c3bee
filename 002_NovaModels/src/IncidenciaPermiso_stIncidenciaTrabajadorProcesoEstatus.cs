/*
 * Status record for one worker's incidence process. It holds the category assignment, an optional
 * organic structure, the process status, and the date and fortnights it applies to.
 */
namespace Nova.Models
{
    using System;
    
    public partial class IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus
    {
        public long IdIncidenciaTrabajadorProcesoEstatus { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public Nullable<long> IdEstructuraOrganica { get; set; }
        public int IdProcesosEstatus { get; set; }
        public int Año { get; set; }
        /// <summary>
        /// Nullable, unlike Año, so any code that reads it must handle a missing value.
        /// </summary>
        public Nullable<int> AñoParaNomina { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Quincena { get; set; }
        public string QuincenaParaNomina { get; set; }
    }
}
