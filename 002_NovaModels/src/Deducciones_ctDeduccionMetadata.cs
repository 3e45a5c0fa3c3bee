/*
 * Requires a deduction name, a validity flag and a group identifier. It also restricts the name to
 * letters, the listed accented letters and spaces.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Deducciones_ctDeduccionMetaData
    {
        /// <summary>
        /// The pattern alone accepts an empty name, but Required rejects it. Any name containing
        /// digits or punctuation fails with the letters-only message.
        /// </summary>
        [Required]
        [RegularExpression(@"^[A-Za-zÑñáéíóúÁÉÍÓÚ  ]*$", ErrorMessage = " Únicamente letras por favor !!")]
        public string Deduccion { get; set; }

        [Required]
        public bool EsVigente { get; set; }

        [Required]
        public Int16 IdGrupoPercepcionDeduccion { get; set; }



    }


}
