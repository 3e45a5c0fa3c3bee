namespace Nova.Models
{
    // Sin reglas de validación
    public class Capacitacion_ctInstructoresMetaData
    {
    }
}
