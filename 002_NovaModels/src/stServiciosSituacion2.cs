/*
 * Same three short ids as stServiciosSituacion, without navigation properties.
 */
namespace Nova.Models
{
    public class stServiciosSituacion2
    {
        public short IdModalidadEstudio { get; set; }
        public short IdPagoServicio { get; set; }
        public short IdStatusAlumnoGrupal { get; set; }
    }
}
