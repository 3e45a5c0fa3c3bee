namespace Nova.Models
{
    // Sin reglas de validación
    public class Convenios_stConvenioLaboralTrabajadorCategoriaMetaData
    {
    }
}
