/*
 * Validation for service-type catalog rows, linked through MetadataType: both TipoServicio and
 * Descripcion are Required, so a blank value in either field fails.
 */
namespace Nova.Models
{
    using System.ComponentModel.DataAnnotations;

    #region Metadatos Mst_TipoServicio
    [MetadataType(typeof(Mst_TipoServicioMetaData))]
    public partial class Mst_TipoServicio
    {
        
    }


    public class Mst_TipoServicioMetaData
    {

        public int IdTipoServicio { get; set; }

        [Required]
        public string TipoServicio { get; set; }

        [Required]
        public string Descripcion { get; set; }
    }
    #endregion

}
