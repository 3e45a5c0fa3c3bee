namespace Nova.Models
{
    // Sin reglas de validación
    public class Poa_OrigenDestinoMetaData
    {
    }
}
