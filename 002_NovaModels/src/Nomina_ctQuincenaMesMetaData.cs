/*
 * Validation for the fortnight-of-month catalog, which requires a digits-only fortnight and a
 * month id. It also holds an empty class that takes its rules from a metadata type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Nova.Models
{
    public class Catalogos_ctQuincenaMesMetaData
    {

        /// <summary>
        /// The star also matches empty text, which only Required rejects. For example, "03" passes
        /// and "3a" fails.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]*$", ErrorMessage = "Únicamente números por favor !!")]
        public string QuincenaMes { get; set; }

        [Required]
        public short IdMes { get; set; }


    }

    [MetadataType(typeof(vwIdConvenioLaboralTrabajadorCategoriaValidationMetadata))]
    public class vwIdConvenioLaboralTrabajadorCategoriaValidation
    {

    }

}
