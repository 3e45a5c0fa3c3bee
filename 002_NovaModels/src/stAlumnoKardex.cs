/*
 * Stores one grade entry of a student's record, keyed by CURP and matricula. It holds the plan
 * subject, cycle, cycle value, evaluation period and optional scale nomenclature. It also carries
 * Reprobada, Renunciada, Convalidacion and Anulada flags, with references to each related entity.
 */
namespace Nova.Models
{
    using System;
    
    public class stAlumnoKardex
    {
        public string Curp { get; set; }
        public int IdPlanEstudioAsignatura { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdValorCiclo { get; set; }
        /// <summary>
        /// The grade is a plain decimal, and Reprobada is stored separately. Nothing in this class
        /// derives one value from the other.
        /// </summary>
        public decimal Calificacion { get; set; }
        public short IdEvaluacionPeriodoGeneral { get; set; }
        public Nullable<short> IdEscalaNomenclatura { get; set; }
        public bool Reprobada { get; set; }
        public bool Renunciada { get; set; }
        public bool Convalidacion { get; set; }
        public string Matricula { get; set; }
        public bool Anulada { get; set; }
        public Nullable<short> IdGrupoCampus { get; set; }
        public Nullable<bool> EsPortabilidad { get; set; }
        public Nullable<short> IdPortabilidadAsignatura { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        public virtual ctEvaluacionPeriodoGeneral ctEvaluacionPeriodoGeneral { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
        public virtual stPlanEstudioAsignatura stPlanEstudioAsignatura { get; set; }
    }
}
