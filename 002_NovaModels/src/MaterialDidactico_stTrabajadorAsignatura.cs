/*
 * Join row in which each record pairs one trabajador with one asignatura, with navigations to both
 * sides.
 */
namespace Nova.Models
{
    public class MaterialDidactico_stTrabajadorAsignatura
    {
        public int IdTrabajadorAsignatura { get; set; }
        public int IdTrabajador { get; set; }
        public int IdAsignatura { get; set; }
    
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual MaterialDidactico_Asignaturas MaterialDidactico_Asignaturas { get; set; }
    }
}
