/*
 * For each organic structure and registration date, records whether the absences step and the
 * incidences step of time clock processing completed.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorControl
    {
        public int IdControlAsistencia { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        public bool ProcesoDeFaltasCompletado { get; set; }
        public bool ProcesoIncidenciasCompletado { get; set; }
    }
}
