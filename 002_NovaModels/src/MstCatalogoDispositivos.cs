/*
 * Inventory record for a single device, holding its serial and inventory numbers, the brand-model
 * entry it belongs to, the IdKardex it is linked to and the date of its last movement.
 */
namespace Nova.Models
{
    using System;
    
    public class MstCatalogoDispositivos
    {
        public int IdCatalogoDispositivo { get; set; }
        public int IdMarcaModeloDispositivo { get; set; }
        public string NumeroSerie { get; set; }
        public string NumeroInventario { get; set; }
        public int IdKardex { get; set; }
        public System.DateTime FechaUltimoMovimiento { get; set; }
    
        public virtual MstMarcaModeloDispositivo MstMarcaModeloDispositivo { get; set; }
    }
}
