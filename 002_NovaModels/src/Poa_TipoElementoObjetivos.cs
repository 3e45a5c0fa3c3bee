/*
 * An objectives element type with display order, name and an optional OrdenMir. It holds the
 * Poa_ProyectoArbol rows of that type in a set that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_TipoElementoObjetivos
    {
        public Poa_TipoElementoObjetivos()
        {
            this.Poa_ProyectoArbol = new HashSet<Poa_ProyectoArbol>();
        }

        public short IdTipoElementoObjetivos { get; set; }
        public short Orden { get; set; }
        public string TipoElementoObjetivos { get; set; }
        public Nullable<short> OrdenMir { get; set; }
        public virtual ICollection<Poa_ProyectoArbol> Poa_ProyectoArbol { get; set; }
    }
}
