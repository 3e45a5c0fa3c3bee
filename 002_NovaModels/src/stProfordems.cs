/*
 * Flat record with an int key, nullable Ids and Generacion. It has no navigation properties, so
 * IdPersonal links to nothing here.
 */
namespace Nova.Models {
    using System;
    
    public partial class stProfordems
    {
        public int IdProfordems { get; set; }
        public Nullable<int> IdPersonal { get; set; }
        public Nullable<short> Generacion { get; set; }
        public Nullable<int> IdSituacionProfordems { get; set; }
        public Nullable<int> IdIESFormadoraProfordems { get; set; }
    }
}
