/*
 * Catalog row with a short id and a Nombre. Its ctAlumnos collection starts as an empty HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctViviendaConstruccion
    {
        public ctViviendaConstruccion()
        {
            this.ctAlumnos = new HashSet<ctAlumnos>();
        }
    
        public short IdViviendaConstruccion { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctAlumnos> ctAlumnos { get; set; }
    }
}
