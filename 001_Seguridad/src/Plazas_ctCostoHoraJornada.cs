namespace Seguridad
{
    using System;
    
    /// <summary>
    /// Stores the cost figures for one Plazas_ctCategoria and one IdJornadaLaboral between
    /// FechaInicio and FechaTermino. These are the CostoPorHora variants, the material didáctico
    /// and eficiencia amounts with their excedente forms, a PorcentajeIncremento and two optional
    /// amounts.
    /// </summary>
    public class Plazas_ctCostoHoraJornada
    {
        public short IdCostoHoraJornada { get; set; }
        public short IdCategoria { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        /// <summary>
        /// Amounts use decimal, which keeps base-ten values such as 0.10 exact.
        /// </summary>
        public decimal CostoPorHora { get; set; }
        public decimal CostoPorHoraExcedente { get; set; }
        public decimal CostoPorHoraInterina { get; set; }
        public decimal CostoPorHoraRezago { get; set; }
        public decimal CostoMaterialDidactico { get; set; }
        public decimal CostoMaterialDidacticoExcedente { get; set; }
        public decimal CostoEficienciaJornada { get; set; }
        public decimal CostoEficienciaExcedente { get; set; }
        public short IdJornadaLaboral { get; set; }
        /// <summary>
        /// PorcentajeIncremento is a short, so it holds only whole numbers; 7.5 cannot be stored.
        /// </summary>
        public short PorcentajeIncremento { get; set; }
        /// <summary>
        /// FechaAplicacion, CostoAyudaTransporte and CostoApoyoCulturaDeporte are nullable, unlike
        /// the required dates and costs above.
        /// </summary>
        public Nullable<System.DateTime> FechaAplicacion { get; set; }
        public Nullable<decimal> CostoAyudaTransporte { get; set; }
        public Nullable<decimal> CostoApoyoCulturaDeporte { get; set; }

        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
