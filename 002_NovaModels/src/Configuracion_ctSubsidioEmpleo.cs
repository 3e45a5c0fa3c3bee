/*
 * Stores a Subsidio amount for the IngresosDesde to IngresosHasta span, with a FechaInicio and
 * FechaTermino date pair. MetadataType applies the property attributes from
 * Configuracion_ctSubsidioEmpleoMetaData.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [MetadataType(typeof(Configuracion_ctSubsidioEmpleoMetaData))]
    public class Configuracion_ctSubsidioEmpleo
    {
        public short IdSubsidioEmpleo { get; set; }
        public decimal IngresosDesde { get; set; }
        public decimal IngresosHasta { get; set; }
        public decimal Subsidio { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
    }
}
