namespace Nova.Models
{
    // Sin reglas de validación
    public class Deducciones_ctSubDeduccionMetaData
    {
    }
}
