/*
 * Validation for custom perceptions assigned per payroll period, which requires a start date, a
 * validity flag and a decimal amount.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Percepciones_stPercepcionesPersonalizadasMetaData
    {
        [Required]
        public short IdPercepcion { get; set; }

        [Required]
        public short IdPeriodoNomina { get; set; }

        [Required]
        public DateTime FechaInicioPercepcion { get; set; }

        [Required]
        public bool EsVigente { get; set; }

        /// <summary>
        /// The pattern allows up to seven integer digits and at most two decimals: 1234567.89 and
        /// 5. pass, while 12345678 fails.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]{1,7}(\.[0-9]{0,2})?$", ErrorMessage = " Únicamente números decimales por favor !!")]
        public string Importe { get; set; }



    }
}
