using System.Collections.Generic;
using System.Linq;
using Dapper;
using Nova.Libraries;

namespace Nova.Models
{
    /// <summary>
    /// Consultas del portal de alumnos y tutores sobre bdAries: horarios, calificaciones, kárdex,
    /// boletas, promedios, fotografías y órdenes de pago; y el horario vigente del personal.
    /// </summary>
    public static class Alumnos
    {
        // Clases del horario (stHorarioDetalle) con su asignatura, grupo, aula y docente.
        private const string sqlHorario = @"select a.IdHorario, {0} as IdHorarioAlumno, e.Nombre as Asignatura, m.Nombre as Grupo, l.NombreLargo as Campus
, j.Nombre as CicloEscolar, p.Nombre+' '+p.ApPaterno+' '+p.ApMaterno as Docente, b.IdNova as IdKardexDocente
, d.IdDia, t.Nombre as Dia, d.HoraInicio, d.HoraFin, s.Nombre as Aula
from stHorarioDetalle d
inner join stHorario a on a.IdHorario=d.IdHorario
inner join stPlanEstudioAsignatura c on a.IdPlanEstudioAsignatura=c.IdPlanEstudioAsignatura
inner join ctAsignatura e on e.IdAsignatura=c.IdAsignatura
inner join ctCicloescolar j on j.IdCicloEscolar=a.IdCicloEscolar
inner join ctGrupoCampus k on k.IdGrupoCampus=a.IdGrupoCampus
inner join ctCampus l on l.idcampus=k.IdCampus
inner join ctGrupoNombre m on m.IdGrupoNombre=k.IdGrupoNombre
inner join ctDia t on t.IdDia=d.IdDia
inner join ctpersonal p on p.IdEmpleado=a.IdEmpleado
inner join fnObtenDocenteTodos() b on a.IdEmpleado=b.IdEmpleado
left join stEstructuraCampus s on s.IdEstructuraCampus=d.IdEstructuraCampus
{1}
where a.Autorizado=1 and {2}
order by d.IdDia, d.HoraInicio";

        // Calificaciones de una asignatura por periodo, con los datos de la boleta.
        private const string sqlBoleta = @"select z.Curp, z.Matricula, x.Nombre+' '+x.ApPaterno+' '+x.ApMaterno as Alumno, l.NombreLargo as Campus, m.Nombre as Grupo
, a.IdCicloEscolar, j.Nombre as CicloEscolar, z.IdValorCiclo as Semestre, c.ClaveAsignatura, e.Nombre as Asignatura, q.Nombre as Periodo, v.Calificacion, v.Reprobada
from stEvaluacionAlumnoPeriodo v
inner join ctEvaluacionPeriodo q on q.IdEvaluacionPeriodo=v.IdEvaluacionPeriodo
inner join stHorarioAlumno z on z.IdHorarioAlumno=v.IdHorarioAlumno
inner join stHorario a on a.IdHorario=z.IdHorario
inner join ctAlumnos x on x.Curp=z.Curp and x.Matricula=z.Matricula
inner join stPlanEstudioAsignatura c on c.IdPlanEstudioAsignatura=a.IdPlanEstudioAsignatura
inner join ctAsignatura e on e.IdAsignatura=c.IdAsignatura
inner join ctCicloescolar j on j.IdCicloEscolar=a.IdCicloEscolar
inner join ctGrupoCampus k on k.IdGrupoCampus=a.IdGrupoCampus
inner join ctCampus l on l.idcampus=k.IdCampus
inner join ctGrupoNombre m on m.IdGrupoNombre=k.IdGrupoNombre
where z.Curp=@curp and z.Matricula=@matricula and a.IdCicloEscolar=@cicloescolar
and q.Orden <= (select max(r.Orden) from ctEvaluacionPeriodo r where r.Nombre=@periodo and r.IdModalidadEstudio=q.IdModalidadEstudio)
order by c.Orden, q.Orden";

        // Mejores promedios del ciclo y semestre del último promedio del alumno; {0} acota a su
        // plantel o a su carrera.
        private const string sqlRanking = @"select top 10 rank() over (order by p.Promedio desc) as Posicion, p.Curp, a.Nombre+' '+a.ApPaterno+' '+a.ApMaterno as Alumno, p.Promedio
from stAlumnosPromedio p
inner join ctAlumnos a on a.Curp=p.Curp and a.Matricula=p.Matricula
inner join ctPlanEstudio d on d.IdPlanEstudio=a.IdPlanEstudio
inner join (select top 1 x.IdCicloEscolar, x.IdValorCiclo, y.IdCampus, f.IdCarrera from stAlumnosPromedio x
    inner join ctAlumnos y on y.Curp=x.Curp and y.Matricula=x.Matricula
    inner join ctPlanEstudio f on f.IdPlanEstudio=y.IdPlanEstudio
    where x.Curp=@curp and x.Matricula=@matricula order by x.IdCicloEscolar desc) u
on u.IdCicloEscolar=p.IdCicloEscolar and u.IdValorCiclo=p.IdValorCiclo and {0}
order by p.Promedio desc";

        private static List<T> consulta<T>(string bd, string sql, object parametros)
        {
            var dp = new DapperQuery(bd);
            try
            {
                return dp.connection.Query<T>(sql, parametros).ToList();
            }
            finally
            {
                dp.Close();
            }
        }

        private static List<HorarioVigente> horario(string idHorarioAlumno, string join, string filtro, object parametros)
        {
            return consulta<HorarioVigente>("bdAriesEntities", string.Format(sqlHorario, idHorarioAlumno, join, filtro), parametros);
        }

        /// <summary>
        /// Horario del alumno en el último ciclo en que tiene asignaturas.
        /// </summary>
        public static List<HorarioVigente> getHorarioVigente(string curp, string matricula)
        {
            return horario("z.IdHorarioAlumno", "inner join stHorarioAlumno z on z.IdHorario=a.IdHorario",
                @"z.Curp=@curp and z.Matricula=@matricula and a.IdCicloEscolar=(select max(h.IdCicloEscolar) from stHorario h
inner join stHorarioAlumno y on y.IdHorario=h.IdHorario where y.Curp=@curp and y.Matricula=@matricula)", new { curp, matricula });
        }

        /// <summary>
        /// Días y horas de la asignatura que cursa el alumno (Id = IdHorarioAlumno).
        /// </summary>
        public static List<HorarioVigente> getHorarioAsignatura(long Id)
        {
            return horario("z.IdHorarioAlumno", "inner join stHorarioAlumno z on z.IdHorario=a.IdHorario", "z.IdHorarioAlumno=@Id", new { Id });
        }

        /// <summary>
        /// Calificaciones de cada momento de evaluación de una asignatura del alumno (Id = IdHorarioAlumno).
        /// </summary>
        public static List<Acreditacion_stMomentoEvaluacionCalificacionBd> getCalificaciones(long Id)
        {
            return consulta<Acreditacion_stMomentoEvaluacionCalificacionBd>("bdAriesEntities", @"SELECT IdMomentoEvaluacionCalificacion, IdHorarioAlumno, a.IdMomentoEvaluacion
, Calificacion, EsReprobada, EsNp, EsDefinitiva, EsReprobadaSinPago, rptCalificacion, c.Nombre
FROM Acreditacion_stMomentoEvaluacionCalificacion a
inner join Acreditacion_stMomentoEvaluacion b on a.IdMomentoEvaluacion=b.IdMomentoEvaluacion
inner join Acreditacion_ctEvaluacion c on c.IdEvaluacion=b.IdEvaluacion
where a.IdHorarioAlumno=@Id order by a.IdMomentoEvaluacion", new { Id });
        }

        /// <summary>
        /// Kárdex: calificaciones finales de cada asignatura cursada, sin las anuladas.
        /// </summary>
        public static List<KardexAlumno> getKardex(string curp, string matricula)
        {
            return consulta<KardexAlumno>("bdAriesEntities", @"select k.Curp, k.Matricula, k.IdCicloEscolar, j.Nombre as CicloEscolar, k.IdValorCiclo as Semestre
, c.ClaveAsignatura, e.Nombre as Asignatura, g.Nombre as Periodo, k.Calificacion, k.Reprobada
from stAlumnoKardex k
inner join stPlanEstudioAsignatura c on c.IdPlanEstudioAsignatura=k.IdPlanEstudioAsignatura
inner join ctAsignatura e on e.IdAsignatura=c.IdAsignatura
inner join ctCicloescolar j on j.IdCicloEscolar=k.IdCicloEscolar
inner join ctEvaluacionPeriodoGeneral g on g.IdEvaluacionPeriodoGeneral=k.IdEvaluacionPeriodoGeneral
where k.Curp=@curp and k.Matricula=@matricula and k.Anulada=0
order by k.IdValorCiclo, c.Orden, g.Orden", new { curp, matricula });
        }

        /// <summary>
        /// Boleta de un ciclo: las calificaciones de cada asignatura en los periodos hasta el indicado.
        /// </summary>
        public static List<KardexAlumno> getBoleta(string curp, string matricula, short cicloescolar, string periodo)
        {
            return consulta<KardexAlumno>("bdAriesEntities", sqlBoleta, new { curp, matricula, cicloescolar, periodo });
        }

        /// <summary>
        /// Ciclos que cursó el alumno, cada uno con el último periodo que tiene calificado.
        /// </summary>
        public static List<GrupoAlumnosEvaluaciones> getAlumnosCiclos(string curp, string matricula)
        {
            return consulta<GrupoAlumnosEvaluaciones>("bdAriesEntities", @"select z.Curp, z.Matricula, a.IdCicloEscolar
, (select top 1 q.Nombre from stEvaluacionAlumnoPeriodo v
    inner join ctEvaluacionPeriodo q on q.IdEvaluacionPeriodo=v.IdEvaluacionPeriodo
    inner join stHorarioAlumno y on y.IdHorarioAlumno=v.IdHorarioAlumno
    inner join stHorario h on h.IdHorario=y.IdHorario
    where y.Curp=z.Curp and y.Matricula=z.Matricula and h.IdCicloEscolar=a.IdCicloEscolar order by q.Orden desc) as Periodo
from stHorarioAlumno z
inner join stHorario a on a.IdHorario=z.IdHorario
where z.Curp=@curp and z.Matricula=@matricula
group by z.Curp, z.Matricula, a.IdCicloEscolar
order by a.IdCicloEscolar", new { curp, matricula });
        }

        /// <summary>
        /// Alumnos de un grupo de un plantel en un ciclo, por apellidos.
        /// </summary>
        public static List<GrupoAlumnos> getAlumnosPorGrupo(short idgruponombre, short idcampus, short idcicloescolar)
        {
            return consulta<GrupoAlumnos>("bdAriesEntities", @"select distinct z.Curp, z.Matricula, a.IdCicloEscolar, x.ApPaterno, x.ApMaterno, x.Nombre
from stHorarioAlumno z
inner join stHorario a on a.IdHorario=z.IdHorario
inner join ctGrupoCampus k on k.IdGrupoCampus=a.IdGrupoCampus
inner join ctAlumnos x on x.Curp=z.Curp and x.Matricula=z.Matricula
where k.IdGrupoNombre=@idgruponombre and k.IdCampus=@idcampus and a.IdCicloEscolar=@idcicloescolar
order by x.ApPaterno, x.ApMaterno, x.Nombre", new { idgruponombre, idcampus, idcicloescolar });
        }

        public static List<RankingAlumnos> getRankingCampus(string curp, string matricula)
        {
            return consulta<RankingAlumnos>("bdAriesEntities", string.Format(sqlRanking, "u.IdCampus=a.IdCampus"), new { curp, matricula });
        }

        public static List<RankingAlumnos> getRankingCarrera(string curp, string matricula)
        {
            return consulta<RankingAlumnos>("bdAriesEntities", string.Format(sqlRanking, "u.IdCarrera=d.IdCarrera"), new { curp, matricula });
        }

        /// <summary>
        /// Promedio del alumno en cada ciclo cursado.
        /// </summary>
        public static List<AlumnosAprovechamiento> getAprovechamiento(string curp, string matricula)
        {
            return consulta<AlumnosAprovechamiento>("bdAriesEntities", @"select j.Nombre as CicloEscolar, p.IdValorCiclo as Semestre, p.Promedio
from stAlumnosPromedio p inner join ctCicloescolar j on j.IdCicloEscolar=p.IdCicloEscolar
where p.Curp=@curp and p.Matricula=@matricula order by p.IdCicloEscolar", new { curp, matricula });
        }

        /// <summary>
        /// Promedio de las calificaciones del kárdex por área de conocimiento.
        /// </summary>
        public static List<AlumnosAprovechamientoArea> getAprovechamientoArea(string curp, string matricula)
        {
            return consulta<AlumnosAprovechamientoArea>("bdAriesEntities", @"select f.Nombre as AreaConocimiento, avg(k.Calificacion) as Promedio
from stAlumnoKardex k
inner join stPlanEstudioAsignatura c on c.IdPlanEstudioAsignatura=k.IdPlanEstudioAsignatura
inner join ctAsignatura e on e.IdAsignatura=c.IdAsignatura
inner join ctAreaConocimiento f on f.IdAreaConocimiento=e.IdAreaConocimiento
where k.Curp=@curp and k.Matricula=@matricula and k.Anulada=0
group by f.Nombre order by f.Nombre", new { curp, matricula });
        }

        /// <summary>
        /// Fotografía del alumno (id = curp) entre las leídas de stAlumnosFotos; format queda con el
        /// tipo de la imagen. Null si no tiene.
        /// </summary>
        public static byte[] getFotografia(string id, ref string format, List<stAlumnosFotos> fotografias)
        {
            var foto = fotografias.FirstOrDefault(f => f.Curp == id && f.Foto != null);
            if (foto == null)
                return null;
            if (!string.IsNullOrEmpty(foto.TipoImagen))
                format = foto.TipoImagen;
            return foto.Foto;
        }

        /// <summary>
        /// Fotografía del kárdex del docente (id = IdKardex); no guarda su tipo, así que format no cambia.
        /// </summary>
        public static byte[] getFotografiaDocente(string id, ref string format, Kardex_ctDatosPersonalesFotografias fotografia)
        {
            return fotografia?.Fotografia;
        }

        /// <summary>
        /// Horario del docente en el ciclo que abarca la fecha (yyyyMMdd) y en el ciclo anterior a ella.
        /// </summary>
        public static HorariosVigentes getHorarioDocenteVigente(int idkardex, string fecha)
        {
            var parametros = new { idkardex, fecha };
            return new HorariosVigentes
            {
                Vigente = horario("0", "", @"b.IdNova=@idkardex and exists (select 1 from stCicloEscolar c
where c.IdCicloEscolar=a.IdCicloEscolar and cast(@fecha as date) between c.Inicio and c.Termino)", parametros),
                Anterior = horario("0", "", @"b.IdNova=@idkardex and a.IdCicloEscolar=(select top 1 h.IdCicloEscolar from stHorario h
inner join fnObtenDocenteTodos() f on f.IdEmpleado=h.IdEmpleado
inner join stCicloEscolar c on c.IdCicloEscolar=h.IdCicloEscolar
where f.IdNova=@idkardex and c.Termino < cast(@fecha as date) order by c.Termino desc)", parametros)
            };
        }

        /// <summary>
        /// Horario especial vigente hoy del trabajador (Nomina_HorariosEspeciales).
        /// </summary>
        public static List<HorarioVigente> getHorarioEspecialVigente(int idkardex)
        {
            return jornadas(@"select h.Dia as IdDia, convert(varchar(5), h.Entrada, 108) as HoraInicio, convert(varchar(5), h.Salida, 108) as HoraFin
from Nomina_HorariosEspeciales h inner join Kardex_ctTrabajador t on t.IdTrabajador=h.IdTrabajador
where t.IdKardex=@idkardex and isnull(h.FechaInicio, getdate()) <= getdate() and isnull(h.FechaTermino, getdate()) >= getdate()
order by h.Dia, h.Entrada", idkardex);
        }

        /// <summary>
        /// Horario que fija el convenio laboral vigente del trabajador (Nomina_HorariosConvenioConfiguracion).
        /// </summary>
        public static List<HorarioVigente> getHorarioConvenioVigente(int idkardex)
        {
            return jornadas(@"select distinct h.Dia as IdDia, convert(varchar(5), h.Entrada, 108) as HoraInicio, convert(varchar(5), h.Salida, 108) as HoraFin
from Nomina_HorariosConvenioConfiguracion h
inner join vwDatosAspirantesTrabajadores v on v.IdRelacionConvenioLaboral=h.IdRelacionConvenioLaboral
where v.IdKardex=@idkardex and v.EstatusTrabajador='ALTA'
order by IdDia, HoraInicio", idkardex);
        }

        private static List<HorarioVigente> jornadas(string sql, int idkardex)
        {
            var lista = consulta<HorarioVigente>("bdNovaEntities", sql, new { idkardex });
            foreach (var jornada in lista)
                jornada.Dia = Dias.Nombre(jornada.IdDia);
            return lista;
        }

        /// <summary>
        /// Órdenes de pago del alumno, la más reciente primero.
        /// </summary>
        public static List<OrdenesPago> getOrdenesPago(string curp)
        {
            return consulta<OrdenesPago>("bdAriesEntities", @"select IdOrden, Documento, LineaCaptura, ImporteTotal, FechaVigenciaFinanzas, Barcode
from ptOrdenes where Curp=@curp order by IdOrden desc", new { curp });
        }
    }
}
