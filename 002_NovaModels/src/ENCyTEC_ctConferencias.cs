/*
 * Plain data class for a conference record: name, guest, country, institution, schedule text,
 * date, year, classification, url, view counts and participant count. Most flags and counts are
 * nullable.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class ENCyTEC_ctConferencias
    {
        public long IdConferencias { get; set; }
        public string NombreConferencia { get; set; }
        public string Invitado { get; set; }
        /// <summary>
        /// Vigente and Activa are separate nullable flags, so each can be true, false or unset.
        /// </summary>
        public Nullable<bool> Vigente { get; set; }
        public Nullable<int> Participantes { get; set; }
        public Nullable<int> VistasFaceBook { get; set; }
        public Nullable<int> VistasYouTube { get; set; }
        public string Horario { get; set; }
        public string Pais { get; set; }
        public string Institución { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
        public string url { get; set; }   
        public string Anio { get; set; }
        public string Clasificacion { get; set; }
        public Nullable<bool> Activa { get; set; }    
    }
}
