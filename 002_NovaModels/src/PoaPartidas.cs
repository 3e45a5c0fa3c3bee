/*
 * Holds one Poa_Partidas row keyed by IdPartidas, with its Clase, Concepto, Capitulo, the three
 * Partida codes and a year. It also holds the Nomina_PartidasDeducciones,
 * Nomina_PartidasPercepciones and Poa_ComprasConsolidadas rows that hang from it. The MetadataType
 * attribute lets data-annotation validation read the Required rules in Poa_PartidasMetadata as if
 * they sat on the entity. PartidasClases is a flat copy without Clase, Concepto or the
 * collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Poa_PartidasMetadata))]
    public partial class Poa_Partidas
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so new rows can be added without a null
        /// check.
        /// </summary>
        public Poa_Partidas()
        {
            this.Nomina_PartidasDeducciones = new HashSet<Nomina_PartidasDeducciones>();
            this.Nomina_PartidasPercepciones = new HashSet<Nomina_PartidasPercepciones>();
            this.Poa_ComprasConsolidadas = new HashSet<Poa_ComprasConsolidadas>();
        }

        public int IdPartidas { get; set; }
        public int Clase { get; set; }
        public string Concepto { get; set; }
        public string Capitulo { get; set; }
        public string Partida { get; set; }
        public string PartidaEspecifica { get; set; }
        public string PartidaGenerica { get; set; }
        public short Año { get; set; }

        public virtual ICollection<Nomina_PartidasDeducciones> Nomina_PartidasDeducciones { get; set; }
        public virtual ICollection<Nomina_PartidasPercepciones> Nomina_PartidasPercepciones { get; set; }
        public virtual ICollection<Poa_ComprasConsolidadas> Poa_ComprasConsolidadas { get; set; }
    }

    public class Poa_PartidasMetadata
    {
        /// <summary>
        /// When the value is empty, the error message is only an asterisk.
        /// </summary>
        [Required(ErrorMessage = "*")]
        public string Capitulo { get; set; }

        [Required(ErrorMessage = "*")]
        public string Partida { get; set; }

        [Required(ErrorMessage = "*")]
        public string PartidaEspecifica { get; set; }

        [Required(ErrorMessage = "*")]
        public string PartidaGenerica { get; set; }

        [Required(ErrorMessage = "*")]
        public short Año { get; set; }
    }

    public class PartidasClases
    {
        public int IdPartidas { get; set; }
        public string Capitulo { get; set; }
        public string Partida { get; set; }
        public string PartidaEspecifica { get; set; }
        public string PartidaGenerica { get; set; }
        /// <summary>
        /// Año is int here but short on the entity, so copying it from the entity widens without a
        /// cast.
        /// </summary>
        public int Año { get; set; }
    }
}
