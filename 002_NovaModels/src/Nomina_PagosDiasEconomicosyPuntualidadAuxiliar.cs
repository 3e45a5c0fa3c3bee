/*
 * Mirrors Nomina_PagosDiasEconomicosyPuntualidad member for member, including the paired quincena
 * and payment-type navigations, as a plain class with no constructor or attributes. TotalDias is
 * an int count for one worker, quincena and year, and IdNomina is null until it is set.
 */
using System;

namespace Nova.Models
{
    public class Nomina_PagosDiasEconomicosyPuntualidadAuxiliar
    {
        public int IdPagosDiasEconomicosyPuntualidad { get; set; }
        public int IdTrabajador { get; set; }
        public int TotalDias { get; set; }
        public short IdQuincenaMes { get; set; }
        public int Año { get; set; }
        public short IdTipoPagoRegistro { get; set; }
        public Nullable<int> IdNomina { get; set; }
    
        public virtual Catalogos_ctQuincenaMes Catalogos_ctQuincenaMes { get; set; }
        public virtual Catalogos_ctQuincenaMes Catalogos_ctQuincenaMes1 { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Catalogos_ctTipoPagoRegistro Catalogos_ctTipoPagoRegistro { get; set; }
        public virtual Catalogos_ctTipoPagoRegistro Catalogos_ctTipoPagoRegistro1 { get; set; }
    }
}
