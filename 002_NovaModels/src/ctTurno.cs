/*
 * Catalog row with a short id and a Nombre. Its ctGrupoCampus collection starts as an empty
 * HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctTurno
    {
        public ctTurno()
        {
            this.ctGrupoCampus = new HashSet<ctGrupoCampus>();
        }
    
        public short IdTurno { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctGrupoCampus> ctGrupoCampus { get; set; }
    }
}
