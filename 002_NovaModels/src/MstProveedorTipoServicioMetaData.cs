/*
 * Validation for the link between a provider and a service type, attached by MetadataType. Both
 * foreign keys need Range 1 to int.MaxValue, because Required alone accepts an unselected 0 on an
 * int. For example, IdProveedor = 0 fails with the Range message.
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    #region Metadatos Mst_ProveedorTipoServicio
    [MetadataType(typeof(Mst_ProveedorTipoServicioMetaData))]
    public partial class Mst_ProveedorTipoServicio
    {
        
    }


    public class Mst_ProveedorTipoServicioMetaData
    {

        public int IdProveedorTipoServicio { get; set; }

        [Display(Name = "Tipo Servicio")]
        [Required]
        [Range(1,int.MaxValue , ErrorMessage = "El valor para {0} no es valido" )]  
        public int IdTipoServicio { get; set; }

        [Display(Name = "Proveedor")]
        [Required]
        [Range(1, int.MaxValue, ErrorMessage = "El valor para {0} no es valido")]
        public int IdProveedor { get; set; }
    }
    #endregion

}
