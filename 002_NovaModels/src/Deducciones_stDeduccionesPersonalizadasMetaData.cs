/*
 * Validation metadata for Deducciones_stDeduccionesPersonalizadas: properties are matched by name,
 * and the attributes here become the entity's required-field and format rules.
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using System.Web.Mvc;


    //Metadata de Deducciones_stDeduccionesPersonalizadas
    public class Deducciones_stDeduccionesPersonalizadasMetaData
    {
        
        [Required]
        public short IdDeduccion { get; set; }

        [Required]
        public short IdPeriodoNomina { get; set; }

        [Required]
        public System.DateTime FechaInicioDeduccion { get; set; }

        [Required]
        public Boolean EsVigente { get; set; }

        /// <summary>
        /// The pattern accepts one to seven digits, optionally followed by a dot and up to two
        /// digits. For example, "1234567.89" and "12." pass, while "12345678", ".5" and "-5" fail.
        /// </summary>
        [Required]
        [RegularExpression("^[0-9]{1,7}(\\.[0-9]{0,2})?$", ErrorMessage = " Únicamente números decimales por favor !!")]
        public string Importe { get; set; }
    }
}
