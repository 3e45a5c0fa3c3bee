/*
 * Holds one record tied to a ctPersonal through IdPersonal, with text fields Nombre, Descripcion
 * and Banda and an optional short Oportunidad.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPersonalCertificaciones
    {
        public int IdPersonalCertificaciones { get; set; }
        public int IdPersonal { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public Nullable<short> Oportunidad { get; set; }
        public string Banda { get; set; }
    
        public virtual ctPersonal ctPersonal { get; set; }
    }
}
