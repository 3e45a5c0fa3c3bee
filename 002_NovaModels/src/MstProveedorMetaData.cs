/*
 * Validation rules for provider records, linked to Mst_Proveedor through MetadataType. Every field
 * except the key is Required, so a null, empty or whitespace string fails validation. Display
 * supplies the Spanish labels shown in forms and error messages.
 */
namespace Nova.Models
{
    using System.ComponentModel.DataAnnotations;

    #region Metadatos Mst_Proveedor
    [MetadataType(typeof(Mst_ProveedorMetaData))]
    public partial class Mst_Proveedor
    {
        
    }


    public class Mst_ProveedorMetaData
    {

        public int IdProveedor { get; set; }

        [Display(Name = "Razón Social")]
        [Required]
        public string RazonSocial { get; set; }

        [Required]
        public string Nombre { get; set; }

        [Display(Name = "Apellido Paterno")]
        [Required]
        public string ApellidoPaterno { get; set; }

        [Display(Name = "Apellido Materno")]
        [Required]
        public string ApellidoMaterno { get; set; }

        [Display(Name = "Teléfono Oficina")]
        [Required]
        public string TelefonoOficina { get; set; }

        [Display(Name = "Teléfono Móvil")]
        [Required]
        public string TelefonoMovil { get; set; }

        /// <summary>
        /// CorreoElectronico is only required, and no attribute checks its format.
        /// </summary>
        [Display(Name = "Correo Electrónico")]
        [Required]
        public string CorreoElectronico { get; set; }
    }

    #endregion

}
