/*
 * Tests POA calendar programming, the HTML of a calendar cell and role selection. BasePoa swaps
 * four DbSets of bdNovaEntities for TablaPoa lists. Programacion injects it into the controller's
 * private db field and seeds the shared calendar element and the twelve months. Indicador then
 * adds an indicator with its first months already programmed; it writes into the static bd, so it
 * must run after Programacion. Firmado builds a signed session with chosen roles for the role
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Nova.Controllers.Poa.PoaProgramacion;
using Nova.Controllers.Poa.Productos;
using Nova.Models;
using Xunit;

namespace Nova.Tests
{
    /// <summary>
    /// Tabla en memoria en lugar de un DbSet de SQL Server (Find por la llave que se le da).
    /// </summary>
    class TablaPoa<T> : DbSet<T>, IQueryable<T> where T : class
    {
        /// <summary>
        /// Public so tests can seed and count rows directly.
        /// </summary>
        public readonly List<T> Filas = new List<T>();
        readonly Func<T, object> llave;
        public TablaPoa(Func<T, object> llave) { this.llave = llave; }
        /// <summary>
        /// Key and first value are compared as Int64, so short, int and long keys all match; any
        /// further values are ignored, and no match gives null.
        /// </summary>
        public override T Find(params object[] valores) { return Filas.FirstOrDefault(f => Convert.ToInt64(llave(f)) == Convert.ToInt64(valores[0])); }
        public override T Add(T fila) { Filas.Add(fila); return fila; }
        public override T Remove(T fila) { Filas.Remove(fila); return fila; }
        /// <summary>
        /// Queries over the set run as LINQ to Objects against Filas, so added rows are visible at
        /// once, before any SaveChanges.
        /// </summary>
        IQueryable<T> Consulta { get { return Filas.AsQueryable(); } }
        Type IQueryable.ElementType { get { return typeof(T); } }
        Expression IQueryable.Expression { get { return Consulta.Expression; } }
        IQueryProvider IQueryable.Provider { get { return Consulta.Provider; } }
        IEnumerator<T> IEnumerable<T>.GetEnumerator() { return Filas.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return Filas.GetEnumerator(); }
    }

    /// <summary>
    /// bdNovaEntities con las tablas del POA en memoria; al guardar liga cada renglón del calendario
    /// con su elemento, como lo hace EF.
    /// </summary>
    class BasePoa : bdNovaEntities
    {
        public readonly TablaPoa<Poa_Indicadores> Indicadores = new TablaPoa<Poa_Indicadores>(f => f.IdIndicadores);
        public readonly TablaPoa<Poa_Calendario> Calendario = new TablaPoa<Poa_Calendario>(f => f.IdCalendario);
        public readonly TablaPoa<Poa_CalendarioElemento> Elementos = new TablaPoa<Poa_CalendarioElemento>(f => f.IdCalendarioElemento);
        public readonly TablaPoa<Catalogos_ctMes> Meses = new TablaPoa<Catalogos_ctMes>(f => f.IdMes);
        /// <summary>
        /// Counts SaveChanges calls; tests use it to tell a rejected submission, which saves
        /// nothing, from an accepted one.
        /// </summary>
        public int Guardados;
        public override DbSet<Poa_Indicadores> Poa_Indicadores { get { return Indicadores; } }
        public override DbSet<Poa_Calendario> Poa_Calendario { get { return Calendario; } }
        public override DbSet<Poa_CalendarioElemento> Poa_CalendarioElemento { get { return Elementos; } }
        public override DbSet<Catalogos_ctMes> Catalogos_ctMes { get { return Meses; } }
        public override int SaveChanges()
        {
            // First throws if a row names an element missing from Elementos, so element 1 must be
            // seeded before anything is saved.
            foreach (var c in Calendario.Filas)
                c.Poa_CalendarioElemento = Elementos.Filas.First(e => e.IdCalendarioElemento == c.IdCalendarioElemento);
            // Returns the running save count, not a number of changed rows.
            return ++Guardados;
        }
    }

    public class PoaTests
    {
        /// <summary>
        /// Replaced by each Programacion call, so helpers and assertions always see the base of the
        /// latest controller.
        /// </summary>
        static BasePoa bd;
        /// <summary>
        /// The single element, id 1, that every seeded calendar row points to.
        /// </summary>
        static readonly Poa_CalendarioElemento programado = new Poa_CalendarioElemento { IdCalendarioElemento = 1, CalendarioElemento = "Programado" };

        // Controlador de programación sobre la base en memoria, con una petición como la de MVC.
        static PoaProgramacionController Programacion()
        {
            HttpContext.Current = null;
            bd = new BasePoa();
            var controlador = new PoaProgramacionController();
            // The controller keeps its context in a private field named db; if that field were
            // renamed, GetField would return null and this line would throw.
            typeof(PoaProgramacionController).GetField("db", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(controlador, bd);
            bd.Elementos.Add(programado);
            // Names come from es-MX, so month 12 is "diciembre"; the form test compares it
            // ignoring case.
            for (short m = 1; m <= 12; m++) bd.Meses.Add(new Catalogos_ctMes { IdMes = m, Mes = CultureInfo.GetCultureInfo("es-MX").DateTimeFormat.GetMonthName(m) });
            Contexto.Nuevo("ana@escuela.example");
            Contexto.Accion(controlador, "Create");
            // UrlHelper needs the RequestContext that the Contexto calls above leave on the
            // controller, so this line must follow them.
            controlador.Url = new UrlHelper(controlador.ControllerContext.RequestContext, new RouteCollection());
            return controlador;
        }

        /// <summary>
        /// Adds an indicator whose navigation chain ends in the given element type, and programs
        /// months 1 to programados with value 1 each. Calendar ids are id × 100 + month, so
        /// indicator 3, month 2 gets 302. The denominator is always 10.
        /// </summary>
        static Poa_Indicadores Indicador(int id, string frecuencia, string tipo, decimal meta, int programados, string elemento = "Componente")
        {
            var indicador = new Poa_Indicadores
            {
                IdIndicadores = id, MetaAnual = meta, MetaAnualDenominador = 10,
                Poa_FrecuenciaMedicionIndicador = new Poa_FrecuenciaMedicionIndicador { FrecuenciaMedicion = frecuencia },
                Poa_TipoIndicador = new Poa_TipoIndicador { TipoIndicador = tipo },
                Poa_SentidoIndicador = new Poa_SentidoIndicador { SentidoIndicador = "Ascendente" },
                Poa_Mir = new Poa_Mir { Poa_ProyectoArbol = new Poa_ProyectoArbol { Poa_TipoElementoObjetivos = new Poa_TipoElementoObjetivos { TipoElementoObjetivos = elemento } } },
            };
            bd.Indicadores.Add(indicador);
            for (short m = 1; m <= programados; m++)
                bd.Calendario.Add(new Poa_Calendario { IdCalendario = id * 100 + m, IdIndicadores = id, IdMes = m, Valor = 1, IdCalendarioElemento = 1, Poa_CalendarioElemento = programado, Catalogos_ctMes = bd.Meses.Find(m) });
            return indicador;
        }

        static string Rechazo(ActionResult r)
        {
            // Rejections come back as a Tuple<bool, string>; any other payload, such as the
            // success object, gives null.
            var t = ((JsonResult)r).Data as Tuple<bool, string>;
            return t == null ? null : t.Item2;
        }

        // Envía la forma de programación como la primera de la petición y da el mensaje del rechazo.
        static string Programar(PoaProgramacionController c, int id, short mes, decimal valor)
        {
            // Clears errors left on the same controller by an earlier submission.
            c.ModelState.Clear();
            return Rechazo(c.Create(new Poa_CalendarioAux { PoaCalendario = new Poa_Calendario { IdIndicadores = id, IdMes = mes, IdCalendarioElemento = 1, Valor = valor } }));
        }

        [Fact]
        public void FormaDeProgramacionSegunFrecuencia()
        {
            var c = Programacion();
            // Eleven months at 1 each against a meta of 20 leave 20 − 11 = 9, which the form for
            // month 12 proposes.
            Indicador(1, "Mensual", "Acumulativo", 20, 11);
            Indicador(2, "Anual", "Acumulativo", 20, 1);
            Indicador(3, "Quincenal", "Acumulativo", 20, 0);

            // Falta un mes: propone lo que resta de la meta anual.
            var forma = (Poa_CalendarioAux)((PartialViewResult)c.Create(1, 12)).Model;
            Assert.True(forma.Warning);
            Assert.Equal(9m, forma.PoaCalendario.Valor);
            Assert.Equal("Diciembre", forma.Mes, true);
            Assert.Contains("total mensual", forma.MsgError);

            // The annual indicator already holds its month-1 value, so asking for month 3 is an
            // error whose message names enero.
            forma = (Poa_CalendarioAux)((PartialViewResult)c.Create(2, 3)).Model;
            Assert.True(forma.Error);
            Assert.Contains("enero", forma.MsgError);

            // Quincenal is reported through MsgError rather than by throwing.
            Assert.Equal("Frecuencia medición no implementada", ((Poa_CalendarioAux)((PartialViewResult)c.Create(3, 1)).Model).MsgError);
        }

        [Fact]
        public void ProgramacionValidaContraMetaYFrecuencia()
        {
            var c = Programacion();
            // Indicator 1 already has four rows, which is full for a quarterly indicator.
            // Indicator 2 has three rows summing 3, so adding 8 makes 11, over the meta of 10.
            Indicador(1, "Trimestral", "Acumulativo", 10, 4);
            Indicador(2, "Trimestral", "Acumulativo", 10, 3);
            // One row of 1 plus a base line of 2: adding 6 gives 9, short of 10; adding 7 gives
            // exactly 10.
            Indicador(3, "Semestral", "Incremental", 10, 1).LineaBase = 2;
            // A descending average indicator may not be programmed above its meta, so 11 against
            // 10 is refused.
            Indicador(4, "Anual", "Promedio", 10, 0).Poa_SentidoIndicador.SentidoIndicador = "Descendente";

            Assert.Equal("Valores trimestrales ya regsitrados.", Programar(c, 1, 12, 1));
            Assert.Contains("rebasa la meta anual", Programar(c, 2, 12, 8));
            // Último semestre de un incremental: lo programado más la línea base debe dar la meta.
            Assert.Contains("no cumple con la meta anual", Programar(c, 3, 12, 6));
            Assert.Contains("sentido del indicador", Programar(c, 4, 12, 11));
            // None of the four rejections saved or added a row: 4 + 3 + 1 + 0 seeded rows remain.
            Assert.Equal(0, bd.Guardados);
            Assert.Equal(8, bd.Calendario.Filas.Count);

            // With 7 the incremental indicator meets its meta, Create returns success and
            // SaveChanges runs once.
            Assert.Null(Programar(c, 3, 12, 7));
            Assert.Equal(1, bd.Guardados);
        }

        [Fact]
        public void ProgramarActividadRecalculaSuComponente()
        {
            var c = Programacion();
            var componente = Indicador(1, "Mensual", "Acumulativo", 100, 0);
            Indicador(2, "Mensual", "Acumulativo", 12, 0, "Actividad").IdIndicadorComponente = 1;
            // Both activities point to component 1, which starts with no rows; indicator 3 already
            // has months 1 and 2 at 1 each.
            Indicador(3, "Mensual", "Acumulativo", 12, 2, "Actividad").IdIndicadorComponente = 1;

            var r = (JsonResult)c.Create(new Poa_CalendarioAux { PoaCalendario = new Poa_Calendario { IdIndicadores = 2, IdMes = 2, IdCalendarioElemento = 1, Valor = 3 } });
            Assert.Equal(true, r.Data.GetType().GetProperty("success").GetValue(r.Data));

            // Acumulativo: lo programado por sus actividades en el mes sobre el denominador, en %.
            var mes = bd.Calendario.Filas.Single(f => f.IdIndicadores == componente.IdIndicadores);
            Assert.Equal(2, mes.IdMes);
            // Month 2 sums the activities' values, 3 new plus 1 seeded, over the denominator 10: 4
            // / 10 = 40 %.
            Assert.Equal(40m, mes.Valor);
        }

        /// <summary>
        /// One activity row with January programmed at 4 and nothing done, and February programmed
        /// at 2 with 1 done.
        /// </summary>
        static CalendarioIndicadores Fila()
        {
            return new CalendarioIndicadores
            {
                IdIndicadores = 15, TipoElementoObjetivos = "Actividad", HabilitadoRealizado = true, HabilitadoPresupuesto = true, AñoVigente = 2024,
                ProgramadoEne = 4, RealizadoEne = 0.00m, ProgramadoFeb = 2, RealizadoFeb = 1, AvanceFeb = 25, IdCalendarioProgFeb = 7, ViaticosPasajesFeb = "V: 10 P: 20@9|",
            };
        }

        /// <summary>
        /// Renders one month cell through a DevExpress template container holding the row, with the
        /// Administrador role.
        /// </summary>
        static string Celda(CalendarioIndicadores fila, int mes)
        {
            var contenedor = new DevExpress.Web.GridViewDataItemTemplateContainer { DataItem = fila };
            return PoaCalendario.CrearFilaCalendario(mes.ToString(), Nova.Libraries.Meses.NombreAbreviadoMayusculaPrimerLetra(mes), contenedor, "Administrador");
        }

        [Fact]
        public void CeldaDelCalendarioPorMes()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            // Fixing es-MX keeps number text such as "50 %" stable across machines; the previous
            // culture is restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            try
            {
                // Enero sin realizar: compara lo programado y lo realizado de los meses hasta él.
                string enero = Celda(Fila(), 1);
                Assert.Contains("id='15-1'", enero);
                Assert.Contains("Meta No Cumplida", enero);
                Assert.Contains("id='pres_15-1'", enero);
                // An editable activity with nothing programmed gets the add-programming button.
                Assert.Contains("btnaddprogramacion", Celda(new CalendarioIndicadores { IdIndicadores = 15, TipoElementoObjetivos = "Actividad", EsEditable = true }, 1));

                // Febrero: avance acumulado, avance del mes (1 de 2 = 50 %) y un registro de viáticos.
                string febrero = Celda(Fila(), 2);
                Assert.DoesNotContain("Meta No Cumplida", febrero);
                Assert.Contains("25 %", febrero);
                // The pattern accepts 50, 50.0, 50.00 and so on, so the decimal digits printed for
                // 1 / 2 do not matter.
                Assert.Matches(@"Mes <i class='fa fa-eye'></i> <span style=color:red;class='bold '>50(\.0+)? %", febrero);
                Assert.Contains("<span class='bold theme-font'>V: 10 P: 20</span>", febrero);
                // The number after @ in ViaticosPasajesFeb becomes data-id, and the text before it
                // is shown in bold.
                Assert.Contains("data-id='9'", febrero);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        /// <summary>
        /// Signs in a user whose relación laboral is BASE and whose menu roles are exactly the
        /// names given.
        /// </summary>
        static void Firmado(params string[] roles)
        {
            Contexto.Nuevo("ana@escuela.example");
            Contexto.CachePermisos();
            HttpContext.Current.Session["Usuario"] = new Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria
            {
                Plazas_stDistribucionPlazaCategoria = new Seguridad.Plazas_stDistribucionPlazaCategoria { Plazas_ctCategoria = new Seguridad.Plazas_ctCategoria { Convenios_stRelacionConvenioLaboral = new Seguridad.Convenios_stRelacionConvenioLaboral { Catalogos_ctRelacionLaboral = new Seguridad.Catalogos_ctRelacionLaboral { RelacionLaboral = "BASE" } } } },
            };
            HttpContext.Current.Session["Roles"] = roles.Select(r => new Seguridad.MenuItem { RoleName = r }).ToList();
        }

        [Fact]
        public void RolEnElPoaYPaginaDeProductosPorRol()
        {
            Firmado("MstAdministrador");
            Assert.Equal("Administrador", new PoaMir().setRol());
            // As in Programacion, the controller is built while HttpContext.Current is null, and
            // the signed session is then set up again for Index to read.
            HttpContext.Current = null;
            var productos = new PoaProductosPresupuestadosMesesController();
            Firmado("MstAdministrador");
            // An administrator's Index redirects to Admin; without the role, Admin sends the user
            // back to Index.
            Assert.Equal("Admin", ((RedirectToRouteResult)productos.Index()).RouteValues["action"]);

            // Sin el rol: "Usuario" si su relación laboral es BASE, "Responsable" si es MANDO MEDIO; la página sin filtros de administrador.
            Firmado();
            Assert.Equal("Usuario", new PoaMir().setRol());
            Assert.IsType<ViewResult>(productos.Index());
            Assert.Equal("Index", ((RedirectToRouteResult)productos.Admin()).RouteValues["action"]);
            ((Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria)HttpContext.Current.Session["Usuario"]).Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral = "MANDO MEDIO";
            Assert.Equal("Responsable", new PoaMir().setRol());
        }
    }
}
