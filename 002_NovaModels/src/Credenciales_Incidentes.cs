/*
 * Entity for one logged credential incident: when it happened, its incident type, the study
 * modality it concerns, and an optional correction date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;


namespace Nova.Models
{
    public class Credenciales_Incidentes
    {
        public int IdCredencialesIncidentes { get; set; }
        public System.DateTime FechaIncidente { get; set; }
        public short IdCredencialesIncidencia { get; set; }
        public short IdModalidadEstudio { get; set; }
        /// <summary>
        /// Nullable, so an incident can be stored with no correction date.
        /// </summary>
        public Nullable<System.DateTime> FechaCorrecion { get; set; }
    
        public virtual Catalogos_ctModalidadEstudio Catalogos_ctModalidadEstudio { get; set; }
        public virtual Credenciales_Incidencia Credenciales_Incidencia { get; set; }
    }
}
