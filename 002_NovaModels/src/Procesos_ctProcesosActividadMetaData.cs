namespace Nova.Models
{
    // Sin reglas de validación
    public class Procesos_ctProcesosActividadMetaData
    {
    }
}
