/*
 * An item of one application that can point to a parent through the optional IdPadre and is placed
 * by Posicion. It carries display data such as Icono, Url, Etiquetas and Resumen, plus the
 * Habilitado and LigaDesHabilitada flags. Its permission rows refer back to it by IdItem.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class Satelites_ctItems
    {
        public Satelites_ctItems()
        {
            this.Satelites_stItemPermisos = new HashSet<Satelites_stItemPermisos>();
        }
    
        public short IdItem { get; set; }
        public short IdAplicacion { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// A null IdPadre marks an item with no parent.
        /// </summary>
        public Nullable<short> IdPadre { get; set; }
        public short Posicion { get; set; }
        public string Icono { get; set; }
        public bool Habilitado { get; set; }
        public string Url { get; set; }
        public bool LigaDesHabilitada { get; set; }
        public string Etiquetas { get; set; }
        public string Resumen { get; set; }

        public virtual Satelites_ctAplicacion Satelites_ctAplicacion { get; set; }
        public virtual ICollection<Satelites_stItemPermisos> Satelites_stItemPermisos { get; set; }
    }
}
