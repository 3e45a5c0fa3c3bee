/*
 * Supplies validation for records that assign an internet provider service to an organizational
 * unit, linked to the entity by MetadataType. Required on int, decimal and DateTime properties
 * cannot fail, because value types are never null. The Range attributes are what reject a default
 * of 0.
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    #region Metadatos Mst_EstructuraOrganicaProveedorInternet
    [MetadataType(typeof(MstEstructuraOrganicaProveedorInternetMetaData))]
    public partial class Mst_EstructuraOrganicaProveedorInternet
    {
        
    }


    public class MstEstructuraOrganicaProveedorInternetMetaData
    {

        public int IdEstructuraOrganicaProveedorInternet { get; set; }

        [Required]
        [Display(Name = "Proveedor de Internet")]
        [Range(1, int.MaxValue, ErrorMessage = "El valor para {0} no es válido")]
        public int IdProveedorTipoServicio { get; set; }

        [Required]
        [Display(Name = "Tipo de Internet")]
        [Range(1, int.MaxValue, ErrorMessage = "El valor para {0} no es válido")]
        public int IdTipoInternet { get; set; }

        /// <summary>
        /// Velocidad has no Range, so 0 or a negative speed passes validation.
        /// </summary>
        [Required]
        public int Velocidad { get; set; }

        [Required]
        [Display(Name = "Costo Mensual")]
        public decimal CostoMensual { get; set; }

        /// <summary>
        /// DataType.Date only marks the value for date rendering, and no attribute relates the two
        /// dates to each other.
        /// </summary>
        [Required]
        [Display(Name = "Fecha Inicio")]
        [DataType(DataType.Date)]
        public System.DateTime FechaInicio { get; set; }

        [Required]
        [Display(Name = "Fecha Término")]
        [DataType(DataType.Date)]
        public System.DateTime FechaTermino { get; set; }

        /// <summary>
        /// The Range upper bound of int.MaxValue is wider than a short can hold, so the effective
        /// accepted range is 1 to 32767.
        /// </summary>
        [Required]
        [Display(Name = "Estructura Orgánica")]
        [Range(1, int.MaxValue, ErrorMessage = "El valor para {0} no es válido")]
        public short IdEstructuraOrganica { get; set; }
    }
    #endregion

}
