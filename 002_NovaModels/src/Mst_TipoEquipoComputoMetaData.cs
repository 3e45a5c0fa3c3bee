/*
 * Validation for equipment types through MetadataType: the type name is Required and must have at
 * least 3 characters, so "PC" fails with "Ingrese más de 3 caracteres".
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    #region Metadatos TipoEquipoComputo
    [MetadataType(typeof(Nova.Models.MstTipoEquipoMetaData))]
    public partial class Mst_TipoEquipoComputo
    {
        
    }
    public class MstTipoEquipoMetaData
    {
        [Display(Name = "Tipo Equipo")]
        [Required(ErrorMessage = "Campo Tipo es requerido")]
        [MinLength(3, ErrorMessage = "Ingrese más de {1} caracteres")]
        public Object TipoEquipoComputo { get; set; }
    }
    #endregion
}
