/*
 * Catalog row with a short id and a Nombre. Its ctRespuesta collection starts as an empty HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctTipoControl
    {
        public ctTipoControl()
        {
            this.ctRespuesta = new HashSet<ctRespuesta>();
        }
    
        public short IdTipoControl { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctRespuesta> ctRespuesta { get; set; }
    }
}
