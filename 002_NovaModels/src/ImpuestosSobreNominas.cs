namespace Nova.Models
{
    /// <summary>
    /// Renglón del reporte del impuesto sobre nóminas (un trabajador por programa).
    /// </summary>
    public class ImpuestosSobreNominas
    {
        public string ConvenioLaboral { get; set; }
        public string EncuadreProgramatico { get; set; }
        public string Proyecto { get; set; }
        public decimal BaseGravable { get; set; }
        public decimal ImpuestoSobreNomina { get; set; }
    }
}
