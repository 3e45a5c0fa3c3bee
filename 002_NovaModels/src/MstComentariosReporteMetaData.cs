/*
 * Attaches validation and display rules to the report comment entity through a separate metadata
 * class. The MetadataType attribute on the partial class links the two by property name, so each
 * metadata property must match an entity property. The Object-typed properties exist only to carry
 * attributes.
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    #region Metadatos MstComentarioReporte
    [MetadataType(typeof(MstComentariosReporteMetaData))]
    public partial class Mst_ComentariosReporte
    {
        
    }
    public class MstComentariosReporteMetaData
    {
        public Object IdComentarioReporte { get; set; }
        [Display(Name = "Comentario")]
        [Required(ErrorMessage = "El campo Comentario es requerido. ")]
        public Object ComentarioReporte { get; set; }
        public Object FechaComentarioReporte { get; set; }
        public Object IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// Range 1 to 32767 fits the short IdEstatusReporte, so a status of 0 is rejected.
        /// </summary>
        [Display(Name = "Estatus")]
        [Required(ErrorMessage = "El campo Estatus es requerido.")]
        [Range(1, 32767, ErrorMessage = "El valor {0} no es válido para Estatus En Existencia")]
        public Object IdEstatusReporte { get; set; }
        [Display(Name = "Público")]
        public Object Publico { get; set; }
        public Object IdReporte { get; set; }
    }
    #endregion
}
