/*
 * Holds one project with its number, objective and name, and owns its tree nodes and per-year
 * rows. Poa_ProyectosMetaData makes Numero, Objetivo and Proyecto required, each with the same
 * Spanish message.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Poa_ProyectosMetaData))]
    public partial class Poa_Proyectos
    {
        /// <summary>
        /// Collections start empty, so children can be added at once.
        /// </summary>
        public Poa_Proyectos()
        {
            this.Poa_ProyectoArbol = new HashSet<Poa_ProyectoArbol>();
            this.Poa_ProyectosAño = new HashSet<Poa_ProyectosAño>();
        }

        /// <summary>
        /// IdProyectos is a short, the same type as the IdProyectos foreign keys in
        /// Poa_ProyectosAño and the aux row types.
        /// </summary>
        public short IdProyectos { get; set; }
        public int Numero { get; set; }
        public string Objetivo { get; set; }
        public string Proyecto { get; set; }

        public virtual ICollection<Poa_ProyectoArbol> Poa_ProyectoArbol { get; set; }
        public virtual ICollection<Poa_ProyectosAño> Poa_ProyectosAño { get; set; }
    }

    public class Poa_ProyectosMetaData
    {
        [Required(ErrorMessage = "Es un campo obligatorio")]
        public object Numero { get; set; }

        [Required(ErrorMessage = "Es un campo obligatorio")]
        public object Objetivo { get; set; }

        [Required(ErrorMessage = "Es un campo obligatorio")]
        public object Proyecto { get; set; }
    }
}
