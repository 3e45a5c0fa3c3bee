/*
 * Validation for equipment brands via MetadataType: the brand name is required with at least 3
 * characters, and the type key must lie between 1 and 32767. An unselected type of 0 is therefore
 * rejected with the Range message, where {0} becomes the label "Tipo Equipo".
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    #region Metadatos MarcaEquipoComputo
    [MetadataType(typeof(Nova.Models.MstMarcaEquipoComputoMetaData))]
    public partial class Mst_MarcaEquipoComputo
    {
        
    }
    public class MstMarcaEquipoComputoMetaData
    {
        [Display(Name = "Marca Equipo")]
        [Required(ErrorMessage = "Campo Marca es requerido")]
        [MinLength(3, ErrorMessage = "Ingrese más de {1} caracteres")]
        public Object MarcaEquipoComputo { get; set; }
        [Display(Name = "Tipo Equipo")]
        [Required(ErrorMessage = "Campo Tipo es requerido")]
        [Range(1,32767,ErrorMessage = "El valor {0} no es válido para Tipo en Existencia")]  
        public Object IdTipoEquipoComputo { get; set; }
    }
    #endregion
}
