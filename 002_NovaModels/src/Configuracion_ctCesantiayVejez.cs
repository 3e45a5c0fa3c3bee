/*
 * Stores one Porcentaje for the SdiUmaDesde to SdiUmaHasta range, with FechaInicio and
 * FechaTermino dates.
 */
using System;

namespace Nova.Models
{

    public class Configuracion_ctCesantiayVejez
    {
        public short IdCesantiayVejez { get; set; }
        public decimal SdiUmaDesde { get; set; }
        public decimal SdiUmaHasta { get; set; }
        public decimal Porcentaje { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
    }
}
