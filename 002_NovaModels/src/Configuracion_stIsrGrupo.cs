/*
 * Names an IsrGrupo with a FechaInicio and FechaTermino pair and links it to its
 * Configuracion_ctISR rows and Nomina_stNomina rows. The constructor starts both sets empty, and
 * MetadataType applies the attributes from Configuracion_stIsrGrupoMetaData.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Nova.Models
{
    [MetadataType(typeof(Configuracion_stIsrGrupoMetaData))]
    public class Configuracion_stIsrGrupo
    {
        public Configuracion_stIsrGrupo()
        {
            this.Configuracion_ctISR = new HashSet<Configuracion_ctISR>();
            this.Nomina_stNomina = new HashSet<Nomina_stNomina>();
        }

        public short IdIsrGrupo { get; set; }
        public string IsrGrupo { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }

        public virtual ICollection<Configuracion_ctISR> Configuracion_ctISR { get; set; }
        public virtual ICollection<Nomina_stNomina> Nomina_stNomina { get; set; }
    }
}
