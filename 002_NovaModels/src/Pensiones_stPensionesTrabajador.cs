/*
 * Holds pension settings for an IdTrabajador: bool flags, a required FechaInicio, and nullable
 * CuotaFija and Porcentaje, so readers must check which of the two is set.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Pensiones_stPensionesTrabajador
    {
        public int IdPensionTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public bool AplicaSoloSueldo { get; set; }
        public bool CalcularPercepcionesal100 { get; set; }
        public Nullable<decimal> CuotaFija { get; set; }
        public bool EsAplicado { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<decimal> Porcentaje { get; set; }
    }
}
