/*
 * Holds the grading state for a set of student schedule enrolments under one regulation. That
 * state is the in-memory grades, the grades already stored in the database, and separate lists of
 * records to insert, update or delete. ObtenerIdHorariosAlumnos has to run first: it derives
 * Alumnos from _stMomentoEvaluacionCalificacion and loads the stored grades, and
 * ObtenerCalificacionesTotalesPeriodosAlumnos reads Alumnos, which starts out null.
 * ObtenerEvaluacionesReglamentoAlumnos builds one student's view of every evaluation moment, and
 * ObtenerEvaluacionAEliminar queues stored grades for deletion and trims the in-memory list.
 * CalificacionCadena formats a grade as text using a mask of 9s.
 */
using Nova.Libraries;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Dapper;
using System.Data;

namespace Nova.Models
{
    /// <summary>
    /// The public fields are shared state: _Acreditacion_stMomentoEvaluacion,
    /// _stMomentoEvaluacionCalificacion and CalificacionReprobatoria are never filled by this
    /// class, so they must be set before the Obtener methods that read them.
    /// </summary>
    internal class ReglamentoEvaluacion
    {
        /// <summary>
        /// Variables privadas 
        /// </summary>
        #region "Declaraciones"
        private double _calificacion;
        private long _idhorarioalumno;
        private double _calificacionmaxima;
        private double _calificacionminima;
        private bool _esreprobada;
        private decimal _calificacionReprobatoria;
        private decimal _calificacionNP;
        public short _IdReglamento;
        public List<Acreditacion_stMomentoEvaluacion> _Acreditacion_stMomentoEvaluacion;
        /// <summary>
        /// The working set of grades in memory: the source for Alumnos and for each student's
        /// evaluation view, and the list ObtenerEvaluacionAEliminar removes from.
        /// </summary>
        public List<Acreditacion_stMomentoEvaluacionCalificacion> _stMomentoEvaluacionCalificacion = new List<Acreditacion_stMomentoEvaluacionCalificacion>();
        /// <summary>
        /// Replaced by ObtenerIdHorariosAlumnos with rows read through Dapper; the query also
        /// selects the evaluation name for each stored grade.
        /// </summary>
        public List<Acreditacion_stMomentoEvaluacionCalificacionBd> stMomentoEvaluacionCalificacionBaseDatos = new List<Acreditacion_stMomentoEvaluacionCalificacionBd>();
        /// <summary>
        /// Filled by ObtenerEvaluacionAEliminar with copies of stored grades, holding at most one
        /// entry per IdMomentoEvaluacionCalificacion.
        /// </summary>
        public List<Acreditacion_stMomentoEvaluacionCalificacion> EvaluacionesAEliminar = new List<Acreditacion_stMomentoEvaluacionCalificacion>();
        public List<Acreditacion_stMomentoEvaluacionCalificacion> EvaluacionesAActualizar = new List<Acreditacion_stMomentoEvaluacionCalificacion>();
        public List<Acreditacion_stMomentoEvaluacionCalificacion> EvaluacionesAInsertar = new List<Acreditacion_stMomentoEvaluacionCalificacion>();
        public List<CalificacionesPermitidasEvaluacion> CalificacionesPermitidasEvaluacion = new List<CalificacionesPermitidasEvaluacion>();
          public List<Acreditacion_stPeriodoCalificacion> PeriodosEvaluacionesAInsertar = new List<Acreditacion_stPeriodoCalificacion>();
        public List<Acreditacion_stPeriodoCalificacion> PeriodosEvaluacionesAEliminar = new List<Acreditacion_stPeriodoCalificacion>();
        /// <summary>
        /// Null until ObtenerIdHorariosAlumnos assigns it.
        /// </summary>
        public List<IdHorariosAlumnos> Alumnos;
        public List<Acreditacion_stAlumnosCalificacionFinal> CalificacionesFianlesAEliminar = new List<Acreditacion_stAlumnosCalificacionFinal>();
        public List<Acreditacion_stAlumnosCalificacionFinal> CalificacionesFinalesAInsertar = new List<Acreditacion_stAlumnosCalificacionFinal>();
        public List<Acreditacion_stAlumnosCalificacionGrado> CalificacionesFianlGradoAEliminar = new List<Acreditacion_stAlumnosCalificacionGrado>();
        public List<Acreditacion_stAlumnosCalificacionGrado> CalificacionesFinalGradoAInsertar = new List<Acreditacion_stAlumnosCalificacionGrado>();
        public List<ctAlumnos> AlumnosIrregularesAActualizar = new List<ctAlumnos>();
        public List<ctAlumnos> AlumnosEstatusAActualizar= new List<ctAlumnos>();
        private IEvaluar _strategy;
        private IReglamento _estrategia;
        //nuevas propiedades
        public List<EvaluacionesAlumnos> EvaluacionesDelAlumno = new List<EvaluacionesAlumnos>();
        /// <summary>
        /// Loaded by CURP, so it covers every schedule of the listed students and not only the
        /// enrolments in Alumnos.
        /// </summary>
        public List<Acreditacion_stPeriodoCalificacion> CalificacionesTotalesPeriodosAlumnos = new List<Acreditacion_stPeriodoCalificacion>();
        #endregion
        #region "Métodos "
        /// <summary>
        /// Empty virtual hook that derived classes can override. None of the mask, limit or
        /// strategy members below is read by the methods of this class.
        /// </summary>
        public virtual void CrearReglas() { }
        #endregion
        #region "Propiedades " 
        public String MascaraNumericaCalificacionFinal { get; set; }
        public String MascaraNumericaCalificacionGrado { get; set; }
        public String MascaraNumericaCalificacionPeriodo { get; set; }
        public String MascaraNumericaCalificacionEvaluacion { get; set; }
        public int MaximoSubModulosReprobadasOrdinario { get; set; }
        public int MaximoReprobadasRegularizacion { get; set; }
        public int MaximoReprobadasExtraOrdinario { get; set; }
        public int MaximoReprobadasEE { get; set; }
        public int MaximoReprobadasCI { get; set; }
        public int MaximoReprobadasOrdinario { get; set; }
        public int MaximoReprobadasPorCiclo { get; set; }
        public int MaximoReprobadasPorEstancia { get; set; }
        public int MaximoGradoEstancia { get; set; }
        protected internal bool _esNp { get; set; }
        public bool EsNp
        {
            get { return _esNp; }
            set { _esNp = value; }
        }
        //calificacion del alumno  
        public double CalificacionMaxima
        {
            get { return _calificacionmaxima; }
            set { _calificacionmaxima = value; }
        }
        public double CalificacionMinima
        {
            get { return _calificacionminima; }
            set { _calificacionminima = value; }
        }
        public long IdHorarioAlumno
        {
            get { return _idhorarioalumno; }
            set { _idhorarioalumno = value; }
        }

        public double Calificacion
        {
            get { return _calificacion; }
            set { _calificacion = value; }
        }

        /// <summary>
        /// Threshold used by ObtenerEvaluacionesReglamentoAlumnos: a grade equal to or below it
        /// counts as failed. With 5, a grade of 5 is failed and 5.1 is not.
        /// </summary>
        public decimal CalificacionReprobatoria
        {
            get { return _calificacionReprobatoria; }
            set { _calificacionReprobatoria = value; }
        }

        public decimal CalificacionNPoReprobatoria
        {
            get { return _calificacionNP; }
            set { _calificacionNP = value; }
        }
        /// <summary>
        /// Set by ObtenerEvaluacionesReglamentoAlumnos to the first non-null schedule among the
        /// student's evaluations, or left null when the student has no grades.
        /// </summary>
        public virtual stHorarioAlumno stHorarioAlumno { get; set; }
        public IEvaluar Strategy
        {
            get { return _strategy; }
            set
            {
                _strategy = value;
            }
        }
        public IReglamento Estrategia
        {
            get { return _estrategia; }
            set
            {
                _estrategia = value;
            }
        }
        #endregion
        #region"Nuevos Metodos "
        /// <summary>
        /// Groups the in-memory grades by schedule and student identifiers, so each distinct key
        /// appears once in Alumnos, ordered by IdHorarioAlumno. It then loads the grades already
        /// stored for those enrolments. Every grade needs stHorarioAlumno and its stHorario loaded
        /// for the grouping key.
        /// </summary>
        public void ObtenerIdHorariosAlumnos()
        {
            // Obtiene los id horarios
            var alumnos = this._stMomentoEvaluacionCalificacion.GroupBy(alu => new { alu.stHorarioAlumno.stHorario.IdHorario, alu.stHorarioAlumno.Curp, alu.IdHorarioAlumno, alu.stHorarioAlumno.stHorario.IdPlanEstudioAsignatura, alu.stHorarioAlumno.Matricula, alu.stHorarioAlumno.stHorario.IdCicloEscolar, alu.stHorarioAlumno.IdValorCiclo})
                                                        .OrderBy(grupo=>grupo.Key.IdHorarioAlumno)
                                                        .Select(grupo => new IdHorariosAlumnos { IdHorario = grupo.Key.IdHorario, IdHorarioAlumno = grupo.Key.IdHorarioAlumno, Curp = grupo.Key.Curp,IdPlanEstudioAsignatura=grupo.Key.IdPlanEstudioAsignatura, Matricula = grupo.Key.Matricula, IdCicloEscolar = grupo.Key.IdCicloEscolar, IdValorCiclo=grupo.Key.IdValorCiclo });

            // alumnos is a deferred query, enumerated here and again for the id array; both see
            // the same current list.
            this.Alumnos = alumnos.ToList();
            // When there are no enrolments, the database is not queried and
            // stMomentoEvaluacionCalificacionBaseDatos keeps its previous contents.
            var alumnos1 = alumnos.Select(f => f.IdHorarioAlumno).ToArray();
            //Obtener calificaciones de la base de datos           
            if (alumnos1.Count() > 0)
            {
                // Aggregate without a seed throws on an empty sequence, which the count check
                // prevents. Ids 12 and 15 give "12,15" for the IN clause.
                string alumnosconcatenados = alumnos1.Select(a => a.ToString()).Aggregate((i, j) => i + "," + j);
                DapperQuery dapper = new DapperQuery("bdAriesEntities");
                // Joins through the evaluation moment to the evaluation catalogue so each stored
                // grade carries its evaluation name.
                string query = @" SELECT  IdMomentoEvaluacionCalificacion
      ,IdHorarioAlumno
      ,a.IdMomentoEvaluacion
      ,Calificacion
      ,EsReprobada
      ,EsNp
      ,EsDefinitiva
      ,EsReprobadaSinPago
      ,rptCalificacion
      ,c.Nombre 
  FROM  Acreditacion_stMomentoEvaluacionCalificacion a
  inner join Acreditacion_stMomentoEvaluacion b on a.IdMomentoEvaluacion=b.IdMomentoEvaluacion
  inner join Acreditacion_ctEvaluacion c on c.IdEvaluacion=b.IdEvaluacion  where a.IdHorarioAlumno in (" + alumnosconcatenados + ")";
                this.stMomentoEvaluacionCalificacionBaseDatos = dapper.connection.Query<Acreditacion_stMomentoEvaluacionCalificacionBd>(query).ToList();

            }
        }

        /// <summary>
        /// Formats the grade against a mask of 9s: the integer part of the mask bounds the digits
        /// before the point, and its decimal part fixes how many decimals are shown. A non-null
        /// mascara is a decimal count that builds "99" plus that many 9s after a point. Otherwise
        /// the mask comes from the property matching tipoFormato, and any other tipoFormato leaves
        /// it empty, so the grade comes back as decimal.ToString gives it.
        /// </summary>
        public String CalificacionCadena(decimal calificacion,TipoPromedio tipoFormato, string mascara = null)
        {
            string calificacionCompleta = "";
            string calificacionns = "";
            string noDecimales = "";
            string mascaracalificacion = "";
            // The text follows decimal.ToString, so the value's scale is kept (10.0m gives "10.0")
            // and the point is looked up below as ".".
            string califixacion = calificacion.ToString();
            if (mascara == null)
            {
                switch (tipoFormato)
                {
                    case TipoPromedio.Final:
                        mascaracalificacion = this.MascaraNumericaCalificacionFinal;
                        break;
                    case TipoPromedio.Grado:
                        mascaracalificacion = this.MascaraNumericaCalificacionGrado;
                        break;
                    case TipoPromedio.Periodo:
                        mascaracalificacion = this.MascaraNumericaCalificacionPeriodo;
                        break;
                }
            }
            else
            {
                mascaracalificacion = "99";
                // A mascara of "2" gives "99.99"; "0" gives "99" with no decimals.
                if (Convert.ToInt32(mascara)>0) 
                    mascaracalificacion = mascaracalificacion + "."+String.Concat(Enumerable.Repeat<String>("9",Convert.ToInt32(mascara)));
                
            }

            if (califixacion.Length > 0)
            {
                int posicioncentecimal = mascaracalificacion.IndexOf(".");
                if (posicioncentecimal > -1)
                {
                    noDecimales = mascaracalificacion.Substring(0, posicioncentecimal);
                }
                else
                {
                    noDecimales = mascaracalificacion;
                }
                // Each integer digit of the mask becomes a * placeholder, later cut to the grade's
                // integer length. A grade with more integer digits than the mask makes the
                // Substring calls below throw.
                noDecimales= noDecimales.Replace("9", "*");

                int posicioncentecimalcali = 0;
                String decimalesMascara = "";
                int totaldecimales = 0;
                if (posicioncentecimal > 0)
                {
                    decimalesMascara = mascaracalificacion.Substring(posicioncentecimal + 1);
                    totaldecimales = decimalesMascara.Length;
                    posicioncentecimalcali = califixacion.IndexOf(".");
                    if (posicioncentecimalcali > -1)
                    {
                        calificacionns = califixacion.Substring(0, posicioncentecimalcali);
                    }
                    else
                    {
                        calificacionns = califixacion;
                    }
                    
                    // With mask "99.9" and 8.5, one * is left for the missing tens digit and then
                    // removed, leaving "8".
                    calificacionCompleta = noDecimales.Substring(0, noDecimales.Length - calificacionns.Length);
                    calificacionCompleta = calificacionCompleta.Replace("*", "");
                    calificacionns = calificacionCompleta + calificacionns;

                    if (posicioncentecimalcali==-1)
                    {
                        // For a grade with no decimals, the mask's decimals are appended as zeros,
                        // so 10 with "99.9" becomes "10.0".
                        string strdecimales = mascaracalificacion.Substring(posicioncentecimal);
                        if (mascaracalificacion.IndexOf(".") > -1)
                        {
                            calificacionns += strdecimales.Replace("9", "0");
                        }
                        else
                        {
                            calificacionns += strdecimales.Replace("9", "");
                        }
                    }
                    else
                    {
                        
                        // Decimals are padded with zeros or cut to the mask's count without
                        // rounding: 8.567 with "99.9" gives "8.5", and 8.5 with "99.99" gives
                        // "8.50".
                        calificacionns += califixacion.Substring(posicioncentecimalcali).PadRight(totaldecimales + 1, '0').Substring(0, totaldecimales + 1);
                    }

                }
                else//si no trae decimales solo com
                {
                    int decimalsincosma = 0;
                    decimalsincosma = califixacion.IndexOf(".");
                    // For a mask without decimals, only the integer part is kept, left-padded with
                    // spaces that the final Trim removes, so 8.5 with "99" gives "8". A grade
                    // without a point is returned unchanged.
                    if (decimalsincosma>0 && noDecimales.Length > 0)
                    {
                        calificacionns = califixacion.Substring(0, decimalsincosma);

                        mascaracalificacion = noDecimales.Substring(0, noDecimales.Length - calificacionns.Length);
                        mascaracalificacion = mascaracalificacion + calificacionns;
                        calificacionns = mascaracalificacion.Replace("*", " ");
                    }
                    else
                    {
                        calificacionns = califixacion;
                    }
                    
                }

            }
            return calificacionns.Trim();
        }

        /// <summary>
        /// Left-joins every evaluation moment of the regulation with this student's grades, so
        /// ungraded moments still appear. Those get Calificacion -1, zero ids, false flags and an
        /// empty rptCalificacion.
        /// </summary>
        public void ObtenerEvaluacionesReglamentoAlumnos(long idhorarioalumno)
        {
            var query = from emp in _Acreditacion_stMomentoEvaluacion
                        join dept in _stMomentoEvaluacionCalificacion.Where(f => f.IdHorarioAlumno == idhorarioalumno) 
                        on emp.IdMomentoEvaluacion equals dept.IdMomentoEvaluacion into JoinedEmpDept from dept in JoinedEmpDept.DefaultIfEmpty()
                        
                        select new EvaluacionesAlumnos
                        {
                            // When there is no grade, the lifted <= comparison for EsReprobada
                            // yields false, so an ungraded moment is never marked failed.
                            IdHorarioAlumno = dept?.IdHorarioAlumno??0,
                            IdMomentoEvaluacionCalificacion = dept?.IdMomentoEvaluacionCalificacion??0,
                            IdCursoPeriodoMomento= emp.IdCursoPeriodoMomento,
                            IdMomentoEvaluacion = emp.IdMomentoEvaluacion,
                            Calificacion = dept?.Calificacion != null ? dept.Calificacion : -1,
                            EsReprobada = (dept?.Calificacion <= CalificacionReprobatoria) ? true : false,
                            EsNp = dept?.EsNp ?? false,
                            EsDefinitiva = dept?.EsDefinitiva ?? false,
                            EsReprobadaSinPago = dept?.EsReprobadaSinPago ?? false,
                            rptCalificacion = dept?.rptCalificacion ?? string.Empty,
                            Evaluacion = emp.Acreditacion_ctEvaluacion.Nombre,
                            stHorarioAlumno = dept?.stHorarioAlumno ?? null
                        };

            // Clearing before AddRange keeps only the entries of the enrolment passed in.
            EvaluacionesDelAlumno.Clear();
            EvaluacionesDelAlumno.AddRange(query.ToList());
            //Obtener el primer objeto no nulo que contenga el objeto stHorarioAlumno
            this.stHorarioAlumno = null;
            // stHorarioAlumno is reset above, so a previous student's schedule never carries over.
            // It ends as the first non-null schedule in join order.
            foreach (var item in EvaluacionesDelAlumno)
            {
                try {
                    if (this.stHorarioAlumno == null && item.stHorarioAlumno!=null)
                        this.stHorarioAlumno = item.stHorarioAlumno;
                } catch(Exception) { }
            }
        }

        /// <summary>
        /// Matches period grades by CURP rather than by IdHorarioAlumno, so grades from a student's
        /// other schedules are loaded too. Alumnos must already be filled by
        /// ObtenerIdHorariosAlumnos.
        /// </summary>
        public void ObtenerCalificacionesTotalesPeriodosAlumnos()
        {
            bdAriesEntities db = new bdAriesEntities();

            var _curps=Alumnos.Select(tt => tt.Curp);
            CalificacionesTotalesPeriodosAlumnos = db.Acreditacion_stPeriodoCalificacion.Where(d=>_curps.Contains(d.stHorarioAlumno.Curp)).ToList();
        }

        /// <summary>
        /// Has two independent effects. When esreprobada is false, every stored grade of the named
        /// evaluation for this enrolment is queued in EvaluacionesAEliminar. When
        /// esreprobadaEvaluacionComparada is false, one in-memory grade with that name and
        /// enrolment is removed. So false/true queues stored rows but keeps memory intact,
        /// true/false only removes from memory, and true/true does nothing.
        /// </summary>
        public void ObtenerEvaluacionAEliminar(string evaluacion, bool esreprobada,bool esreprobadaEvaluacionComparada, long idhorarioalumno)
        {
            if (!esreprobada)
            {
                bdAriesEntities db = new bdAriesEntities();
                var entrificacion = db.Acreditacion_stMomentoEvaluacionCalificacion.Where(g => g.Acreditacion_stMomentoEvaluacion.Acreditacion_ctEvaluacion.Nombre == evaluacion && g.IdHorarioAlumno == idhorarioalumno);
                // Only the listed columns and the schedule navigation are read, and they are
                // copied into new instances, so the queued objects are not the entities this
                // context loaded.
                var evaluacionaeliminar = entrificacion.Select(t => new {t.IdMomentoEvaluacionCalificacion,t.IdHorarioAlumno,
                    t.IdMomentoEvaluacion,t.Calificacion,t.EsReprobada,t.EsNp,t.EsDefinitiva,t.EsReprobadaSinPago,
                    t.rptCalificacion,t.stHorarioAlumno }).ToList();
                
                if (evaluacionaeliminar.Count > 0)
                {
                    foreach (var item in evaluacionaeliminar)
                    {
                        Acreditacion_stMomentoEvaluacionCalificacion _seleccionada = new Acreditacion_stMomentoEvaluacionCalificacion();
                        _seleccionada.IdMomentoEvaluacionCalificacion = item.IdMomentoEvaluacionCalificacion;
                        _seleccionada.IdHorarioAlumno = item.IdHorarioAlumno;
                        _seleccionada.IdMomentoEvaluacion = item.IdMomentoEvaluacion;
                        _seleccionada.Calificacion = item.Calificacion;
                        _seleccionada.EsReprobada = item.EsReprobada;
                        _seleccionada.EsNp = item.EsNp;
                        _seleccionada.EsDefinitiva = item.EsDefinitiva;
                        _seleccionada.EsReprobadaSinPago = item.EsReprobadaSinPago;
                        _seleccionada.rptCalificacion = item.rptCalificacion;
                        _seleccionada.stHorarioAlumno = item.stHorarioAlumno;
                        // FirstOrDefault returns 0 when the id is not queued yet, so a grade
                        // already in EvaluacionesAEliminar is not added twice across calls.
                        long idsasignadosaeliminar = EvaluacionesAEliminar.Where(k => k.IdMomentoEvaluacionCalificacion == item.IdMomentoEvaluacionCalificacion).Select(k => k.IdMomentoEvaluacionCalificacion).FirstOrDefault<long>();
                        if (idsasignadosaeliminar == 0) EvaluacionesAEliminar.Add(_seleccionada);
                    }
                }
                if (!esreprobadaEvaluacionComparada)
                {
                    // Only the first match is removed; any other in-memory grades with the same
                    // evaluation name and enrolment stay.
                    var evaluacionaBorrarEnMemoria= _stMomentoEvaluacionCalificacion.Where(r => r.Acreditacion_stMomentoEvaluacion.Acreditacion_ctEvaluacion.Nombre == evaluacion && r.IdHorarioAlumno == idhorarioalumno).FirstOrDefault<Acreditacion_stMomentoEvaluacionCalificacion>();
                    if(evaluacionaBorrarEnMemoria!= null)
                    {
                        _stMomentoEvaluacionCalificacion.Remove(evaluacionaBorrarEnMemoria);
                    }
                }
            }
            else
            {
                if (!esreprobadaEvaluacionComparada)
                {
                    var evaluacionaBorrarEnMemoria = _stMomentoEvaluacionCalificacion.Where(r => r.Acreditacion_stMomentoEvaluacion.Acreditacion_ctEvaluacion.Nombre == evaluacion && r.IdHorarioAlumno == idhorarioalumno).FirstOrDefault<Acreditacion_stMomentoEvaluacionCalificacion>();
                    if (evaluacionaBorrarEnMemoria != null)
                    {
                        _stMomentoEvaluacionCalificacion.Remove(evaluacionaBorrarEnMemoria);
                    }
                }
            }

        }
        #endregion
    }
}
