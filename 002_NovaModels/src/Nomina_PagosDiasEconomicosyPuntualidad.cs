/*
 * Records a day count paid to one worker for a quincena and year under a payment registration
 * type, with a nullable payroll id. The quincena and payment-type links each appear twice as
 * separate navigation properties, the second one suffixed 1, and both point to the same catalog
 * type.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_PagosDiasEconomicosyPuntualidad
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
