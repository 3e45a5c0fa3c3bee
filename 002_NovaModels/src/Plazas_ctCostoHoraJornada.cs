/*
 * Holds a category's cost rates as decimals over a FechaInicio to FechaTermino range, with a
 * virtual navigation to its Plazas_ctCategoria through the short IdCategoria.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Plazas_ctCostoHoraJornada
    {
        public short IdCostoHoraJornada { get; set; }
        public short IdCategoria { get; set; }
        public decimal CostoAyudaDespensa { get; set; }
        /// <summary>
        /// CostoAyudaTransporte is the only nullable cost, so any sum over these rates must decide
        /// how to treat a missing value.
        /// </summary>
        public Nullable<decimal> CostoAyudaTransporte { get; set; }
        public decimal CostoCompensacionGarantizada { get; set; }
        public decimal CostoEficienciaExcedente { get; set; }
        public decimal CostoEficienciaJornada { get; set; }
        public decimal CostoMaterialDidactico { get; set; }
        public decimal CostoMaterialDidacticoExcedente { get; set; }
        public decimal CostoPorHora { get; set; }
        public decimal CostoPorHoraExcedente { get; set; }
        public decimal CostoPorHoraInterina { get; set; }
        public decimal CostoValesDespensa { get; set; }
        /// <summary>
        /// FechaAplicacion may be null, while FechaInicio and FechaTermino are non-nullable and
        /// always hold a value.
        /// </summary>
        public Nullable<System.DateTime> FechaAplicacion { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
    
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
