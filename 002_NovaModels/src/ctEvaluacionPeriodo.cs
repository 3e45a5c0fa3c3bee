/*
 * Holds the settings of one evaluation period: its order, predecessor and successor keys, and
 * promotion and rounding options. It also references its general period and two modalidad records.
 * It owns detail entries and per-student period rows, and both sets start empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEvaluacionPeriodo
    {
        public ctEvaluacionPeriodo()
        {
            this.ctEvaluacionPeriodoDetalle = new HashSet<ctEvaluacionPeriodoDetalle>();
            this.stEvaluacionAlumnoPeriodo = new HashSet<stEvaluacionAlumnoPeriodo>();
        }

        public short IdEvaluacionPeriodo { get; set; }
        public short? IdModalidadEstudioReglamento { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// The predecessor and successor are plain nullable keys with no navigation property here.
        /// A chain of periods is therefore followed by looking up each key in turn.
        /// </summary>
        public short? IdEvaluacionPeriodoPredecesor { get; set; }
        public short? IdEvaluacionPeriodoSucesor { get; set; }
        public short Orden { get; set; }
        public short IdEvaluacionPeriodoGeneral { get; set; }
        public short IdModalidadEstudio { get; set; }
        public bool? PeriodoObligatorio { get; set; }
        public short? MaximaAsignaturasReprobadas { get; set; }
        public short? IdEvaluacionEscala { get; set; }
        public short? AplicaDecimales { get; set; }
        public bool? EsPromediable { get; set; }
        public short? NumerosATruncar { get; set; }
        public short? IdStatusAlumnoBaja { get; set; }
        public short? IdEvaluacionPeriodoNoPromedio { get; set; }
        public short? IdEvaluacionPeriodoSiNPTotal { get; set; }

        public virtual ctEvaluacionPeriodoGeneral ctEvaluacionPeriodoGeneral { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        /// <summary>
        /// A second reference of the same type as ctModalidadEstudio. Nothing here says which key
        /// backs which reference.
        /// </summary>
        public virtual ctModalidadEstudio ctModalidadEstudio1 { get; set; }
        public virtual ICollection<ctEvaluacionPeriodoDetalle> ctEvaluacionPeriodoDetalle { get; set; }
        public virtual ICollection<stEvaluacionAlumnoPeriodo> stEvaluacionAlumnoPeriodo { get; set; }
    }
}
