/*
 * Groups ctEvaluacionPeriodo records under one ordered, named general period for a modalidad,
 * optionally within a classification. It also owns stAlumnoKardex rows.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEvaluacionPeriodoGeneral
    {
        public ctEvaluacionPeriodoGeneral()
        {
            // Both sets start empty, so periods and kardex rows can be added without a null check.
            this.ctEvaluacionPeriodo = new HashSet<ctEvaluacionPeriodo>();
            this.stAlumnoKardex = new HashSet<stAlumnoKardex>();
        }

        public short IdEvaluacionPeriodoGeneral { get; set; }
        public string Nombre { get; set; }
        public short Orden { get; set; }
        public short IdModalidadEstudio { get; set; }
        /// <summary>
        /// Nullable key for the ctEvaluacionPeriodoClasificacion reference, so a general period may
        /// have no classification.
        /// </summary>
        public short? IdEvaluacionPeriodoClasificacion { get; set; }
        public bool? EsPromediable { get; set; }
        public bool? SiRepruebaEsIrregular { get; set; }

        public virtual ICollection<ctEvaluacionPeriodo> ctEvaluacionPeriodo { get; set; }
        public virtual ctEvaluacionPeriodoClasificacion ctEvaluacionPeriodoClasificacion { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ICollection<stAlumnoKardex> stAlumnoKardex { get; set; }
    }
}
