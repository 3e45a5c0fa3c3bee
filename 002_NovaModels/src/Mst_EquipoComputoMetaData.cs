/*
 * Validation and labels for computer equipment, linked to Mst_EquipoComputo through MetadataType.
 * The serial and inventory numbers are required and carry MinLength 3. In the MinLength message,
 * {1} is replaced by that length, so the message reads "Ingrese más de 3 caracteres".
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    
    #region Metadatos EquipoComputo
    [MetadataType(typeof(Nova.Models.MstEquipoComputoMetaData))]
    public partial class Mst_EquipoComputo
    {
        
    }
    public class MstEquipoComputoMetaData
    {
        [Display(Name = "Número Serie")]
        [Required(ErrorMessage = "Campo Número de Serie es requerido.")]
        [MinLength(3, ErrorMessage = "Ingrese más de {1} caracteres")]
        public Object NumeroSerie { get; set; }
        [Display(Name = "Número Inventario")]
        [Required(ErrorMessage = "Campo Número Inventario es requerido.")]
        [MinLength(3, ErrorMessage = "Ingrese más de {1} caracteres ")]
        public Object NumeroInventario { get; set; }
        /// <summary>
        /// IdTipoEquipoComputo has only a label and, unlike the other keys, no Required attribute.
        /// </summary>
        [Display(Name = "Tipo Equipo")]
        public Object IdTipoEquipoComputo { get; set; }
        /// <summary>
        /// The entity types behind these keys are value types, so Required passes for any bound
        /// number, including 0.
        /// </summary>
        [Display(Name = "Área")]
        [Required(ErrorMessage = "Campo Área es requerido.")]
        public Object IdEstructuraOrganica { get; set; }
        [Display(Name = "Marca")]
        [Required(ErrorMessage = "Campo Marca es requerido.")]
        public Object IdMarcaEquipoComputo { get; set; }
        [Display(Name = "Modelo")]
        [Required(ErrorMessage = "Campo Modelo es requerido.")]
        public Object IdModeloEquipoComputo { get; set; }
    }
    #endregion
}
