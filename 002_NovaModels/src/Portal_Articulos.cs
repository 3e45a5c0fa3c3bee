/*
 * Portal article with a creation date, an optional end date, a publish flag and a virtual
 * navigation to its article type.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Portal_Articulos
    {
        public int IdArticulo { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public bool Publicar { get; set; }
    
        public virtual Portal_TipoArticulo Portal_TipoArticulo { get; set; }
    }
}
