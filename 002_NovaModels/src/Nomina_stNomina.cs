/*
 * Payroll-period entity mapped by Entity Framework, with navigation properties to its catalogs and
 * child rows, plus report and lookup helpers. The static helpers turn date strings into period
 * labels and build labelled lists from catalog tables. The report methods work in pairs: the
 * string overloads of getCuotasImss and getImpuestosSobreNominas load rows from the database with
 * Dapper, and the List overloads turn those rows into printable rows with per-agreement totals.
 * Those totals depend on the loaders returning rows ordered by agreement. getArticulo36 loads its
 * monthly grid ready-made from SQL, and none of the instance methods reads a field of the payroll
 * it is called on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using Nova.Libraries;
using Dapper;

namespace Nova.Models
{
    /// <summary>
    /// The linked metadata class carries the data-annotation attributes for these properties, so
    /// this entity class itself declares none.
    /// </summary>
    [MetadataType(typeof(Nomina_stNominaMetaData))]
    public class Nomina_stNomina
    {
        /// <summary>
        /// Each child collection starts as an empty HashSet, so a payroll built in code can take
        /// related rows through Add before it is saved, without null checks.
        /// </summary>
        public Nomina_stNomina()
        {
            this.Nomina_IncidenciasSaldos = new HashSet<Nomina_IncidenciasSaldos>();
            this.Nomina_IncidenciasSaldosAuxiliar = new HashSet<Nomina_IncidenciasSaldosAuxiliar>();
            this.Nomina_stNominaTrabajador = new HashSet<Nomina_stNominaTrabajador>();
            this.Nomina_stProyeccion = new HashSet<Nomina_stProyeccion>();
            this.Deducciones_stDeduccionesPersonalizadas = new HashSet<Deducciones_stDeduccionesPersonalizadas>();
            this.Nomina_AjustePresupuestal = new HashSet<Nomina_AjustePresupuestal>();
        }
    
        /// <summary>
        /// Key of the payroll; the report SQL ties worker rows to a payroll by joining on this
        /// value.
        /// </summary>
        public int IdNomina { get; set; }
        public short IdPlantillaNomina { get; set; }
        public short Año { get; set; }
        /// <summary>
        /// The report queries select payrolls by these two dates: a payroll counts when FechaInicio
        /// is on or after the range start and FechaTermino on or before its end, and getArticulo36
        /// files a payroll under the month of FechaTermino.
        /// </summary>
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        public short IdMesGeneracion { get; set; }
        public short IdQuincenaMes { get; set; }
        public string AliasNomina { get; set; }
        public short IdIsrGrupo { get; set; }
        /// <summary>
        /// The tax and social-security loaders take only payrolls with this flag set (EsCerrada=1);
        /// getArticulo36 does not filter on it.
        /// </summary>
        public bool EsCerrada { get; set; }
        public int UniversoTrabajadores { get; set; }
        public int TrabajadoresProcesados { get; set; }
        public bool EsError { get; set; }
        public short IdTipoCalculo { get; set; }
        public Nullable<int> IdUsuario { get; set; }
        public int DiasNomina { get; set; }
        public Nullable<System.DateTime> FechaCierre { get; set; }
        public bool NoCalcularISR { get; set; }
        public short IdTipoNomina { get; set; }
        public Nullable<short> DiasCalendario { get; set; }
        public bool UniversoDePercepcionesPersonalizadas { get; set; }
        public Nullable<short> IdQuincenaMesPago { get; set; }
        public Nullable<short> AñoPago { get; set; }
        public Nullable<System.DateTime> FechaCorteAntiguedad { get; set; }
    
        /// <summary>
        /// Navigation properties are virtual so Entity Framework can override them in proxies for
        /// lazy loading; reading one on a tracked payroll can issue a query.
        /// </summary>
        public virtual Catalogos_ctMes Catalogos_ctMes { get; set; }
        public virtual Catalogos_ctQuincenaMes Catalogos_ctQuincenaMes { get; set; }
        public virtual Configuracion_stIsrGrupo Configuracion_stIsrGrupo { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Nomina_ctPlantillaNomina Nomina_ctPlantillaNomina { get; set; }
        public virtual Nomina_ctTipoCalculo Nomina_ctTipoCalculo { get; set; }
        public virtual Nomina_ctTipoNomina Nomina_ctTipoNomina { get; set; }
        public virtual ICollection<Nomina_IncidenciasSaldos> Nomina_IncidenciasSaldos { get; set; }
        public virtual ICollection<Nomina_IncidenciasSaldosAuxiliar> Nomina_IncidenciasSaldosAuxiliar { get; set; }
        /// <summary>
        /// Worker rows of this payroll; the report SQL reads the same table directly rather than
        /// through this collection.
        /// </summary>
        public virtual ICollection<Nomina_stNominaTrabajador> Nomina_stNominaTrabajador { get; set; }
        public virtual ICollection<Nomina_stProyeccion> Nomina_stProyeccion { get; set; }
        public virtual Catalogos_ctQuincenaMes Catalogos_ctQuincenaMes1 { get; set; }
        public virtual ICollection<Deducciones_stDeduccionesPersonalizadas> Deducciones_stDeduccionesPersonalizadas { get; set; }
        /// <summary>
        /// getArticulo36 left-joins this table by IdNomina to reach each payroll's financing key,
        /// so a payroll with no row here reports a NULL key, and all such payrolls share one NULL
        /// group.
        /// </summary>
        public virtual ICollection<Nomina_AjustePresupuestal> Nomina_AjustePresupuestal { get; set; }

        /// <summary>
        /// Labels a two-month period from its start and end date strings, judging only the months
        /// of the two dates. A start in month 2n−1 and an end in month 2n names bimester n of the
        /// start year: a start in May and an end in June gives "3er BIMESTRE DEL " plus the year.
        /// Any other pair, such as January to March, keeps the "fi al ff" fallback.
        /// </summary>
        public static string getBimestre(string fi, string ff) {
            // The fallback is built before parsing, so it repeats the two input strings exactly as
            // given.
            string bimestre = fi + " al " + ff;
            // DateTime.Parse reads the strings with the current culture and throws FormatException
            // on text it cannot read, so both arguments must be valid dates.
            DateTime fechainicio = DateTime.Parse(fi);
            DateTime fechatermino= DateTime.Parse(ff);
            // Days and the end year are ignored: only the month pair is compared, and the year in
            // the label comes from the start date.
            if (fechainicio.Month == 1 && fechatermino.Month == 2) bimestre = "1er BIMESTRE DEL " + fechainicio.Year;
            else if (fechainicio.Month == 3 && fechatermino.Month == 4) bimestre = "2o BIMESTRE DEL " + fechainicio.Year;
            else if (fechainicio.Month == 5 && fechatermino.Month == 6) bimestre = "3er BIMESTRE DEL " + fechainicio.Year;
            else if (fechainicio.Month == 7 && fechatermino.Month == 8) bimestre = "4o BIMESTRE DEL " + fechainicio.Year;
            else if (fechainicio.Month == 9 && fechatermino.Month == 10) bimestre = "5o BIMESTRE DEL " + fechainicio.Year;
            else if (fechainicio.Month == 11 && fechatermino.Month == 12) bimestre = "6o BIMESTRE DEL " + fechainicio.Year;
            return bimestre;
        }
        /// <summary>
        /// Returns the month numbers of a calendar quarter as a comma-separated string when the
        /// start and end months bound one of the four quarters; April to June gives "4,5,6". Any
        /// other pair returns an empty string rather than an error.
        /// </summary>
        public static string getTrimestreMeses(string fi, string ff)
        {
            string meses = "";
            // Parsing follows the same culture rules as getBimestre, and only the Month of each
            // date is used.
            DateTime fechainicio = DateTime.Parse(fi);
            DateTime fechatermino = DateTime.Parse(ff);
            if (fechainicio.Month == 1 && fechatermino.Month == 3) meses = "1,2,3";
            else if (fechainicio.Month == 4 && fechatermino.Month == 6) meses = "4,5,6";
            else if (fechainicio.Month == 7 && fechatermino.Month == 9) meses = "7,8,9";
            else if (fechainicio.Month == 10 && fechatermino.Month == 12) meses = "10,11,12";
            return meses;
        }
        /// <summary>
        /// Turns the loader's social-security rows into report rows in three blocks. First come
        /// detail rows per agreement, encuadre and project, with a TOTAL row after each agreement.
        /// Next comes one SUBTOTAL row per encuadre and project across all agreements, and last a
        /// single TOTAL GENERAL row. Amounts whose TipoSubDeduccion is "OBRERO" go to Obrera; every
        /// other type, null included, goes to Patronal.
        /// </summary>
        public List<CuotasImssPivot> getCuotasImss(List<CuotasImss> info) {
            List<CuotasImssPivot> list = new List<CuotasImssPivot>();

            // Detail groups keep the order in which each key first appears in info, since LINQ
            // GroupBy preserves first-occurrence order. The totals below need all groups of an
            // agreement to be adjacent, which holds when info is sorted by agreement, as the
            // loader's ORDER BY does.
            var infp2 = (from a in info
                         group a by new { a.ConvenioLaboral, a.EncuadreProgramatico, a.Proyecto } into s
                         select new
                         {
                             // DeduccionClasificacion is the greatest value in the group under
                             // default string comparison, so a group mixing classifications shows
                             // only one of them.
                             s.Key.ConvenioLaboral,
                             s.Key.EncuadreProgramatico,
                             s.Key.Proyecto,
                             DeduccionClasificacion=s.Max(r=>r.DeduccionClasificacion),
                             Patronal = s.Sum(a => a.TipoSubDeduccion != "OBRERO" ? a.Importe : 0),
                             Obrera = s.Sum(a => a.TipoSubDeduccion == "OBRERO" ? a.Importe : 0)
                         }).ToList();
            // The SUBTOTAL block regroups the same rows by encuadre and project alone, merging all
            // agreements; SubTotal here sums every Importe, which equals Patronal plus Obrera.
            var info3 = (from a in info
                         group a by new { a.EncuadreProgramatico, a.Proyecto } into s
                         select new
                         {
                             // A constant label stands where the agreement name would be, marking
                             // these as cross-agreement rows.
                             ConvenioLaboral="SUBTOTAL",
                             s.Key.EncuadreProgramatico,
                             s.Key.Proyecto,
                             DeduccionClasificacion = s.Max(r => r.DeduccionClasificacion),
                             Patronal = s.Sum(a => a.TipoSubDeduccion != "OBRERO" ? a.Importe : 0),
                             Obrera = s.Sum(a => a.TipoSubDeduccion == "OBRERO" ? a.Importe : 0),
                             SubTotal=s.Sum(d=>d.Importe)
                         }).ToList();
            // Running totals for the current agreement, reset whenever its TOTAL row is written.
            decimal patronal = 0;
            decimal obrero = 0;
            decimal subtotal = 0;
            // Holds the agreement whose TOTAL row is still pending; it is set from the first
            // group.
            string convenioanterior = "";
            // indice counts groups from 1, so indice == 1 marks the first group and indice ==
            // total the last.
            int indice = 0;
            // total lets the loop spot the last group and write the final agreement's TOTAL row
            // inside the loop; with no groups the body never runs and no TOTAL row appears.
            int total = infp2.Count();
            // For detail groups (A,E1) with patronal 100 and obrera 40, (A,E2) with patronal 50,
            // and (B,E1) with obrera 10, the loop writes these rows in order: A/E1 140, A/E2 50,
            // TOTAL A 150+40=190, B/E1 10, TOTAL B 10.
            foreach (var a in infp2) {
                indice++;
                if (indice == 1)
                    convenioanterior = a.ConvenioLaboral;
                // A change of agreement closes the previous one: its TOTAL row goes in before the
                // first row of the new agreement, and the running sums restart.
                if (convenioanterior != a.ConvenioLaboral && indice > 1)
                {
                    CuotasImssPivot t1 = new CuotasImssPivot();
                    // The label joins "TOTAL " with the agreement name, and the grouping columns
                    // are blanked so the row reads as a total.
                    t1.ConvenioLaboral = "TOTAL "+convenioanterior;
                    t1.EncuadreProgramatico = "";
                    t1.Proyecto = "";
                    t1.DeduccionClasificacion = "";
                    t1.Patronal =patronal;
                    t1.Obrera = obrero;
                    // SubTotal is rebuilt from the two running sums rather than accumulated on its
                    // own.
                    t1.SubTotal =patronal+ obrero;
                    list.Add(t1);
                    patronal = 0;
                    subtotal = 0;
                    obrero = 0;
                    // Moving the marker to the new agreement makes the next change be measured
                    // against it.
                    convenioanterior = a.ConvenioLaboral;

                }
                // The detail row is added after any pending TOTAL row, so each total sits directly
                // below its own agreement's rows.
                CuotasImssPivot t = new CuotasImssPivot();
                t.ConvenioLaboral = a.ConvenioLaboral;
                t.DeduccionClasificacion = a.DeduccionClasificacion;
                t.EncuadreProgramatico = a.EncuadreProgramatico;
                t.Proyecto = a.Proyecto;
                t.Patronal = a.Patronal;
                t.Obrera = a.Obrera;
                t.SubTotal = a.Patronal+a.Obrera;
                list.Add(t);
                // The group joins the running sums only after the break check, so it counts toward
                // its own agreement, not the previous one.
                patronal += a.Patronal;
                obrero += a.Obrera;
                // On the last group the running sums already include it, so they close the final
                // agreement; by now convenioanterior holds this group's agreement whether or not a
                // break just happened.
                if (indice == total) {

                    CuotasImssPivot t2 = new CuotasImssPivot();
                    t2.DeduccionClasificacion = "";
                    t2.ConvenioLaboral = "TOTAL " + convenioanterior;
                    t2.EncuadreProgramatico = "";
                    t2.Proyecto = "";
                    t2.Patronal = patronal;
                    t2.Obrera = obrero;
                    t2.SubTotal = patronal + obrero;
                    list.Add(t2);
                    patronal = 0;
                    subtotal = 0;
                    obrero = 0;
                    convenioanterior = a.ConvenioLaboral;
                }
            }
            // Grand totals come from the SUBTOTAL block, which covers the same input rows as the
            // detail block, so both give the same sums.
            decimal p4 = 0;
            decimal o4 = 0;
            decimal s4 = 0;
            // Continuing the example, E1 yields a SUBTOTAL of 100 patronal and 50 obrera (A's 40
            // plus B's 10), which is 150, and E2 yields 50. TOTAL GENERAL then becomes 150 + 50 =
            // 200.
            foreach (var a in info3)
            {

                // SUBTOTAL rows copy SubTotal from the query instead of adding Patronal and
                // Obrera, which gives the same value.
                CuotasImssPivot t = new CuotasImssPivot();
                t.DeduccionClasificacion = a.DeduccionClasificacion;
                t.ConvenioLaboral = a.ConvenioLaboral;
                t.EncuadreProgramatico =a.EncuadreProgramatico;
                t.Proyecto = a.Proyecto;
                t.Patronal = a.Patronal;
                t.Obrera = a.Obrera;
                t.SubTotal = a.SubTotal;
                // Only the patronal and obrera sums are carried forward; the grand-total SubTotal
                // is rebuilt from them.
                p4 += a.Patronal;
                o4 += a.Obrera;
                list.Add(t);

            }


            // The TOTAL GENERAL row is appended unconditionally, so an empty input still returns
            // one row with zero amounts.
            CuotasImssPivot t4 = new CuotasImssPivot();
            t4.DeduccionClasificacion = "";
            t4.ConvenioLaboral = "TOTAL GENERAL";
            t4.EncuadreProgramatico = "";
            t4.Proyecto ="";
            t4.Patronal =p4;
            t4.Obrera = o4;
            t4.SubTotal = p4+o4;
            list.Add(t4);
            return list;
        }
        /// <summary>
        /// Builds the payroll-tax report from the loader's per-worker rows. It writes one detail
        /// row per agreement, encuadre and project, a TOTAL row after each agreement, and one TOTAL
        /// GENERAL row, with no cross-agreement subtotal block. Every row carries Impuesto fixed at
        /// 0.03, the same rate the loader's SQL multiplies into ImpuestoSobreNomina.
        /// </summary>
        public List<ImpuestosSobreNominasPivot> getImpuestosSobreNominas(List<ImpuestosSobreNominas> info)
        {
            List<ImpuestosSobreNominasPivot> list = new List<ImpuestosSobreNominasPivot>();

            // NumeroTrabajadores counts the input rows in the group; the loader returns one row
            // per distinct combination of its grouped columns, which include the worker.
            var infp2 = (from a in info
                         group a by new { a.ConvenioLaboral, a.EncuadreProgramatico, a.Proyecto } into s
                         select new
                         {
                             s.Key.ConvenioLaboral,
                             s.Key.EncuadreProgramatico,
                             s.Key.Proyecto,
                             NumeroTrabajadores=s.Count(),
                             BaseGravable = s.Sum(a => a.BaseGravable),
                             ImpuestoSobreNomina=s.Sum(a=>a.ImpuestoSobreNomina)
                         }).ToList();
           
            // Per-agreement running sums of base, worker count and tax, cleared at each TOTAL row.
            decimal bg = 0;
            decimal tr = 0;
            decimal isn = 0;
           
            string convenioanterior = "";
            int indice = 0;
            int total = infp2.Count();

            // Grand-total sums that are never cleared; they feed the TOTAL GENERAL row.
            decimal bg2 = 0;
            decimal tr2 = 0;
            decimal isn2 = 0;

            // Groups (A,E1) with 4 rows, base 10000 and tax 300, (A,E2) with 2 rows, base 5000 and
            // tax 150, and (B,E1) with 1 row, base 2000 and tax 60 produce this output. A/E1 and
            // A/E2 come first, then TOTAL A with 6, 15000 and 450, then B/E1 and TOTAL B. TOTAL
            // GENERAL closes with 7, 17000 and 510.
            foreach (var a in infp2)
            {
                indice++;
                // The first group seeds the pending agreement, so the break test does not fire on
                // it.
                if (indice == 1)
                    convenioanterior = a.ConvenioLaboral;
                // The break logic needs the same ordering as the social-security report. The
                // loader's query sorts by agreement, so each agreement's groups arrive together.
                if (convenioanterior != a.ConvenioLaboral && indice > 1)
                {
                    // Writes the finished agreement's total before this group's detail row.
                    ImpuestosSobreNominasPivot t1 = new ImpuestosSobreNominasPivot();
                    t1.ConvenioLaboral = "TOTAL " + convenioanterior;
                    t1.EncuadreProgramatico = "";
                    t1.Proyecto = "";
                    t1.NumeroTrabajadores =tr;
                    t1.BaseGravable = bg;
                    t1.ImpuestoSobreNomina = isn;
                    // The rate is a constant repeated in the total, detail and grand-total rows
                    // and in the loader's SQL, so changing it means changing every copy.
                    t1.Impuesto = (decimal).03;
                    list.Add(t1);
                    bg =0;
                    tr = 0;
                    isn = 0;
                    convenioanterior = a.ConvenioLaboral;

                }
                ImpuestosSobreNominasPivot t = new ImpuestosSobreNominasPivot();
                t.ConvenioLaboral = a.ConvenioLaboral;
                t.EncuadreProgramatico = a.EncuadreProgramatico;
                t.Proyecto = a.Proyecto;
                t.NumeroTrabajadores = a.NumeroTrabajadores;
                t.BaseGravable = a.BaseGravable;
                t.ImpuestoSobreNomina = a.ImpuestoSobreNomina;
                t.Impuesto = (decimal).03;
                list.Add(t);
                // Sums update after the break check, so this group belongs to its own agreement's
                // total.
                bg += a.BaseGravable;
                tr += a.NumeroTrabajadores;
                isn += a.ImpuestoSobreNomina;

                // Grand totals take every group once, regardless of breaks.
                bg2 += a.BaseGravable;
                tr2 += a.NumeroTrabajadores;
                isn2 += a.ImpuestoSobreNomina;
                // The last group closes the final agreement; an empty input never reaches this,
                // leaving only the TOTAL GENERAL row.
                if (indice == total)
                {

                    ImpuestosSobreNominasPivot t2 = new ImpuestosSobreNominasPivot();
                    t2.ConvenioLaboral = "TOTAL " + convenioanterior;
                    t2.EncuadreProgramatico = "";
                    t2.Proyecto = "";
                    t2.NumeroTrabajadores = tr;
                    t2.BaseGravable = bg;
                    t2.ImpuestoSobreNomina = isn;
                    t2.Impuesto = (decimal).03;
                    list.Add(t2);
                    bg = 0;
                    tr = 0;
                    isn = 0;
                    convenioanterior = a.ConvenioLaboral;
                }
            }
           
            

            // The grand-total row is appended unconditionally, holding zeros when info is empty.
            ImpuestosSobreNominasPivot t4 = new ImpuestosSobreNominasPivot();
            t4.ConvenioLaboral = "TOTAL GENERAL ";
            t4.EncuadreProgramatico ="";
            t4.Proyecto = "";
            t4.NumeroTrabajadores = tr2;
            t4.BaseGravable = bg2;
            t4.ImpuestoSobreNomina = isn2;
            t4.Impuesto = (decimal).03;
            list.Add(t4);
            return list;
        }
        /// <summary>
        /// Loads a yearly headcount and cost grid with one row per financing key, category, labor
        /// relationship and organic structure. It has twelve monthly columns each for unit cost
        /// (CUM), positions (TPM) and net pay (TNM), plus TOTALNETO across all months. The inner
        /// query aggregates per month, and the outer query spreads those months into columns.
        /// </summary>
        public List<Articulo36> getArticulo36(string fechainicio, string fechatermino) {
            // Only the year of the start date is used, and it is written into the SQL text itself,
            // while the two date strings go in as parameters.
            DateTime fi = DateTime.Parse(fechainicio);
            // The inner query works per month of the payroll's end date, over worker rows whose
            // status group is 'PARA PAGO', with no filter on EsCerrada. costoUnitario is the
            // highest daily salary times 30, so 500 a day gives 15000; TotalPlazas counts distinct
            // worker-category assignments, and Neto sums net pay. A payroll qualifies when it lies
            // inside the range, or when it ends exactly on the range end and began in the start
            // year. The outer CASE columns put month m's values in CUMm, TPMm and TNMm, with zero
            // elsewhere.
            string sql = " SELECT clavefinanciamiento,Categoria,RelacionLaboral,EstructuraOrganica,"
            + "MAX(CASE WHEN (Mes)=1 THEN costoUnitario ELSE 0 END) CUM1,"
            + "MAX(CASE WHEN (Mes)=2 THEN costoUnitario ELSE 0 END) CUM2,"
            + "MAX(CASE WHEN (Mes)=3 THEN costoUnitario ELSE 0 END) CUM3,"

+"MAX(CASE WHEN (Mes)=4 THEN costoUnitario ELSE 0 END) CUM4,"
+"MAX(CASE WHEN (Mes)=5 THEN costoUnitario ELSE 0 END) CUM5,"
+"MAX(CASE WHEN (Mes)=6 THEN costoUnitario ELSE 0 END) CUM6,"

+"MAX(CASE WHEN (Mes)=7 THEN costoUnitario ELSE 0 END) CUM7,"
+"MAX(CASE WHEN (Mes)=8 THEN costoUnitario ELSE 0 END) CUM8,"
+"MAX(CASE WHEN (Mes)=9 THEN costoUnitario ELSE 0 END) CUM9,"

+"MAX(CASE WHEN (Mes)=10 THEN costoUnitario ELSE 0 END) CUM10,"
+"MAX(CASE WHEN (Mes)=11 THEN costoUnitario ELSE 0 END) CUM11,"
+"MAX(CASE WHEN (Mes)=12 THEN costoUnitario ELSE 0 END) CUM12,"

+"SUM(CASE WHEN (Mes)=1 THEN TotalPlazas ELSE 0 END) TPM1,"
+"SUM(CASE WHEN (Mes)=2 THEN TotalPlazas ELSE 0 END) TPM2,"
+"SUM(CASE WHEN (Mes)=3 THEN TotalPlazas ELSE 0 END) TPM3,"
+"SUM(CASE WHEN (Mes)=4 THEN TotalPlazas ELSE 0 END) TPM4,"
+"SUM(CASE WHEN (Mes)=5 THEN TotalPlazas ELSE 0 END) TPM5,"
+"SUM(CASE WHEN (Mes)=6 THEN TotalPlazas ELSE 0 END) TPM6,"
+"SUM(CASE WHEN (Mes)=7 THEN TotalPlazas ELSE 0 END) TPM7,"
+"SUM(CASE WHEN (Mes)=8 THEN TotalPlazas ELSE 0 END) TPM8,"
+"SUM(CASE WHEN (Mes)=9 THEN TotalPlazas ELSE 0 END) TPM9,"
+"SUM(CASE WHEN (Mes)=10 THEN TotalPlazas ELSE 0 END) TPM10,"
+"SUM(CASE WHEN (Mes)=11 THEN TotalPlazas ELSE 0 END) TPM11,"
+"SUM(CASE WHEN (Mes)=12 THEN TotalPlazas ELSE 0 END) TPM12,"


+"SUM(CASE WHEN (Mes)=1 THEN Neto ELSE 0 END) TNM1,"
+"SUM(CASE WHEN (Mes)=2 THEN Neto ELSE 0 END) TNM2,"
+"SUM(CASE WHEN (Mes)=3 THEN Neto ELSE 0 END) TNM3,"

+"SUM(CASE WHEN (Mes)=4 THEN Neto ELSE 0 END) TNM4,"
+"SUM(CASE WHEN (Mes)=5 THEN Neto ELSE 0 END) TNM5,"
+"SUM(CASE WHEN (Mes)=6 THEN Neto ELSE 0 END) TNM6,"
+"SUM(CASE WHEN (Mes)=7 THEN Neto ELSE 0 END) TNM7,"
+"SUM(CASE WHEN (Mes)=8 THEN Neto ELSE 0 END) TNM8,"
+"SUM(CASE WHEN (Mes)=9 THEN Neto ELSE 0 END) TNM9,"

+"SUM(CASE WHEN (Mes)=10 THEN Neto ELSE 0 END) TNM10,"
+"SUM(CASE WHEN (Mes)=11 THEN Neto ELSE 0 END) TNM11,"
+"SUM(CASE WHEN (Mes)=12 THEN Neto ELSE 0 END) TNM12,"

+"SUM(Neto) TOTALNETO"
+" FROM ( "
+"SELECT  "
+"clavefinanciamiento,"
+"d.Categoria,z.RelacionLaboral,max(a.SueldoDiario)*30 as costoUnitario,COUNT( distinct a.IdConvenioLaboralTrabajadorCategoria) as TotalPlazas, month (q.FechaTermino) as Mes"
+ ",s.EstructuraOrganica,sum(a.SueldoNeto) as Neto"
+ "  FROM [Nomina_stNominaTrabajador] a"
+ "    inner join Nomina_stNomina q on q.IdNomina=a.IdNomina"
  +" inner join Convenios_stConvenioLaboralTrabajadorCategoria b"
  +" on a.IdConvenioLaboralTrabajadorCategoria=b.IdConvenioLaboralTrabajadorCategoria"
  +" inner join Plazas_stDistribucionPlazaCategoria c on b.IdDistribucionPlazaCategoria=c.IdDistribucionPlazaCategoria"
+" inner join Plazas_ctCategoria d on d.IdCategoria=c.IdCategoria"
  +" inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus"
  +" inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo"
  +" inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=d.IdRelacionConvenioLaboral"
  +"  "
  +" inner join [Catalogos_ctRelacionLaboral] z on z.IdRelacionLaboral=g.IdRelacionLaboral"
    +" inner join Catalogos_ctEstructuraOrganica s on s.IdEstructuraOrganica=b.IdEstructuraOrganica"
    +" left join [Nomina_AjustePresupuestal] r on r.IdNomina=q.IdNomina"
  +" left join [Nomina_ClaveFinanciamiento] y on r.idclavefinanciamiento=y.idclavefinanciamiento"
  +"   where"
  +"  k.EstatusNominaGrupo='PARA PAGO' "
  +" and ((q.FechaInicio>=@fechainicio and q.FechaTermino<=@fechatermino) or (q.FechaTermino=@fechatermino and year(q.FechaInicio)="+fi.Year+"))"
  +" group by clavefinanciamiento,d.Categoria,z.RelacionLaboral,s.EstructuraOrganica,month (q.FechaTermino) "
 +") AS Q"
 +" GROUP BY clavefinanciamiento,Categoria,RelacionLaboral,EstructuraOrganica";
            // DapperQuery is opened with the bdNovaEntities connection name; Dapper binds the
            // anonymous object's properties to @fechainicio and @fechatermino and maps result
            // columns to Articulo36 properties by name.
            DapperQuery qry = new DapperQuery("bdNovaEntities");
            var data = qry.connection.Query<Articulo36>(sql, new { fechainicio, fechatermino }).ToList();
            // Close runs after ToList, so every row has been read before the connection is
            // released.
            qry.Close();
            return data;
        }
        /// <summary>
        /// Loads per-worker payroll-tax rows for closed payrolls of status group 'PARA PAGO' that
        /// lie wholly inside the date range, for getImpuestosSobreNominas(List). BaseGravable is a
        /// worker's perceptions minus deductions other than ISR and IMSS, and ImpuestoSobreNomina
        /// is 3% of it: perceptions of 12000 and deductions of 2000 give a base of 10000 and a tax
        /// of 300.
        /// </summary>
        public List<ImpuestosSobreNominas> getImpuestosSobreNominas(string fechainicio, string fechatermino)
        {
            DapperQuery qry = new DapperQuery("bdNovaEntities");
            var sql = new System.Text.StringBuilder();
            // The percepciones CTE stacks signed inputs with UNION ALL. The first part adds, per
            // worker, the amount by which 1% of SUELDO perceptions exceeds DESPENSA perceptions:
            // 20000 and 150 give 200 − 150 = 50. Its WHERE repeats that comparison, so a worker
            // with no DESPENSA row gets nothing from this part, since a comparison with NULL is
            // not true. The second part adds every perception row, and the third tags deductions
            // other than ISR and IMSS as DEDUCCION, which the final SELECT subtracts.
            sql.Append(@" WITH percepciones
AS
(
SELECT 
uno.tipo,uno.ConvenioLaboral,
uno.RelacionConvenioLaboral,uno.EncuadreProgramatico,uno.Proyecto,uno.Nombre,uno.ApellidoPaterno
,uno.ApellidoMaterno,dos.PercepcionDeduccion,case when (uno.importe*.010)>dos.iMPORTE then (uno.importe*.010)-dos.iMPORTE else 0 end as Importe
,uno.IdTrabajador,uno.idEncuadreProgramatico
from (
SELECT 'PERCEPCION' AS TIPO,cl.ConvenioLaboral,
g.RelacionConvenioLaboral,q.EncuadreProgramatico,q.Proyecto,W.Nombre,W.ApellidoPaterno,W.ApellidoMaterno,t.Percepcion+' '+A.Concepto AS PercepcionDeduccion, sum (a.importe) as Importe
,P.IdTrabajador,Q.idEncuadreProgramatico
   FROM Percepciones_stNominaTrabajadorPercepciones a
  inner join Nomina_stNominaTrabajador c on c.IdNominaTrabajador=a.IdNominaTrabajador
  inner join Nomina_stNomina d on d.IdNomina=c.IdNomina
  inner join Percepciones_stPlantillaNominaPercepciones s on s.IdPlantillaNominaPercepcion=a.IdPlantillaNominaPercepcion
 inner join Percepciones_ctPercepcion t on t.IdPercepcion=s.IdPercepcion
 inner join Catalogos_ctGrupoPercepciones zz on zz.IdGrupoPercepcion=t.IdGrupoPercepcion
  inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina
  inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral
   inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus
  inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo
  inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria
  inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral
  inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica
  INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio
 inner  join Convenios_stConvenioLaboralTrabajador x on x.IdConvenioLaboralTrabajador=l.IdConvenioLaboralTrabajador
 inner join Kardex_ctTrabajador p on p.IdTrabajador=x.IdTrabajador
 inner  join Kardex_ctDatosPersonales w on w.IdKardex=p.IdKardex
  where k.EstatusNominaGrupo='PARA PAGO'   and t.Percepcion like '%SUELDO%'
AND d.EsCerrada=1 
  and (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino)
    GROUP BY cl.ConvenioLaboral,g.RelacionConvenioLaboral,q.EncuadreProgramatico,q.Proyecto,W.Nombre,W.ApellidoPaterno,W.ApellidoMaterno,t.Percepcion,A.Concepto 
,P.IdTrabajador,Q.idEncuadreProgramatico
  ) AS UNO
  LEFT JOIN (

SELECT 'PERCEPCION' AS TIPO,cl.ConvenioLaboral,
g.RelacionConvenioLaboral,q.EncuadreProgramatico,q.Proyecto,W.Nombre,W.ApellidoPaterno,W.ApellidoMaterno,t.Percepcion+' '+A.Concepto AS PercepcionDeduccion, sum(a.importe) as Importe
,P.IdTrabajador,Q.idEncuadreProgramatico
   FROM Percepciones_stNominaTrabajadorPercepciones a
  inner join Nomina_stNominaTrabajador c on c.IdNominaTrabajador=a.IdNominaTrabajador
  inner join Nomina_stNomina d on d.IdNomina=c.IdNomina
  inner join Percepciones_stPlantillaNominaPercepciones s on s.IdPlantillaNominaPercepcion=a.IdPlantillaNominaPercepcion
 inner join Percepciones_ctPercepcion t on t.IdPercepcion=s.IdPercepcion
 inner join Catalogos_ctGrupoPercepciones zz on zz.IdGrupoPercepcion=t.IdGrupoPercepcion
  inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina
  inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral
   inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus
  inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo
  inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria
  inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral
  inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica
  INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio
 inner  join Convenios_stConvenioLaboralTrabajador x on x.IdConvenioLaboralTrabajador=l.IdConvenioLaboralTrabajador
 inner join Kardex_ctTrabajador p on p.IdTrabajador=x.IdTrabajador
 inner  join Kardex_ctDatosPersonales w on w.IdKardex=p.IdKardex
  where k.EstatusNominaGrupo='PARA PAGO'   and t.Percepcion like '%DESPENSA%'
AND d.EsCerrada=1 
  and (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino)
    GROUP BY cl.ConvenioLaboral,g.RelacionConvenioLaboral,q.EncuadreProgramatico,q.Proyecto,W.Nombre,W.ApellidoPaterno,W.ApellidoMaterno,t.Percepcion,A.Concepto,Q.idEncuadreProgramatico
,P.IdTrabajador ) AS DOS ON UNO.IdTrabajador=DOS.IdTrabajador 
--AND UNO.EncuadreProgramatico=DOS.EncuadreProgramatico
  where (uno.importe*.010)>dos.iMPORTE
  
   union all 
  
SELECT 'PERCEPCION' AS TIPO,cl.ConvenioLaboral,
g.RelacionConvenioLaboral,q.EncuadreProgramatico,q.Proyecto,W.Nombre,W.ApellidoPaterno,W.ApellidoMaterno,t.Percepcion+' '+A.Concepto AS PercepcionDeduccion, a.importe
,P.IdTrabajador,Q.idEncuadreProgramatico
   FROM Percepciones_stNominaTrabajadorPercepciones a
  inner join Nomina_stNominaTrabajador c on c.IdNominaTrabajador=a.IdNominaTrabajador
  inner join Nomina_stNomina d on d.IdNomina=c.IdNomina
  inner join Percepciones_stPlantillaNominaPercepciones s on s.IdPlantillaNominaPercepcion=a.IdPlantillaNominaPercepcion
 inner join Percepciones_ctPercepcion t on t.IdPercepcion=s.IdPercepcion
 inner join Catalogos_ctGrupoPercepciones zz on zz.IdGrupoPercepcion=t.IdGrupoPercepcion
  inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina
  inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral
   inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus
  inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo
  inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria
  inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral
  inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica
  INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio
 inner  join Convenios_stConvenioLaboralTrabajador x on x.IdConvenioLaboralTrabajador=l.IdConvenioLaboralTrabajador
 inner join Kardex_ctTrabajador p on p.IdTrabajador=x.IdTrabajador
 inner  join Kardex_ctDatosPersonales w on w.IdKardex=p.IdKardex
  where k.EstatusNominaGrupo='PARA PAGO'  
AND d.EsCerrada=1 
  and (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino)

 union all 
  
  SELECT 'DEDUCCION' AS TIPO,
cl.ConvenioLaboral, g.RelacionConvenioLaboral,q.EncuadreProgramatico,q.Proyecto,W.Nombre,W.ApellidoPaterno,W.ApellidoMaterno,t.Deduccion+' '+A.Concepto AS PercepcionDeduccion, a.importe
,P.IdTrabajador,Q.idEncuadreProgramatico
   FROM Deducciones_stNominaTrabajadorDeduccion a
  inner join Nomina_stNominaTrabajador c on c.IdNominaTrabajador=a.IdNominaTrabajador
  inner join Nomina_stNomina d on d.IdNomina=c.IdNomina
  inner join Deducciones_stPlantillaNominaDeducciones s on s.IdPlantillaNominaDeduccion=a.IdPlantillaNominaDeduccion
  inner join Deducciones_ctDeduccion t on t.IdDeduccion=s.IdDeduccion
  inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina
  inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral
   inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus
  inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo
  inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria
  inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral
  inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica
  INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio
 inner  join Convenios_stConvenioLaboralTrabajador x on x.IdConvenioLaboralTrabajador=l.IdConvenioLaboralTrabajador
 inner join Kardex_ctTrabajador p on p.IdTrabajador=x.IdTrabajador
 inner  join Kardex_ctDatosPersonales w on w.IdKardex=p.IdKardex
  where k.EstatusNominaGrupo='PARA PAGO'   and t.Deduccion<>'ISR' and t.Deduccion<>'IMSS'
AND d.EsCerrada=1 
  and (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino)

  )
  
   select ConvenioLaboral,
RelacionConvenioLaboral,EncuadreProgramatico,Proyecto,Nombre,ApellidoPaterno
,ApellidoMaterno,SUM(case when TIPO='PERCEPCION' then (importe)else IMPORTE*-1 end) as BaseGravable,
SUM(case when TIPO='PERCEPCION' then (importe)else IMPORTE*-1 end)*.03 as ImpuestoSobreNomina
,IdTrabajador,idEncuadreProgramatico
	from percepciones
	group by ConvenioLaboral,
RelacionConvenioLaboral,EncuadreProgramatico,Proyecto,Nombre,ApellidoPaterno
,ApellidoMaterno
,IdTrabajador,idEncuadreProgramatico
order by ConvenioLaboral, EncuadreProgramatico");
            // Dapper maps BaseGravable, ImpuestoSobreNomina and the grouping columns onto
            // ImpuestosSobreNominas by name, with the date strings bound as parameters.
            var listado = qry.connection.Query<ImpuestosSobreNominas>(sql.ToString(), new { fechainicio, fechatermino }).ToList();
            qry.Close();
            return listado;
        }
        public List<CuotasImss> getCuotasImss(string fechainicio,string fechatermino,string tipo) {
            string conretiro = "";
            // Only when tipo is exactly the string "3" are two more sources appended: INFONAVIT
            // credit payments, and deductions whose concept contains INFONAVIT. Both are tagged
            // 'OBRERO', so the pivot puts them in the Obrera column. UNION ALL matches columns by
            // position, so these SELECTs must keep the base query's seven columns in the same
            // order.
            if(tipo=="3") conretiro= " union all SELECT cl.ConvenioLaboral,zc.TipoCredito as Concepto,'OBRERO' TipoSubDeduccion,b.importe "
    +",q.EncuadreProgramatico,q.Proyecto,zc.TipoCredito as DeduccionClasificacion " 
+"FROM  Creditos_stNominaCreditoTrabajador b "
+"inner join Nomina_stNominaTrabajador c "
+"on c.IdNominaTrabajador=b.IdNominaTrabajador inner join Nomina_stNomina d on d.IdNomina=c.IdNomina "
+"inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina "
+"inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral "
+" inner join Creditos_stCreditoTrabajador ct on ct.IdCreditoTrabajador=b.IdCreditoTrabajador"
+" inner join [Catalogos_ctTipoCredito] zc on zc.IdTipoCredito=ct.IdTipoCredito "
+"inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus "
+"inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo "
+"inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria "
+"inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica " 
+"INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio "
+"inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral "
+" "
+"where k.EstatusNominaGrupo='PARA PAGO' AND d.EsCerrada=1"
+" and zc.TipoCredito='INFONAVIT' and "
+"   (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino)"
+" "
+"UNION ALL "
+"SELECT cl.ConvenioLaboral,'INFONAVIT' as Concepto,'OBRERO' TipoSubDeduccion,b.importe "
    + ",q.EncuadreProgramatico,q.Proyecto,'INFONAVIT' as DeduccionClasificacion "
+"FROM  Deducciones_stNominaTrabajadorDeduccion b "
+"inner join Nomina_stNominaTrabajador c "
+"on c.IdNominaTrabajador=b.IdNominaTrabajador inner join Nomina_stNomina d on d.IdNomina=c.IdNomina "
+"inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina "
+"inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral "
+"inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus "
+"inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo "
+"inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria "
+"inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica " 
+"INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio "
+"inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral "
+" "
+"where k.EstatusNominaGrupo='PARA PAGO' AND d.EsCerrada=1"
+" and B.Concepto LIKE '%INFONAVIT%' "
+"   and (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino) ";


            DapperQuery qry = new DapperQuery("bdNovaEntities");
            // conretiro is spliced in after the base query's date filter and before the derived
            // table closes, so its rows are grouped and summed with the rest. "order by 1,2" sorts
            // by ConvenioLaboral, then EncuadreProgramatico, keeping each agreement's rows
            // together for the pivot's totals.
            string sql = "SELECT ConvenioLaboral,EncuadreProgramatico,Proyecto,Concepto,TipoSubDeduccion,sum(Importe) as Importe,DeduccionClasificacion" +
                @"
from (
SELECT cl.ConvenioLaboral, h.Concepto,i.TipoSubDeduccion,a.importe
,q.EncuadreProgramatico,q.Proyecto,DeduccionClasificacion

  FROM [Deducciones_stNominaTrabajadorSubDeducciones] a
  inner join Deducciones_stNominaTrabajadorDeduccion b on a.IdNominaTrabajadorDeduccion=b.IdNominaTrabajadorDeduccion
  inner join Nomina_stNominaTrabajador c on c.IdNominaTrabajador=b.IdNominaTrabajador
  inner join Nomina_stNomina d on d.IdNomina=c.IdNomina
  inner join Nomina_ctPlantillaNomina f on f.IdPlantillaNomina=d.IdPlantillaNomina
  inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral=f.IdRelacionConvenioLaboral
  inner join Deducciones_ctSubDeduccion h on h.IdSubDeduccion=a.IdSubDeduccion
  inner join Deducciones_TipoSubDeduccion i on i.IdTipoSubDeduccion=h.IdTipoSubDeduccion
  inner join Nomina_stNominaTrabajadorEstatus j on j.IdNominaTrabajadorEstatus=c.IdNominaTrabajadorEstatus
  inner join Nomina_stNominaTrabajadorEstatusGrupo k on k.IdNominaTrabajadorEstatusGrupo=j.IdNominaTrabajadorEstatusGrupo
  inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria
  inner join Catalogos_ctEstructuraOrganica m on m.IdEstructuraOrganica=l.IdEstructuraOrganica
  INNER JOIN Catalogos_ctEncuadreProgramatico q on q.idmodalidadEstudio=m.idmodalidadEstudio
    inner join [Catalogos_ctConvenioLaboral] cl on cl.IdConvenioLaboral=g.IdConvenioLaboral
inner join [Deducciones_ctSubDeduccionClasificacion]  st on st.IdSubDeduccionClasificacion=h.IdSubDeduccionClasificacion
  where k.EstatusNominaGrupo='PARA PAGO'    
AND d.EsCerrada=1 and st.IdSubDeduccionClasificacion=@tipo
  and (d.FechaInicio>=@fechainicio and d.FechaTermino<=@fechatermino) "+conretiro+@"
  ) as f
  group by ConvenioLaboral, EncuadreProgramatico, Proyecto,Concepto,TipoSubDeduccion ,DeduccionClasificacion
  order by 1,2";
            // tipo is bound as @tipo and compared with IdSubDeduccionClasificacion in SQL, while
            // the check above compares it as text.
            var data = qry.connection.Query<CuotasImss>(sql, new { fechainicio, fechatermino, tipo }).ToList();
            qry.Close();
            return data;
        }
        /// <summary>
        /// Each call creates a new context and reads the whole month catalog into a list.
        /// </summary>
        public static List<Catalogos_ctMes> GetMeses()
        {
            bdNovaEntities db = new bdNovaEntities();
            return db.Catalogos_ctMes.ToList();
        }
        /// <summary>
        /// Reads only the id and name columns of every payroll template and copies them into
        /// PlantillaNomina objects for selection lists.
        /// </summary>
        public static List<PlantillaNomina> GetPlantillaNomina() {
            bdNovaEntities db = new bdNovaEntities();
            var plantillasettings = (from p in db.Nomina_ctPlantillaNomina
                               select new
                               {
                                     p.IdPlantillaNomina,
                                    p.Plantilla
                               }).ToList();
            List<PlantillaNomina> plantillalist = new List<PlantillaNomina>();
            foreach (var g in plantillasettings) {

                PlantillaNomina p = new PlantillaNomina();
                p.IdPlantillaNomina = g.IdPlantillaNomina;
                p.Plantilla = g.Plantilla;
                plantillalist.Add(p);
            }
            return plantillalist;
        }
        /// <summary>
        /// Builds a label for every ISR group: spaces in the name become underscores, and the start
        /// and end dates are appended in parentheses, joined by an underscore, as in
        /// GRUPO_A(start_end).
        /// </summary>
        public static List<IsrGrupoString> GetIsrGrupos() {
            bdNovaEntities db = new bdNovaEntities();
            var ISRsettings = (from p in db.Configuracion_stIsrGrupo
                               select new
                               {
                                    p.IdIsrGrupo,
                                    p.IsrGrupo,
                                    p.FechaInicio,
                                    p.FechaTermino
                               }).ToList();
            List<IsrGrupoString> isrlist = new List<IsrGrupoString>();
            foreach (var g in ISRsettings) {
                IsrGrupoString isr = new IsrGrupoString();
                isr.IdIsrGrupo = g.IdIsrGrupo;
                // ToShortDateString uses the current thread's culture, so the date format inside
                // the label follows the culture settings.
                isr.IsrGrupo = g.IsrGrupo.Replace(" ", "_") + "(" + g.FechaInicio.ToShortDateString() + "_" + g.FechaTermino.ToShortDateString() + ")";
                isrlist.Add(isr);
            }
            return isrlist;
        }
        /// <summary>
        /// Pairs each fortnight with its month's name through a join on IdMes and labels it
        /// QuincenaMes followed by the month in parentheses.
        /// </summary>
        public static List<QuincenaMesString> GetQuincenaMes() {
            bdNovaEntities db = new bdNovaEntities();
            DbSet<Catalogos_ctQuincenaMes> settings = db.Catalogos_ctQuincenaMes;
            DbSet<Catalogos_ctMes> settingsmes = db.Catalogos_ctMes;

            // Typing the key selectors as expressions binds Join to Queryable.Join, so the join
            // runs in the database rather than in memory.
            System.Linq.Expressions.Expression<Func<Catalogos_ctQuincenaMes, short>> ts1 = (a) => a.IdMes;
            System.Linq.Expressions.Expression<Func<Catalogos_ctMes, short>> ts2 = (b) => b.IdMes;


            // It is an inner join, so a fortnight whose IdMes matches no month row is left out of
            // the list.
            var quincenasettings = settings.Join(settingsmes, ts1, ts2, (a, b) => new
            {
                a.IdQuincenaMes,
                a.QuincenaMes,
                b.Mes
            }).ToList();
            List<QuincenaMesString> quincenalist = new List<QuincenaMesString>();
            foreach (var g in quincenasettings)
            {
                QuincenaMesString quincena = new QuincenaMesString();
                quincena.IdQuincenaMes = g.IdQuincenaMes;
                quincena.QuincenaMes = g.QuincenaMes + "(" + g.Mes + ")";
                quincenalist.Add(quincena);
            }
            return quincenalist;
        }
    }
}
