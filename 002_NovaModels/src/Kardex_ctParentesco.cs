/*
 * A lookup entity that pairs a short IdParentesco with its Parentesco text and holds the
 * Kardex_stDatosFamiliares rows using it.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Kardex_ctParentesco
    {
        public Kardex_ctParentesco()
        {
            // The set starts empty, so family rows can be added without a null check.
            this.Kardex_stDatosFamiliares = new HashSet<Kardex_stDatosFamiliares>();
        }
    
        public short IdParentesco { get; set; }
        public string Parentesco { get; set; }
    
        public virtual ICollection<Kardex_stDatosFamiliares> Kardex_stDatosFamiliares { get; set; }
    }
}
