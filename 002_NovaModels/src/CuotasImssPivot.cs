namespace Nova.Models
{
    /// <summary>
    /// Renglón agrupado del reporte de cuotas del IMSS: cuota patronal, obrera y su suma.
    /// </summary>
    public class CuotasImssPivot
    {
        public string ConvenioLaboral { get; set; }
        public string EncuadreProgramatico { get; set; }
        public string Proyecto { get; set; }
        public string DeduccionClasificacion { get; set; }
        public decimal Patronal { get; set; }
        public decimal Obrera { get; set; }
        public decimal SubTotal { get; set; }
    }
}
