/*
 * One line of a material request, pointing at an asignatura-title link, with requested and
 * authorised quantities and two flags. Unlike the header, VistoBueno here is a plain bool, so a
 * new line holds false rather than null.
 */
namespace Nova.Models
{
    public class MaterialDidactico_SolicitudDetalle
    {
        public int IdSolicitudDetalle { get; set; }
        public int IdSolicitud { get; set; }
        public int IdAsignaturaTitulo { get; set; }
        public int CantidadSolicitada { get; set; }
        public int CantidadAutorizada { get; set; }
        public bool EsAutorizada { get; set; }
        public bool VistoBueno { get; set; }
    
        public virtual MaterialDidactico_AsignaturaTitulo MaterialDidactico_AsignaturaTitulo { get; set; }
        public virtual MaterialDidactico_Solicitud MaterialDidactico_Solicitud { get; set; }
    }
}
