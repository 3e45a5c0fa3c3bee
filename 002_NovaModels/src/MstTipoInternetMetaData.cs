/*
 * Validation for internet-type catalog rows via MetadataType: TipoInternet is Required, so a null,
 * empty or blank name fails with the label "Tipo de Internet".
 */
namespace Nova.Models
{
    using System.ComponentModel.DataAnnotations;

    #region Metadatos Mst_TipoInternet
    [MetadataType(typeof(Mst_TipoInternetMetaData))]
    public partial class Mst_TipoInternet
    {
        
    }


    public class Mst_TipoInternetMetaData
    {

        public int IdTipoInternet { get; set; }

        [Display(Name = "Tipo de Internet")]
        [Required]
        public string TipoInternet { get; set; }
    }
    #endregion

}
