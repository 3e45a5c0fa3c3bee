/*
 * Validation for equipment models, attached through MetadataType: the model name is Required with
 * a minimum of 3 characters, and the brand key must be between 1 and 32767. A brand of 0 fails
 * with "El valor Marca Equipo no es válido para Marca en Existencia".
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    #region Metadatos ModeloEquipoComputo
    [MetadataType(typeof(Nova.Models.MstModeloEquipoComputoMetaData))]
    public partial class Mst_ModeloEquipoComputo
    {
        
    }
    public class MstModeloEquipoComputoMetaData
    {
        [Display(Name = "Modelo Equipo")]
        [Required(ErrorMessage = "Campo Modelo es requerido")]
        [MinLength(3, ErrorMessage = "Ingrese más de {1} caracteres")]
        public Object ModeloEquipoComputo { get; set; }
        [Display(Name = "Marca Equipo")]
        [Required(ErrorMessage = "Campo Marca es requerido")]
        [Range(1,32767,ErrorMessage = "El valor {0} no es válido para Marca en Existencia")]  
        public Object IdMarcaEquipoComputo { get; set; }
    }
    #endregion
}
