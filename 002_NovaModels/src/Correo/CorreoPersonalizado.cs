/*
 * Holds only string fields for a mail template and runs no checks, so callers must format values
 * such as Fecha and Hora as text beforehand.
 */
namespace Nova.Models.Correo
{
    /// <summary>
    /// Datos que llenan la plantilla HTML de un correo.
    /// </summary>
    public class CorreoPersonalizado
    {
        public string Nombre { get; set; }
        public string DestinatarioEmail { get; set; }
        public string TituloCorreo { get; set; }
        public string LugarTrabajo { get; set; }
        public string Firma { get; set; }
        public string DirigidoA { get; set; }
        public string DireccionFirma { get; set; }
        public string Fecha { get; set; }
        public string Hora { get; set; }
        /// <summary>
        /// Stored exactly as given.
        /// </summary>
        public string LinkUrl { get; set; }
    }
}
