/*
 * Loads the schedule rows for one teacher, found by a kardex id, for a current and a previous
 * school cycle, and exposes them through public lists. The constructor first reads the teacher's
 * most recent schedule to find the study modality of its regulation. It then makes the plantel and
 * EMSAD cycle pairs equal, so both filters point at one side. If neither the current nor the
 * previous schedule list has rows, it switches every cycle to the latest other cycle of that
 * modality and queries again. It then fills the detail, complementary-subject and
 * complementary-detail lists for the chosen cycles and closes the connection.
 */
namespace Nova.Models
{
    using Dapper;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class HorariosDocentes
    {
        static bdAriesEntities db = new bdAriesEntities();
        static bdNovaEntities dbNova = new bdNovaEntities();
        static bdPersonalEntities dbpersonal = new bdPersonalEntities();

        public List<ctPersonal> ctPersonal;
        public List<stHorario> HorarioDocentes;
        public List<Acreditacion_stMomentoEvaluacionCalificacion> stMomentoEvaluacionCalificacion;
        public List<vwCampus> campus;

        public List<vwPlanesEstudioAsignaturas> asignaturas;

        public List<Kardex_ctDatosPersonales> Kardex_ctDatosPersonales;
        public List<stPlanEstudioAsignatura> stPlanEstudioAsignatura;
        public List<ctStatusAlumno> ctStatusAlumno;
        public List<stHorario> HorarioVigente;
        public List<stHorario> HorarioAnterior;
        public List<stHorarioDetalle> stHorarioDetalleVigente;
        public List<stHorarioDetalle> stHorarioDetalleAnterior;
        public short IdCicloEscolarVigentePlantel;
        public short IdCicloEscolarVigenteEmsad;
        public short IdCicloEscolarAnteriorPlantel;
        public short IdCicloEscolarAnteriorEmsad;
        public List<stHorarioComplemento> HorarioComplemento;
        public List<stHorarioComplemento> HorarioComplementoAnterior;
        public List<stHorarioAsignaturaComplementoDetalle> HorarioAsignaturaComplementoDetalle;
        public List<stHorarioAsignaturaComplementoDetalle> HorarioAsignaturaComplementoDetalleAnterior;

        public stHorario UltimoHorarioDocente = new stHorario();
        /// <summary>
        /// Each cycle argument comes as a plantel and EMSAD pair. The assignments below change only
        /// these parameters, which shadow the public fields of the same names, so those fields are
        /// not set here.
        /// </summary>
        public HorariosDocentes(Int32 idkardex,short IdCicloEscolarVigentePlantel, short IdCicloEscolarAnteriorPlantel, short IdCicloEscolarVigenteEmsad, short IdCicloEscolarAnteriorEmsad)
        {
            Libraries.DapperQuery cx = new Libraries.DapperQuery("bdAriesEntities");
            string query;
            // Stays 0 when the teacher has no schedule or the latest schedule has no regulation,
            // and that 0 is then the modality used by the fallback cycle lookup.
            short IdModalidadEstudio = 0; 
            // Docentes
            query = @"SELECT top 1 IdHorario,IdCicloEscolar,IdPlanEstudioAsignatura,IdGrupoCampus,a.IdEmpleado,IdCurso,Autorizado,IdReglamento FROM stHorario a
inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado
where  b.IdNova=@idkardex order by IdHorario desc";
            // Ordering by IdHorario descending with top 1 takes the highest id as the latest
            // schedule; with no rows, UltimoHorarioDocente keeps the instance created by its field
            // initializer.
            var HorarioDocente = cx.connection.Query<stHorario>(query, new { idkardex });
            if(HorarioDocente.Count()>0)
                this.UltimoHorarioDocente = HorarioDocente.First();
            if (UltimoHorarioDocente.IdReglamento!=null) {
                query = @"SELECT IdModalidadEstudio FROM Acreditacion_ctReglamento
where  IdReglamento=@IdReglamento";
                IdModalidadEstudio = cx.connection.ExecuteScalar<short>(query, new { UltimoHorarioDocente.IdReglamento });
                // Example: plantel cycles 50 and 49 with EMSAD cycles 60 and 59 and modality 1
                // turn the EMSAD pair into 50 and 49, so every later "cycle = plantel or cycle =
                // EMSAD" filter reduces to cycle 50 or 49. Modality 2 copies the other way, and
                // any other value leaves both pairs unchanged.
                if (IdModalidadEstudio == 1)
                {
                    IdCicloEscolarVigenteEmsad = IdCicloEscolarVigentePlantel;
                    IdCicloEscolarAnteriorEmsad = IdCicloEscolarAnteriorPlantel;
                }
                else if (IdModalidadEstudio == 2) {
                    IdCicloEscolarVigentePlantel = IdCicloEscolarVigenteEmsad;
                    IdCicloEscolarAnteriorPlantel = IdCicloEscolarAnteriorEmsad;
                }
            }
            query = @"SELECT IdHorario,IdCicloEscolar,IdPlanEstudioAsignatura,IdGrupoCampus,a.IdEmpleado,IdCurso,Autorizado,IdReglamento 
        FROM stHorario a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado where b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarVigentePlantel or IdCicloEscolar=@IdCicloEscolarVigenteEmsad)  ";
            // The current cycle matches either member of the pair, so with unchanged pairs a
            // teacher working in both modalities gets rows from both cycles.
            this.HorarioVigente = cx.connection.Query<stHorario>(query, new { idkardex, IdCicloEscolarVigentePlantel, IdCicloEscolarVigenteEmsad }) as List<stHorario>;
            query = @"SELECT IdHorario,IdCicloEscolar,IdPlanEstudioAsignatura,IdGrupoCampus,a.IdEmpleado,IdCurso,Autorizado,IdReglamento 
        FROM stHorario a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado where b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarAnteriorPlantel or IdCicloEscolar=@IdCicloEscolarAnteriorEmsad)  ";
            HorarioAnterior = cx.connection.Query<stHorario>(query.ToString(), new { idkardex, IdCicloEscolarAnteriorPlantel, IdCicloEscolarAnteriorEmsad }) as List<stHorario>;
            // The fallback runs only when both lists are empty; one non-empty list keeps the
            // cycles chosen above.
            if (HorarioVigente.Count == 0 && HorarioAnterior.Count == 0)
            {
                // Picks the cycle of the same modality with the latest inicio that is neither the
                // current nor the previous plantel cycle; the EMSAD cycles are not excluded here.
                short IdCicloEscolarUltimo = cx.connection.ExecuteScalar<short>("SELECT top 1  IdCicloEscolar FROM stCicloEscolar where IdModalidadEstudio=@IdModalidadEstudio and IdCicloEscolar<>@IdCicloEscolarVigentePlantel and IdCicloEscolar <> @IdCicloEscolarAnteriorPlantel order by inicio desc", new { IdModalidadEstudio, IdCicloEscolarVigentePlantel, IdCicloEscolarAnteriorPlantel });
                // All four cycle ids become the same value, so the current and previous lists, and
                // every list loaded below, hold rows of that single cycle.
                IdCicloEscolarVigentePlantel = IdCicloEscolarUltimo;
                IdCicloEscolarAnteriorPlantel = IdCicloEscolarUltimo;
                IdCicloEscolarVigenteEmsad = IdCicloEscolarUltimo; 
                IdCicloEscolarAnteriorEmsad = IdCicloEscolarUltimo;
                query = @"SELECT IdHorario,IdCicloEscolar,IdPlanEstudioAsignatura,IdGrupoCampus,a.IdEmpleado,IdCurso,Autorizado,IdReglamento 
        FROM stHorario a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado where b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarVigentePlantel or IdCicloEscolar=@IdCicloEscolarVigenteEmsad)  ";
                this.HorarioVigente = cx.connection.Query<stHorario>(query, new { idkardex, IdCicloEscolarVigentePlantel, IdCicloEscolarVigenteEmsad }) as List<stHorario>;
                query = @"SELECT IdHorario,IdCicloEscolar,IdPlanEstudioAsignatura,IdGrupoCampus,a.IdEmpleado,IdCurso,Autorizado,IdReglamento 
        FROM stHorario a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado where b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarAnteriorPlantel or IdCicloEscolar=@IdCicloEscolarAnteriorEmsad)  ";
                HorarioAnterior = cx.connection.Query<stHorario>(query.ToString(), new { idkardex, IdCicloEscolarAnteriorPlantel, IdCicloEscolarAnteriorEmsad }) as List<stHorario>;
            }
            // Slot rows (times, day, place) are matched on their own IdCicloEscolar and the
            // teacher's employee ids, not through the schedule headers loaded above.
            query = @"select IdHorario,IdEstructuraCampus,HoraInicio,HoraFin,IdDia,a.IdEmpleado,HoraComplementaria,AsesoriaIndividual,IdCicloEscolar 
            from stHorarioDetalle a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado where b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarVigentePlantel or IdCicloEscolar=@IdCicloEscolarVigenteEmsad)  ";
            stHorarioDetalleVigente = cx.connection.Query<stHorarioDetalle>(query, new { idkardex, IdCicloEscolarVigentePlantel, IdCicloEscolarVigenteEmsad }) as List<stHorarioDetalle>;
            query = @"select IdHorario,IdEstructuraCampus,HoraInicio,HoraFin,IdDia,a.IdEmpleado,HoraComplementaria,AsesoriaIndividual,IdCicloEscolar 
            from stHorarioDetalle a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado where b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarAnteriorPlantel or IdCicloEscolar=@IdCicloEscolarAnteriorEmsad)  ";
            stHorarioDetalleAnterior = cx.connection.Query<stHorarioDetalle>(query, new { idkardex, IdCicloEscolarAnteriorPlantel, IdCicloEscolarAnteriorEmsad }) as List<stHorarioDetalle>;
            query = @"select a.IdHorarioAsignaturaComplemento,a.IdCicloEscolar,a.IdAsignaturaComplementaria,a.IdGrupoCampus,a.IdEmpleado,a.IdValorCiclo,a.Autorizado,a.IdCampus,a.Hoja 
from stHorarioAsignaturaComplemento a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado
where  b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarVigentePlantel or IdCicloEscolar=@IdCicloEscolarVigenteEmsad)  ";
            // Complementary-subject assignments use the same teacher and cycle filter as the main
            // schedules, with current and previous loaded separately.
            HorarioComplemento = cx.connection.Query<stHorarioComplemento>(query, new { idkardex, IdCicloEscolarVigentePlantel, IdCicloEscolarVigenteEmsad }) as List<stHorarioComplemento>;
            query = @"select a.IdHorarioAsignaturaComplemento,a.IdCicloEscolar,a.IdAsignaturaComplementaria,a.IdGrupoCampus,a.IdEmpleado,a.IdValorCiclo,a.Autorizado,a.IdCampus,a.Hoja 
from stHorarioAsignaturaComplemento a inner join  fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado
where  b.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarAnteriorPlantel or IdCicloEscolar=@IdCicloEscolarAnteriorEmsad)  ";
            HorarioComplementoAnterior = cx.connection.Query<stHorarioComplemento>(query, new { idkardex, IdCicloEscolarAnteriorPlantel, IdCicloEscolarAnteriorEmsad }) as List<stHorarioComplemento>;
            // The detail rows carry no teacher link of their own in this join, so the teacher is
            // matched through the complement header's IdEmpleado.
            query = @"select a.IdHorarioAsignaturaComplemento,a.IdEstructuraCampus,a.HoraInicio,a.HoraFin,a.IdDia,a.IdEmpleado,a.HoraComplementaria
from stHorarioAsignaturaComplementoDetalle a 
inner join stHorarioAsignaturaComplemento b on a.IdHorarioAsignaturaComplemento=b.IdHorarioAsignaturaComplemento
inner join  fnObtenDocenteTodos() c on b.IdEmpleado=c.IdEmpleado 
where  c.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarVigentePlantel or IdCicloEscolar=@IdCicloEscolarVigenteEmsad)  ";
            HorarioAsignaturaComplementoDetalle = cx.connection.Query<stHorarioAsignaturaComplementoDetalle>(query, new { idkardex, IdCicloEscolarVigentePlantel, IdCicloEscolarVigenteEmsad }) as List<stHorarioAsignaturaComplementoDetalle>;
            query = @"select a.IdHorarioAsignaturaComplemento,a.IdEstructuraCampus,a.HoraInicio,a.HoraFin,a.IdDia,a.IdEmpleado,a.HoraComplementaria 
from stHorarioAsignaturaComplementoDetalle a 
inner join stHorarioAsignaturaComplemento b on a.IdHorarioAsignaturaComplemento=b.IdHorarioAsignaturaComplemento
inner join  fnObtenDocenteTodos() c on b.IdEmpleado=c.IdEmpleado 
where  c.IdNova=@idkardex  and ( IdCicloEscolar=@IdCicloEscolarAnteriorPlantel or IdCicloEscolar=@IdCicloEscolarAnteriorEmsad)  ";
            HorarioAsignaturaComplementoDetalleAnterior = cx.connection.Query<stHorarioAsignaturaComplementoDetalle>(query, new { idkardex, IdCicloEscolarAnteriorPlantel, IdCicloEscolarAnteriorEmsad }) as List<stHorarioAsignaturaComplementoDetalle>;
            // Runs only after all queries have returned; every list field has been assigned by
            // this point.
            cx.Close();
        }
    }
}
