namespace Nova.Models
{
    /// <summary>
    /// Renglón del reporte de cuotas del IMSS (una deducción por convenio, programa y proyecto).
    /// </summary>
    public class CuotasImss
    {
        public string ConvenioLaboral { get; set; }
        public string TipoSubDeduccion { get; set; }
        public decimal Importe { get; set; }
        public string EncuadreProgramatico { get; set; }
        public string Proyecto { get; set; }
        public string DeduccionClasificacion { get; set; }
    }
}
