/*
 * Device catalog entity that holds its classification key, a navigation property to that
 * classification, and three child collections. The navigation members are declared virtual, so a
 * derived proxy can override them.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class MstctDispositivo
    {
        /// <summary>
        /// Starts each collection empty so callers can add children to a new device without a null
        /// check.
        /// </summary>
        public MstctDispositivo()
        {
            this.MstctClasificacionDispositivo = new HashSet<MstctClasificacionDispositivo>();
            this.MstctPropiedadTI = new HashSet<MstctPropiedadTI>();
            this.MstMarcaModeloDispositivo = new HashSet<MstMarcaModeloDispositivo>();
        }
    
    
        public int IdDispositivo { get; set; }
        public string Dispositivo { get; set; }
        public int IdClasificacionTI { get; set; }
    
        public virtual ICollection<MstctClasificacionDispositivo> MstctClasificacionDispositivo { get; set; }
        public virtual MstctClasificacionTI MstctClasificacionTI { get; set; }
        public virtual ICollection<MstctPropiedadTI> MstctPropiedadTI { get; set; }
        public virtual ICollection<MstMarcaModeloDispositivo> MstMarcaModeloDispositivo { get; set; }
    }
}
