namespace Nova.Models
{
    // Sin reglas de validación
    public class IncidenciaPermiso_stIncidenciaTrabajadorMetaData
    {
    }
}
