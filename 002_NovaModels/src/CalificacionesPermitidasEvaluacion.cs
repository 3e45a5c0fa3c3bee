namespace Nova.Models
{
    /// <summary>
    /// Calificación permitida en una evaluación del reglamento; ReglamentoEvaluacion solo guarda la
    /// lista, ningún código lee sus campos.
    /// </summary>
    public class CalificacionesPermitidasEvaluacion
    {
    }
}
