/*
 * Join entity linking an asignatura to an inventory title. Solicitud detail lines reference this
 * link rather than the title itself, so each line names both the subject and the title.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MaterialDidactico_AsignaturaTitulo
    {
        public MaterialDidactico_AsignaturaTitulo()
        {
            // The detail collection starts empty, so lines can be attached to a new link before it
            // is saved.
            this.MaterialDidactico_SolicitudDetalle = new HashSet<MaterialDidactico_SolicitudDetalle>();
        }
    
        public int IdAsignaturaTitulo { get; set; }
        public int IdInventarioTitulo { get; set; }
        public int IdAsignatura { get; set; }
    
        public virtual MaterialDidactico_Asignaturas MaterialDidactico_Asignaturas { get; set; }
        public virtual MaterialDidactico_InventarioTitulo MaterialDidactico_InventarioTitulo { get; set; }
        public virtual ICollection<MaterialDidactico_SolicitudDetalle> MaterialDidactico_SolicitudDetalle { get; set; }
    }
}
