/*
 * Same shape as stProfordems with its own field names: an int key, nullable Ids and an optional
 * short Generacion.
 */
namespace Nova.Models {
    using System;
    
    public partial class stProfordir
    {
        public int IdProfordir { get; set; }
        public Nullable<int> IdPersonal { get; set; }
        public Nullable<short> Generacion { get; set; }
        public Nullable<int> IdSituacionProfordir { get; set; }
        public Nullable<int> IdIESFormadoraProfordir { get; set; }
    }
}
