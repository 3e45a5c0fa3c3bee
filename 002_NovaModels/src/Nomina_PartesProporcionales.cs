/*
 * Request to compute proportional payments for a worker in a given year and category. The
 * CalcularPrimaVacacional, CalcularVacaciones, CalcularPrimaAntiguedad and CalcularAguinaldo flags
 * pick which amounts to compute. DiasIndemnizacion and ImporteIndemnizacion carry an indemnity day
 * count and amount. FechaPago and IdNominaTrabajador are nullable, so a request can exist before
 * it has a payment date or a payroll-worker line.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_PartesProporcionales
    {
        public int IdPartesProporcionales { get; set; }
        public int IdTrabajador { get; set; }
        public System.DateTime FechaSolicitud { get; set; }
        public int Usuario { get; set; }
        public Nullable<long> IdNominaTrabajador { get; set; }
        public Nullable<System.DateTime> FechaPago { get; set; }
        public short Año { get; set; }
        public bool CalcularPrimaVacacional { get; set; }
        public bool CalcularVacaciones { get; set; }
        public bool CalcularPrimaAntiguedad { get; set; }
        public short DiasIndemnizacion { get; set; }
        public decimal ImporteIndemnizacion { get; set; }
        public int IdTipoPartesProporcionales { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public bool CalcularAguinaldo { get; set; }
    
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Nomina_ctTipoPartesProporcionales Nomina_ctTipoPartesProporcionales { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// A second navigation to the same category type; the model mapping decides which foreign
        /// key each of the two follows.
        /// </summary>
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
    }
}
