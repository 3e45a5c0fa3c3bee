/*
 * Catalog entry for a training incidence type, holding its name and a flag for incidences with no
 * right to a certificate. The constructor starts its collection of recorded participant incidences
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(Capacitacion__ctIncidenciasMetaData))]
    public class Capacitacion__ctIncidencias
    {
        public short IdIncidencia { get; set; }
        public string Incidencia { get; set; }
        public Boolean SinDerechoAConstancia { get; set; }


        public virtual ICollection<Capacitacion_stIncidenciasParticipantes> Capacitacion_stIncidenciasParticipantes { get; set; }
        public Capacitacion__ctIncidencias()
        {
            this.Capacitacion_stIncidenciasParticipantes = new HashSet<Capacitacion_stIncidenciasParticipantes>();
        }
    }
}
