/*
 * Holds one Poa_Mir row tied to one Convenios_stConvenioLaboralTrabajadorCategoria row, one
 * status, one project tree node and one year. It owns its indicators, its state programmatic
 * structure rows and its status history. Poa_MirMetaData adds a Required rule to ResumenNarrativo
 * through the MetadataType attribute.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    using System.Collections.Generic;

    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Poa_MirMetaData))]
    public partial class Poa_Mir
    {
        /// <summary>
        /// Collections start empty, so children can be added without a null check.
        /// </summary>
        public Poa_Mir()
        {
            this.Poa_EstructuraProgramaticaEstatal = new HashSet<Poa_EstructuraProgramaticaEstatal>();
            this.Poa_Indicadores = new HashSet<Poa_Indicadores>();
            this.Poa_MirHistorialEstatus = new HashSet<Poa_MirHistorialEstatus>();
        }

        public int IdMir { get; set; }
        /// <summary>
        /// The budget query in PrespuestoFederalEstatal joins on this key and on IdProyectoArbol to
        /// reach the worker's name and the project.
        /// </summary>
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdMirEstatus { get; set; }
        public int IdProyectoArbol { get; set; }
        public string ResumenNarrativo { get; set; }
        public short AñoMir { get; set; }

        public virtual ICollection<Poa_EstructuraProgramaticaEstatal> Poa_EstructuraProgramaticaEstatal { get; set; }
        public virtual ICollection<Poa_Indicadores> Poa_Indicadores { get; set; }
        public virtual Poa_MirEstatus Poa_MirEstatus { get; set; }
        public virtual Poa_ProyectoArbol Poa_ProyectoArbol { get; set; }
        public virtual ICollection<Poa_MirHistorialEstatus> Poa_MirHistorialEstatus { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }

    public class Poa_MirMetaData
    {
        /// <summary>
        /// Metadata properties are matched by name only, so declaring this one as object does not
        /// change the string property it validates.
        /// </summary>
        [Required]
        public object ResumenNarrativo { get; set; }
    }
}
