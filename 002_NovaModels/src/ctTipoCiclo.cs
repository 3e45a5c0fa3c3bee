/*
 * Catalog row with a short id and a Nombre. Its ctModalidadEstudio collection starts as an empty
 * HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctTipoCiclo
    {
        public ctTipoCiclo()
        {
            this.ctModalidadEstudio = new HashSet<ctModalidadEstudio>();
        }
    
        public short IdTipoCiclo { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctModalidadEstudio> ctModalidadEstudio { get; set; }
    }
}
