/*
 * Subject catalogue row that belongs to one MaterialDidactico_Modalidad. Titles reach it through
 * MaterialDidactico_AsignaturaTitulo, and trabajadores reach it through
 * MaterialDidactico_stTrabajadorAsignatura.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MaterialDidactico_Asignaturas
    {
        /// <summary>
        /// Both collections start empty, so a new asignatura can take links before it is saved.
        /// </summary>
        public MaterialDidactico_Asignaturas()
        {
            this.MaterialDidactico_AsignaturaTitulo = new HashSet<MaterialDidactico_AsignaturaTitulo>();
            this.MaterialDidactico_stTrabajadorAsignatura = new HashSet<MaterialDidactico_stTrabajadorAsignatura>();
        }
    
        public int IdAsignatura { get; set; }
        public string Asignatura { get; set; }
        public short IdModalidad { get; set; }
    
        public virtual MaterialDidactico_Modalidad MaterialDidactico_Modalidad { get; set; }
        public virtual ICollection<MaterialDidactico_AsignaturaTitulo> MaterialDidactico_AsignaturaTitulo { get; set; }
        public virtual ICollection<MaterialDidactico_stTrabajadorAsignatura> MaterialDidactico_stTrabajadorAsignatura { get; set; }
    }
}
