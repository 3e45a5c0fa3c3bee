/*
 * Catalog row with a nullable Unico flag and a plain Vigente flag, which defaults to false when
 * unset.
 */
namespace Nova.Models
{
    using System;
    
    public partial class ctTipoBeca
    {
        public short IdTipoBeca { get; set; }
        public string Nombre { get; set; }
        public Nullable<bool> Unico { get; set; }
        public bool Vigente { get; set; }
    }
}
