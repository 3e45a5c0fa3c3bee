/*
 * Catalog row keyed by a long rather than a short id. It carries an IdModalidadEstudio with no
 * navigation property here and a nullable Vigente flag, and its stHorarioComplemento collection
 * starts empty.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class ctTipoHoras
    {
        public ctTipoHoras()
        {
            this.stHorarioComplemento = new HashSet<stHorarioComplemento>();
        }
    
        public long IdTipoHoras { get; set; }
        public string Nombre { get; set; }
        public short IdModalidadEstudio { get; set; }
        public Nullable<bool> Vigente { get; set; }
    
        public virtual ICollection<stHorarioComplemento> stHorarioComplemento { get; set; }
    }
}
