/*
 * A readable form of an access entry. It names the group, role, application, controller and action
 * as text, and adds the menu flags, parent and label.
 */
namespace Nova.Models
{
    public class vwSeguridadAcceso
    {
        public string Grupo { get; set; }
        public string Rol { get; set; }
        public string Aplicacion { get; set; }
        public string Controlador { get; set; }
        public string Accion { get; set; }
        public bool EsMenu { get; set; }
        public bool EsVigente { get; set; }
        /// <summary>
        /// The parent reference is a nullable int, so an entry may have none.
        /// </summary>
        public int? IdPadre { get; set; }
        public string TextoMenu { get; set; }
    }
}
