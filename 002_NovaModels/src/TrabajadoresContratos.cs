namespace Nova.Models
{
    /// <summary>
    /// Renglón de una solicitud de evaluación con los datos del aspirante (Kardex_EvaluacionesController.ResultadoEval).
    /// </summary>
    public class TrabajadoresContratos
    {
        public int IdKardexCandidato { get; set; }
        public int IdAreaConocimiento { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
    }
}
