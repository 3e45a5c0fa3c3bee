/*
 * Classification under one MstctDispositivo that groups the brand-model entries using it. The
 * collection starts empty, so entries can be attached to a new classification.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MstctClasificacionDispositivo
    {
        public MstctClasificacionDispositivo()
        {
            this.MstMarcaModeloDispositivo = new HashSet<MstMarcaModeloDispositivo>();
        }
    
        public int IdClasificacionDispositivo { get; set; }
        public int IdDispositivo { get; set; }
        public string Clasificacion { get; set; }
    
        public virtual MstctDispositivo MstctDispositivo { get; set; }
        public virtual ICollection<MstMarcaModeloDispositivo> MstMarcaModeloDispositivo { get; set; }
    }
}
