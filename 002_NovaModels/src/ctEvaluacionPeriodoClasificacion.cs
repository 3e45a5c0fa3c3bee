/*
 * Named classification of evaluation periods with two optional flags and a modalidad key. It owns
 * general periods, group student statuses and payment services.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEvaluacionPeriodoClasificacion
    {
        public ctEvaluacionPeriodoClasificacion()
        {
            // All three sets start empty, so children can be attached to a new instance without a
            // null check.
            this.ctEvaluacionPeriodoGeneral = new HashSet<ctEvaluacionPeriodoGeneral>();
            this.ctStatusAlumnoGrupal = new HashSet<ctStatusAlumnoGrupal>();
            this.ctPagoServicio = new HashSet<ctPagoServicio>();
        }

        public short IdEvaluacionPeriodoClasificacion { get; set; }
        public string Nombre { get; set; }
        public bool? SoloAlumnosReprobados { get; set; }
        public bool? RequierePago { get; set; }
        public short IdModalidadEstudio { get; set; }
        /// <summary>
        /// Unlike IdModalidadEstudio, this key is nullable, so a record may have no reglamento key.
        /// </summary>
        public short? IdModalidadEstudioReglamento { get; set; }

        public virtual ICollection<ctEvaluacionPeriodoGeneral> ctEvaluacionPeriodoGeneral { get; set; }
        public virtual ICollection<ctStatusAlumnoGrupal> ctStatusAlumnoGrupal { get; set; }
        public virtual ICollection<ctPagoServicio> ctPagoServicio { get; set; }
    }
}
