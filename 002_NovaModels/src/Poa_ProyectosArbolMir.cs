/*
 * Pairs a narrative summary and a project number with a Poa_ProyectoArbol, and metadata makes
 * ResumenNarrativo required.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(ProyectoArbolMirMetaData))]
    public partial class ProyectoArbolMir
    {
        public string ResumenNarrativo { get; set; }
        public string ProyectoNumero { get; set; }

        public Poa_ProyectoArbol ProyectoArbol { get; set; }

        /// <summary>
        /// Creates an empty tree node, so ProyectoArbol is never null on a new instance and its
        /// fields can be bound at once.
        /// </summary>
        public ProyectoArbolMir()
        {
            Poa_ProyectoArbol xProyectoArbol = new Poa_ProyectoArbol();
            ProyectoArbol = xProyectoArbol;
        }
    }

    public class ProyectoArbolMirMetaData
    {
        [Required]
        public object ResumenNarrativo { get; set; }
    }
}
