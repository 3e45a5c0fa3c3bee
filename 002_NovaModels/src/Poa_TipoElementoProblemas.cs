/*
 * A problems element type with display order and name, holding the Poa_ProyectoArbol rows of that
 * type in a set that starts empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_TipoElementoProblemas
    {
        public Poa_TipoElementoProblemas()
        {
            this.Poa_ProyectoArbol = new HashSet<Poa_ProyectoArbol>();
        }

        public short IdTipoElementoProblemas { get; set; }
        public short Orden { get; set; }
        public string TipoElementoProblemas { get; set; }
        public virtual ICollection<Poa_ProyectoArbol> Poa_ProyectoArbol { get; set; }
    }
}
