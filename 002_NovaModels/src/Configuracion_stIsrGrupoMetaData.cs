namespace Nova.Models
{
    // Sin reglas de validación
    public class Configuracion_stIsrGrupoMetaData
    {
    }
}
