namespace Nova.Models
{
    // Sin reglas de validación
    public class Catalogos_ctInstitucionFinancieraMetaData
    {
    }
}
