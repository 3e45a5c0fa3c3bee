namespace Nova.Models.AsignarPlaza
{
    // Resultado de una operación: IsValid queda en false y Messsage dice por qué, salvo que la
    // operación termine bien
    public class Resultados
    {
        public bool IsValid { get; set; }
        public string Messsage { get; set; }
    }
}
