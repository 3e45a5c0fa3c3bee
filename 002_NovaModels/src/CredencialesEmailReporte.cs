namespace Nova.Models
{
    /// <summary>
    /// Cuerpo HTML de un correo de recordatorio de credenciales y cuántas reporta.
    /// </summary>
    public class CredencialesEmailReporte
    {
        public string Email { get; set; }
        public short TotalReporte { get; set; }
    }
}
