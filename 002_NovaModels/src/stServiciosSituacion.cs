/*
 * Ties a study modality, a service payment and a group student status together by their short ids,
 * with navigation to each catalog row.
 */
namespace Nova.Models
{
    public class stServiciosSituacion
    {
        public short IdModalidadEstudio { get; set; }
        public short IdPagoServicio { get; set; }
        public short IdStatusAlumnoGrupal { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctPagoServicio ctPagoServicio { get; set; }
        public virtual ctStatusAlumnoGrupal ctStatusAlumnoGrupal { get; set; }
    }
}
