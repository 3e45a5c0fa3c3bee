/*
 * Catalog row with a short id and a Nombre. Its ctConvalidacion collection starts empty so new
 * instances can take related rows.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctSituacionConvalidacion
    {
        public ctSituacionConvalidacion()
        {
            this.ctConvalidacion = new HashSet<ctConvalidacion>();
        }
    
        public short IdSituacionConvalidacion { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctConvalidacion> ctConvalidacion { get; set; }
    }
}
