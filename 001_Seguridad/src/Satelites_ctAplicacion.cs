/*
 * Describes an application by its short IdAplicacion, Nombre, Url and Descripcion, and owns its
 * Satelites_ctItems and Satelites_ctRole rows. Each of those rows stores the same short
 * IdAplicacion.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Satelites_ctAplicacion
    {
        /// <summary>
        /// Both child sets start empty.
        /// </summary>
        public Satelites_ctAplicacion()
        {
            this.Satelites_ctItems = new HashSet<Satelites_ctItems>();
            this.Satelites_ctRole = new HashSet<Satelites_ctRole>();
        }
    
        public short IdAplicacion { get; set; }
        public string Nombre { get; set; }
        public string Url { get; set; }
        public string Descripcion { get; set; }

        public virtual ICollection<Satelites_ctItems> Satelites_ctItems { get; set; }
        public virtual ICollection<Satelites_ctRole> Satelites_ctRole { get; set; }
    }
}
