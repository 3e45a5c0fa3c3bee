/*
 * A list item that pairs a worker category key with a full name.
 */
using System.Web;

namespace Nova.Models
{
    public class UsuariosListModel
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string NombreCompleto { get; set; }

    }
}
