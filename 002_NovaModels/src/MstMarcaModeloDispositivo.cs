/*
 * Device model entity that joins a brand (IdMarca), a device and a classification, and owns the
 * catalog entries and property values recorded for that model. The constructor makes both child
 * collections empty, so a new model can receive children before anything is loaded and callers
 * need no null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class MstMarcaModeloDispositivo
    {
        public MstMarcaModeloDispositivo()
        {
            this.MstCatalogoDispositivos = new HashSet<MstCatalogoDispositivos>();
            this.MstPropiedadDispositivo = new HashSet<MstPropiedadDispositivo>();
        }
    
    
        public int IdMarcaModeloDispositivo { get; set; }
        public int IdMarca { get; set; }
        public string Modelo { get; set; }
        public int IdClasificacionDispositivo { get; set; }
        public int IdDispositivo { get; set; }
    
        public virtual ICollection<MstCatalogoDispositivos> MstCatalogoDispositivos { get; set; }
        public virtual MstctClasificacionDispositivo MstctClasificacionDispositivo { get; set; }
        public virtual MstctDispositivo MstctDispositivo { get; set; }
        public virtual MstctMarcas MstctMarcas { get; set; }
        public virtual ICollection<MstPropiedadDispositivo> MstPropiedadDispositivo { get; set; }
    }
}
