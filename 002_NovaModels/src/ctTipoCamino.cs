/*
 * Catalog row with a short id and a Nombre. Its ctAlumnos collection starts as an empty HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctTipoCamino
    {
        public ctTipoCamino()
        {
            this.ctAlumnos = new HashSet<ctAlumnos>();
        }
    
        public short IdTipoCamino { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctAlumnos> ctAlumnos { get; set; }
    }
}
