/*
 * Holds one detail step inside a ctEvaluacionPeriodo: its order, an optional predecessor key,
 * scale and decimal settings, and several optional flags. It references its parent period, a
 * modalidad and two stModalidadEstudioTipoComponente records. It owns six child sets, from
 * restrictions to payment services.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEvaluacionPeriodoDetalle
    {
        public ctEvaluacionPeriodoDetalle()
        {
            // All six sets start empty, so code can add children to a new instance without a null
            // check.
            this.ctEvaluacionPeriodoDetalleRestriccion = new HashSet<ctEvaluacionPeriodoDetalleRestriccion>();
            this.stEvaluacionAlumnoPeriodoDetalle = new HashSet<stEvaluacionAlumnoPeriodoDetalle>();
            this.stEvaluacionCampusAsignatura = new HashSet<stEvaluacionCampusAsignatura>();
            this.stEvaluacionPlanEstudioAsignatura = new HashSet<stEvaluacionPlanEstudioAsignatura>();
            this.stEvaluacionProgramas = new HashSet<stEvaluacionProgramas>();
            this.ctPagoServicio = new HashSet<ctPagoServicio>();
        }

        public short IdEvaluacionPeriodoDetalle { get; set; }
        public string Nombre { get; set; }
        public short IdEvaluacionPeriodo { get; set; }
        public short Orden { get; set; }
        /// <summary>
        /// The predecessor is only a nullable key, with no navigation property for it here.
        /// </summary>
        public short? IdEvaluacionPeriodoDetallePredecesor { get; set; }
        public short IdModalidadEstudioTipoComponente { get; set; }
        public short IdModalidadEstudio { get; set; }
        public short IdEventosCalendarios { get; set; }
        public bool? RepruebaPeriodoNoPresentar { get; set; }
        /// <summary>
        /// AplicaDecimales is a non-null short here, while ctEvaluacionPeriodo declares a property
        /// of the same name as nullable.
        /// </summary>
        public short AplicaDecimales { get; set; }
        public bool? SiReprobadaEsPromediable { get; set; }
        public short? IdEvaluacionEscala { get; set; }
        /// <summary>
        /// OrdenVisual is separate from Orden and is nullable, so a row can lack it.
        /// </summary>
        public short? OrdenVisual { get; set; }
        public bool? NoConsiderarPromedioGeneral { get; set; }
        public bool? NoAplicaEscalaNomenclatura { get; set; }

        public virtual ctEvaluacionPeriodo ctEvaluacionPeriodo { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual stModalidadEstudioTipoComponente stModalidadEstudioTipoComponente { get; set; }
        /// <summary>
        /// Two references of the same type. Nothing here says which key backs each one.
        /// </summary>
        public virtual stModalidadEstudioTipoComponente stModalidadEstudioTipoComponente1 { get; set; }
        public virtual ICollection<ctEvaluacionPeriodoDetalleRestriccion> ctEvaluacionPeriodoDetalleRestriccion { get; set; }
        public virtual ICollection<stEvaluacionAlumnoPeriodoDetalle> stEvaluacionAlumnoPeriodoDetalle { get; set; }
        public virtual ICollection<stEvaluacionCampusAsignatura> stEvaluacionCampusAsignatura { get; set; }
        public virtual ICollection<stEvaluacionPlanEstudioAsignatura> stEvaluacionPlanEstudioAsignatura { get; set; }
        public virtual ICollection<stEvaluacionProgramas> stEvaluacionProgramas { get; set; }
        public virtual ICollection<ctPagoServicio> ctPagoServicio { get; set; }
    }
}
