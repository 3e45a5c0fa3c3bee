/*
 * Holds a Monto with a FechaInicio and a FechaTermino; both dates are non-nullable.
 */
using System;
 
namespace Nova.Models
{

    public class Catalogos_ctUnidadMixtaInfonavit
    {
        public short IdUnidadMixtaInfonavit { get; set; }
        public decimal Monto { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
    }
}
