namespace Nova.Models
{
    /// <summary>
    /// Renglón agrupado del reporte del impuesto sobre nóminas.
    /// </summary>
    public class ImpuestosSobreNominasPivot
    {
        public string ConvenioLaboral { get; set; }
        public string EncuadreProgramatico { get; set; }
        public string Proyecto { get; set; }
        public decimal NumeroTrabajadores { get; set; }
        public decimal BaseGravable { get; set; }
        public decimal ImpuestoSobreNomina { get; set; }
        public decimal Impuesto { get; set; }
    }
}
