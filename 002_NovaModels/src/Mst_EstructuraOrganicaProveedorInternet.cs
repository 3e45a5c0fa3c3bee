/*
 * Entity that records an internet service contract for an organizational unit. It holds the
 * provider-service pair, the internet type, the speed, the monthly cost and the start and end
 * dates. Each foreign key has a matching navigation property, and validation comes from
 * MstEstructuraOrganicaProveedorInternetMetaData.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_EstructuraOrganicaProveedorInternet
    {
        public int IdEstructuraOrganicaProveedorInternet { get; set; }
        public int IdProveedorTipoServicio { get; set; }
        public int IdTipoInternet { get; set; }
        public int Velocidad { get; set; }
        public decimal CostoMensual { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        public short IdEstructuraOrganica { get; set; }
    
        public virtual Mst_ProveedorTipoServicio Mst_ProveedorTipoServicio { get; set; }
        public virtual Mst_TipoInternet Mst_TipoInternet { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
