/*
 * Handles monthly scheduling of planned ("Programado") values for a POA indicator. The GET Create
 * counts the indicator's existing planned rows against the number of slots its measurement
 * frequency allows, and builds a form model that carries a warning, an error or a prefilled
 * remaining value. POST Create and Edit check the value against the annual goal according to the
 * indicator type, then save it. When the indicator belongs to an "Actividad" that has a parent
 * component indicator, they call actualizacalendariocomponente to recompute that component's value
 * for the same month. actualizacalendariocomponentedesdecomponente rebuilds a component's whole
 * calendar for one element from its child activities. Every action shares the single context field
 * db, and replies with JSON through JsonView or a Tuple<bool,string>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using Nova.Models;

namespace Nova.Controllers.Poa.PoaProgramacion
{
    public class PoaProgramacionController : BaseController
    {
        /// <summary>
        /// ASP.NET MVC creates a controller per request, so this context and the entities it tracks
        /// live for one request. The helper methods call SaveChanges on this same context, so their
        /// writes take part in whatever transaction scope the caller opened.
        /// </summary>
        bdNovaEntities db = new bdNovaEntities();

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// ActionName maps this method to POST Delete, so it cannot clash with a GET Delete
        /// signature. It removes one calendar row and does not recompute any component indicator,
        /// unlike Create and Edit.
        /// </summary>
        [HttpPost, ActionName("Delete")]
        public ActionResult DeleteConfirmed(int id)
        {
            try
            {

                // If no row has this id, Find returns null and Remove throws; the catch turns
                // that, or any save failure, into a (false, message) tuple.
                Poa_Calendario poa_Calendario = db.Poa_Calendario.Find(id);
                db.Poa_Calendario.Remove(poa_Calendario);
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                return Json(new Tuple<bool, string>(false, ex.GetOriginalException().Message));
            }
            // Nothing in this action adds model errors, so the success flag depends only on
            // binding of id. The URL sends the client back to PoaCalendario Index.
            return JsonView(ModelState.IsValid, "Se ha eliminado la programación exitosamente", null, null, Url.Action("Index", "PoaCalendario"));
        }


        /// <summary>
        /// Builds the partial form for adding one planned value. The query-string values Proyecto,
        /// Anio and ResumenNarrativo are only echoed into the view model.
        /// </summary>
        public ActionResult Create(int id = 0, int IdMes = 0, string Proyecto = "", string Anio = "", string ResumenNarrativo = "", string Elemento = "")
        {
            Poa_Indicadores modelo = new Poa_Indicadores();
            Poa_Calendario tabla = new Poa_Calendario();
            Poa_CalendarioAux indi = new Poa_CalendarioAux();

            // id must name an existing indicator, because its navigation properties (calendar,
            // frequency, type) are read below without a null check.
            modelo = db.Poa_Indicadores.Find(id);

            // Looks up the key of the "Programado" element, which is stamped on the new row
            // further down. The catalog must contain that element, or FirstOrDefault yields null
            // and the property access throws.
            int idcalendario = db.Poa_CalendarioElemento.Where(x => x.CalendarioElemento == "Programado").FirstOrDefault().IdCalendarioElemento;
            indi.PoaCalendario = modelo.Poa_Calendario.Where(f => f.IdIndicadores == id).FirstOrDefault();
            indi.Indicador = modelo.Indicador;
            List<Poa_Calendario> programados = new List<Poa_Calendario>();
            // Holds the planned rows already saved for this indicator. Their count decides which
            // frequency branch fires, and their sum gives the remaining amount.
            programados = db.Poa_Calendario.Where(c => c.IdIndicadores == id && c.Poa_CalendarioElemento.CalendarioElemento == "Programado").ToList();

            int countenrebaano = programados.Count();
            decimal enrebaano = programados.Sum(x => x.Valor);
            decimal metaanual = modelo.MetaAnual;
            string fmedicion = modelo.Poa_FrecuenciaMedicionIndicador.FrecuenciaMedicion;
            string ftindiacdor = modelo.Poa_TipoIndicador.TipoIndicador;
            indi.MetaAnual = metaanual;
            indi.FrecuenciaMedicionIndicador = fmedicion;
            indi.TipoIndicador = ftindiacdor;
            indi.MsgError = "";

            string msg = "";
            // Each frequency has a fixed number of slots: Anual 1, Mensual 12, Bimestral 6,
            // Trimestral 4, Semestral 2. When exactly one slot is left, Valor is prefilled with
            // the goal minus what is already planned, and a warning is shown. Example: Mensual
            // with goal 1,200 and eleven saved rows summing to 1,100 gives Valor 100. When every
            // slot is used, the saved months and values are listed and Error is set. With more
            // than one slot free, no message is set and Valor stays 0.
            switch (modelo.Poa_FrecuenciaMedicionIndicador.FrecuenciaMedicion)
            {
                // Anual has one slot: with no row yet, the whole annual goal is proposed.
                // Otherwise the value and month of the existing row are reported.
                case "Anual":
                    if (countenrebaano < 1)
                    {
                        indi.MsgError = "Meta anual por guardar, <strong> recuerde que NO podrá eliminar </strong> el registro una vez guardado. Meta anual programada: <strong>" + string.Format("{0:N}", metaanual) + "</strong>";
                        tabla.Valor = metaanual;
                        indi.Warning = true;
                    }
                    else
                    {
                        string nomMes = programados.Select(x => x.Catalogos_ctMes.Mes).FirstOrDefault();
                        indi.MsgError = "Meta anual registrada <strong>( " + string.Format("{0:N}", enrebaano) + " ) </strong>en el mes de <strong>" + nomMes + "</strong>";
                        indi.Error = true;
                    }
                    break;
                case "Mensual":
                    if (countenrebaano == 11)
                    {
                        indi.MsgError = "Meta mensual por calendarizar en su totalidad, <strong> recuerde que NO podrá eliminar </strong> los registros una vez guardados.</strong>";
                        indi.MsgError = indi.MsgError + "<p>Usted lleva acumulado: <strong>" + string.Format("{0:N}", enrebaano) + "</strong> de un total mensual: <strong>" + string.Format("{0:N}", metaanual) + "</strong></p>";
                        indi.Warning = true;
                        tabla.Valor = metaanual - enrebaano;
                    }
                    else if (countenrebaano >= 12)
                    {
                        msg = "Meta mensual calendarizada en su totalidad.";
                        foreach (var item in programados)
                        {
                            msg = msg + "<p style='color:black'><strong> " + item.Catalogos_ctMes.Mes + " --- " + string.Format("{0:N}", item.Valor) + "</strong></p>";
                        }

                        indi.MsgError = msg;
                        indi.Error = true;
                    }
                    break;
                // Same pattern as Mensual with six slots: the fifth saved row triggers the
                // last-slot warning, and six or more rows block entry.
                case "Bimestral":
                    if (countenrebaano == 5)
                    {
                        indi.MsgError = "Meta bimestral por calendarizar en su totalidad, <strong> recuerde que NO podrá eliminar </strong> los registros una vez guardados.</strong>";
                        indi.MsgError = indi.MsgError + "<p>Usted lleva acumulado: <strong>" + string.Format("{0:N}", enrebaano) + "</strong> de un total bimestral: <strong>" + string.Format("{0:N}", metaanual) + "</strong></p>";
                        indi.Warning = true;
                        tabla.Valor = metaanual - enrebaano;
                    }
                    else if (countenrebaano >= 6)
                    {
                        msg = "Meta bimestral calendarizada en su totalidad.";
                        foreach (var item in programados)
                        {
                            msg = msg + "<p style='color:black'><strong> " + item.Catalogos_ctMes.Mes + " --- " + string.Format("{0:N}", item.Valor) + "</strong></p>";
                        }

                        indi.MsgError = msg;
                        indi.Error = true;
                    }
                    break;

                // Four slots: three saved rows mean this entry is the last one.
                case "Trimestral":
                    if (countenrebaano == 3)
                    {
                        indi.MsgError = "Meta trimestral por calendarizar en su totalidad, <strong> recuerde que NO podrá eliminar </strong> los registros una vez guardados.</strong>";
                        indi.MsgError = indi.MsgError + "<p>Usted lleva acumulado: <strong>" + string.Format("{0:N}", enrebaano) + "</strong> de un total trimestral: <strong>" + string.Format("{0:N}", metaanual) + "</strong></p>";
                        indi.Warning = true;
                        tabla.Valor = metaanual - enrebaano;
                    }
                    else if (countenrebaano >= 4)
                    {
                        msg = "Meta trimestral calendarizada en su totalidad.";
                        foreach (var item in programados)
                        {
                            msg = msg + "<p style='color:black'><strong> " + item.Catalogos_ctMes.Mes + " --- " + string.Format("{0:N}", item.Valor) + "</strong></p>";
                        }

                        indi.MsgError = msg;
                        indi.Error = true;
                    }

                    break;
                // Two slots: one saved row means this entry is the last one.
                case "Semestral":
                    if (countenrebaano == 1)
                    {
                        indi.MsgError = "Meta semestral por calendarizar en su totalidad, <strong> recuerde que NO podrá eliminar </strong> los registros una vez guardados.</strong>";
                        indi.MsgError = indi.MsgError + "<p>Usted lleva acumulado: <strong>" + string.Format("{0:N}", enrebaano) + "</strong> de un total semestral: <strong>" + string.Format("{0:N}", metaanual) + "</strong></p>";
                        indi.Warning = true;
                        tabla.Valor = metaanual - enrebaano;
                    }
                    else if (countenrebaano >= 2)
                    {
                        msg = "Meta semestral calendarizada en su totalidad.";
                        foreach (var item in programados)
                        {
                            msg = msg + "<p style='color:black'><strong> " + item.Catalogos_ctMes.Mes + " --- " + string.Format("{0:N}", item.Valor) + "</strong></p>";
                        }

                        indi.MsgError = msg;
                        indi.Error = true;
                    }
                    break;
                // Any frequency text other than the five handled above blocks entry.
                default:
                    indi.MsgError = "Frecuencia medición no implementada";
                    indi.Error = true;
                    break;
            }

            // IdMes comes from the query string and is stored as a 16-bit value. It must match a
            // row in Catalogos_ctMes, because the month name is read from Find's result without a
            // null check.
            tabla.IdMes = Convert.ToInt16(IdMes);
            tabla.IdCalendarioElemento = Convert.ToInt16(idcalendario);
            tabla.IdIndicadores = id;
            // Replaces the calendar assigned earlier, so the view always receives the new unsaved
            // row with the month, element and indicator keys set.
            indi.PoaCalendario = tabla;
            indi.Año = Anio;
            indi.Mes = db.Catalogos_ctMes.Find(tabla.IdMes).Mes;
            indi.ResumenNarrativo = ResumenNarrativo;
            indi.Proyecto = Proyecto;
            return PartialView(indi);
        }

        // Para protegerse de ataques de publicación excesiva, habilite las propiedades específicas a las que desea enlazarse. Para obtener 
        // más detalles, vea https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create([Bind(Include = "Proyecto,Año,ResumenNarrativo,PoaCalendario,Poa_Indicadores,Poa_FrecuenciaMedicionIndicador")] Poa_CalendarioAux poa_Calendario)
        {
            // Runs three independent checks that add errors to ModelState: remaining slots, value
            // rules by indicator type, and slot overflow. It saves only when none of them failed.
            // Only the bound PoaCalendario supplies keys and Valor, and its IdIndicadores must
            // name an existing indicator.
            List<Poa_Calendario> programados = new List<Poa_Calendario>();
            Poa_Indicadores indi = new Poa_Indicadores();
            programados = db.Poa_Calendario.Where(c => c.IdIndicadores == poa_Calendario.PoaCalendario.IdIndicadores && c.Poa_CalendarioElemento.CalendarioElemento == "Programado").ToList();
            string error = "";
            int countenrebaano = programados.Count();
            indi = db.Poa_Indicadores.Find(poa_Calendario.PoaCalendario.IdIndicadores);

            decimal enrebaano = programados.Sum(x => x.Valor);
            decimal metaanual = db.Poa_Indicadores.Find(poa_Calendario.PoaCalendario.IdIndicadores).MetaAnual;
            // cumplemeta becomes true when the value being saved fills the last slot of the
            // frequency. For example, with Trimestral and three rows already saved, this is the
            // fourth and final row.
            bool cumplemeta = false;
            int limite = 0;
            switch (indi.Poa_FrecuenciaMedicionIndicador.FrecuenciaMedicion)
            {
                case "Anual":
                    limite = 1;
                    if (countenrebaano == 0) cumplemeta = true;
                    break;
                case "Mensual":
                    limite = 12;
                    if (countenrebaano == 11) cumplemeta = true;
                    break;
                case "Bimestral":
                    limite = 6;
                    if (countenrebaano == 5) cumplemeta = true;
                    break;
                case "Trimestral":
                    limite = 4;
                    if (countenrebaano == 3) cumplemeta = true;
                    break;
                case "Semestral":
                    limite = 2;
                    if (countenrebaano == 1) cumplemeta = true;
                    break;
            }

            // Acumulativo rejects any value that would push the running total past the annual
            // goal. Example: goal 100, saved 70, new 40 gives 110 > 100, so it is rejected. Types
            // not listed here pass this step unchecked.
            switch (indi.Poa_TipoIndicador.TipoIndicador)
            {
                case "Acumulativo":
                    if ((enrebaano + poa_Calendario.PoaCalendario.Valor) > metaanual)
                        ModelState.AddModelError("MsgError", "El valor que intenta guardar [" + string.Format("{0:N}", poa_Calendario.PoaCalendario.Valor) + " ] rebasa la meta anual registrada " + string.Format("{0:N}", metaanual) + ".");
                    break;
                // For Promedio each value stands alone: an Ascendente indicator needs value ≥
                // goal, and a Descendente one needs value ≤ goal. Any other direction text is an
                // error, and a missing direction entity makes the property access throw.
                case "Promedio":
                    decimal valor = poa_Calendario.PoaCalendario.Valor;
                    if (indi.Poa_SentidoIndicador.SentidoIndicador == "Ascendente")
                    {
                        if (valor < metaanual)
                        {
                            ModelState.AddModelError("MsgError", "El valor que intenta guardar [" + string.Format("{0:N}", poa_Calendario.PoaCalendario.Valor) + " ] no es válido según el sentido del indicador " + string.Format("{0:N}", metaanual) + ".");
                        }
                    }
                    else
                        if (indi.Poa_SentidoIndicador.SentidoIndicador == "Descendente")
                    {
                        if (valor > metaanual)
                        {
                            ModelState.AddModelError("MsgError", "El valor que intenta guardar [" + string.Format("{0:N}", poa_Calendario.PoaCalendario.Valor) + " ] no es válido según el sentido del indicador " + string.Format("{0:N}", metaanual) + ".");
                        }
                    }
                    else
                    {
                        ModelState.AddModelError("MsgError", "El indicador que intenta guardar no tiene definido un SENTIDO, revise su información");
                    }
                    break;
                case "Incremental":
                    if ((enrebaano + indi.LineaBase + poa_Calendario.PoaCalendario.Valor) != metaanual && cumplemeta == true)
                    {
                        ModelState.AddModelError("MsgError", "El valor que intenta guardar [" + string.Format("{0:N}", poa_Calendario.PoaCalendario.Valor) + " ] no cumple con la meta anual registrada según el tipo de indicador " + string.Format("{0:N}", metaanual) + ".");
                    }
                    break;
            }

            // Rejects a save when every slot for the frequency is already taken; an unknown
            // frequency is rejected here as well.
            switch (indi.Poa_FrecuenciaMedicionIndicador.FrecuenciaMedicion)
            {
                case "Anual":
                    if (countenrebaano >= 1)
                        ModelState.AddModelError("MsgError", "Meta anual registrada");
                    break;
                case "Mensual":
                    if (countenrebaano >= 12)
                        ModelState.AddModelError("MsgError", "Valores mensuales ya regsitrados.");
                    break;
                case "Bimestral":
                    if (countenrebaano >= 6)
                        ModelState.AddModelError("MsgError", "Valores bimestrales ya regsitrados.");
                    break;
                case "Trimestral":
                    if (countenrebaano >= 4)
                        ModelState.AddModelError("MsgError", "Valores trimestrales ya regsitrados.");
                    break;
                case "Semestral":
                    if (countenrebaano >= 2)
                        ModelState.AddModelError("MsgError", "Valores semestrales ya regsitrados.");
                    break;
                default:
                    ModelState.AddModelError("MsgError", "Frecuencia medición no implementada");
                    break;
            }
            if (ModelState.IsValid)
            {
                try
                {
                    // SaveChanges fills in the generated IdCalendario, which the success response
                    // returns. This insert runs without a transaction scope, so it stays committed
                    // even if the component recompute below throws.
                    db.Poa_Calendario.Add(poa_Calendario.PoaCalendario);
                    db.SaveChanges();
                    // Saving the row first means the component recompute already sees the new
                    // value in its sums. Only Actividad indicators linked to a component trigger
                    // the recompute.
                    if(indi.Poa_Mir.Poa_ProyectoArbol.Poa_TipoElementoObjetivos.TipoElementoObjetivos=="Actividad")
                    {
                        if(indi.IdIndicadorComponente!=null)
                        {
                            var icomponente = db.Poa_Indicadores.Find(indi.IdIndicadorComponente);
                            actualizacalendariocomponente(icomponente, poa_Calendario.PoaCalendario, "Programado");
                        }
                    }
                }
                catch (Exception ex)
                {
                    return Json(new Tuple<bool, string>(false, ex.GetOriginalException().Message));
                }
                return JsonView(ModelState.IsValid, "Se ha grabado la programación exitosamente", null, null, Url.Action("Index", "PoaCalendario"), poa_Calendario.PoaCalendario.IdCalendario.ToString());
            }


            // Gathers every ModelState message into one string joined by "; " for the failure
            // tuple.
            error = string.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
            return Json(new Tuple<bool, string>(false, error));


        }

        /// <summary>
        /// Returns the edit partial for one calendar row. A missing id or row only adds model
        /// errors, and the view then receives a null model.
        /// </summary>
        public PartialViewResult Edit(int? id)
        {
            if (id == null)
            {
                ModelState.AddModelError("Valor", "id Campo requerido");
            }
            Poa_Calendario poa_Calendario = db.Poa_Calendario.Find(id);
            if (poa_Calendario == null)
            {


                ModelState.AddModelError("Valor", "No existen valores");
            }

            return PartialView(poa_Calendario);
        }

        // Para protegerse de ataques de publicación excesiva, habilite las propiedades específicas a las que desea enlazarse. Para obtener 
        // más detalles, vea https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit([Bind(Include = "IdCalendario,IdCalendarioElemento,IdIndicadores,IdMes,Observacion,Valor,Catalogos_ctMes,Poa_CalendarioElemento,Poa_Indicadores")] Poa_Calendario poa_Calendario)
        {
            // Only Valor is copied from the posted model onto the tracked row. The other posted
            // fields are used only to find the indicator and month for the checks.
            Poa_Calendario tabla = new Poa_Calendario();
            tabla = db.Poa_Calendario.Find(poa_Calendario.IdCalendario);
            tabla.Valor = poa_Calendario.Valor;

            List<Poa_Calendario> programados = new List<Poa_Calendario>();
            Poa_Indicadores indi = new Poa_Indicadores();
            programados = db.Poa_Calendario.Where(c => c.IdIndicadores == poa_Calendario.IdIndicadores && c.Poa_CalendarioElemento.CalendarioElemento == "Programado").ToList();
            string error = "";
            int countenrebaano = programados.Count();
            indi = db.Poa_Indicadores.Find(poa_Calendario.IdIndicadores);

            // Leaves out the rows of the month being edited, so the old value is replaced instead
            // of counted twice. Example: goal 100, January 30, February 40; editing February to 60
            // gives 30 + 60 = 90, which is accepted.
            var totalcalendario = programados.Where(x => x.IdMes != poa_Calendario.IdMes).Sum(x => x.Valor);
            decimal metaanual = db.Poa_Indicadores.Find(poa_Calendario.IdIndicadores).MetaAnual;
            if (indi.Poa_TipoIndicador.TipoIndicador == "Acumulativo" && totalcalendario + poa_Calendario.Valor > metaanual)
                ModelState.AddModelError("Valor", "El valor que intenta guardar [" + string.Format("{0:N}", poa_Calendario.Valor) + " ] rebasa la meta anual registrada " + string.Format("{0:N}", metaanual) + ".");
            // A zero value is rejected for every indicator type, even though Create does not
            // reject zero.
            if (poa_Calendario.Valor == 0)
                ModelState.AddModelError("Valor", "Campo requerido");

            if (ModelState.IsValid)
            {
                // RequiresNew opens a separate transaction around the update and the component
                // recompute. If either throws, the early return leaves the scope without Complete,
                // so both writes roll back together.
                TransactionOptions options = new TransactionOptions()
                {
                    IsolationLevel = IsolationLevel.ReadUncommitted
                };
                using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew, options))
                {
                    try
                    {
                        db.Entry(tabla).State = System.Data.Entity.EntityState.Modified;
                        db.SaveChanges();
                        if (indi.Poa_Mir.Poa_ProyectoArbol.Poa_TipoElementoObjetivos.TipoElementoObjetivos == "Actividad")
                        {
                            if (indi.IdIndicadorComponente != null)
                            {
                                var icomponente = db.Poa_Indicadores.Find(indi.IdIndicadorComponente);
                                // The posted model is passed rather than the tracked row; the
                                // helper reads only its IdMes.
                                actualizacalendariocomponente(icomponente, poa_Calendario, "Programado");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        return Json(new Tuple<bool, string>(false, ex.GetOriginalException().Message));
                    }
                    scope.Complete();
                    return JsonView(ModelState.IsValid, "Se ha grabado la programación exitosamente", null, null, Url.Action("Index", "PoaCalendario"), tabla.IdCalendario.ToString());
                }

            }


            error = string.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
            // On failure the joined errors and the posted model go back through JsonView, together
            // with the "Edit" view name.
            return JsonView(ModelState.IsValid, error, "Edit", poa_Calendario, null, null, null);
        }

        /// <summary>
        /// Recomputes the component's value for one month and one calendar element from all of its
        /// child activities, then inserts or updates the component's row for that month. It relies
        /// on the caller for any transaction, and its SaveChanges also commits any other pending
        /// changes on the shared context.
        /// </summary>
        public void actualizacalendariocomponente(Poa_Indicadores icomponente, Poa_Calendario poacalendario, string elementocalendario)
        {
            // Child activities are the indicators whose IdIndicadorComponente points at this
            // component.
            var sactividades = db.Poa_Indicadores.Where(x => x.IdIndicadorComponente == icomponente.IdIndicadores).ToList();
            decimal sumactividades = 0;

            foreach (var actividad in sactividades)
            {
                List<Poa_Calendario> actcalendario = new List<Poa_Calendario>();
                // Incremental sums every month up to and including the target month, giving a
                // running total. Promedio, Acumulativo and Indice sum only the target month. Any
                // other type leaves the list empty, so that child adds 0.
                switch (icomponente.Poa_TipoIndicador.TipoIndicador)
                {
                    case "Incremental":
                        actcalendario = db.Poa_Calendario.Where(c => c.IdMes <= poacalendario.IdMes && c.IdIndicadores == actividad.IdIndicadores && c.Poa_CalendarioElemento.CalendarioElemento== elementocalendario).ToList();
                        break;
                    case "Promedio":
                    case "Acumulativo":
                    case "Indice":
                        actcalendario = db.Poa_Calendario.Where(c => c.IdMes == poacalendario.IdMes && c.IdIndicadores == actividad.IdIndicadores && c.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).ToList();
                        break;

                }

                sumactividades += actcalendario.Sum(x => x.Valor);
            }
            decimal valorcalculado = 0;
            // Example: with a denominator of 200 and a child sum of 30, Incremental with numerator
            // base 20 gives (20+30)·100/200 = 25, Promedio and Acumulativo give 30/200·100 = 15,
            // and Indice gives 0.15. A zero denominator makes the decimal division throw, and an
            // unlisted type leaves the value at 0. No rounding is applied here, unlike the batch
            // recompute.
            switch (icomponente.Poa_TipoIndicador.TipoIndicador)
            {
                case "Incremental":
                    valorcalculado = (decimal)(((decimal)(icomponente.LineaBaseNumerador + sumactividades) * 100) / icomponente.MetaAnualDenominador);

                    break;
                case "Promedio":
                case "Acumulativo":
                    valorcalculado = (decimal)((decimal)sumactividades / icomponente.MetaAnualDenominador) * 100;
                    break;
                case "Indice":
                    valorcalculado = (decimal)(sumactividades / icomponente.MetaAnualDenominador);
                    break;
            }

            // Upsert keyed by component, month and element: an existing row gets the new value,
            // otherwise a row is created with that element's key.
            var calendarioComp = db.Poa_Calendario.Where(x => x.IdIndicadores == icomponente.IdIndicadores && x.IdMes == poacalendario.IdMes && x.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).FirstOrDefault();
            if (calendarioComp != null)
            {
                Poa_Calendario tabla = new Poa_Calendario();
                tabla = db.Poa_Calendario.Find(calendarioComp.IdCalendario);
                tabla.Valor = valorcalculado;
                db.Entry(tabla).State = System.Data.Entity.EntityState.Modified;

            }
            else
            {
                Poa_Calendario tabla = new Poa_Calendario();
                tabla.IdCalendarioElemento = db.Poa_CalendarioElemento.Where(f => f.CalendarioElemento == elementocalendario).FirstOrDefault().IdCalendarioElemento;
                tabla.IdMes = poacalendario.IdMes;
                tabla.IdIndicadores = icomponente.IdIndicadores;
                tabla.Valor = valorcalculado;
                db.Poa_Calendario.Add(tabla);
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Rebuilds every month of a component's calendar for the given element from its child
        /// activities, inside one RequiresNew transaction.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult actualizacalendariocomponentedesdecomponente(int id, string elementocalendario)
        {
            TransactionOptions options = new TransactionOptions()
            {
                IsolationLevel = IsolationLevel.ReadUncommitted
            };
            using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew, options))
            {
                try
                {
                    // id must name an existing indicator. All of the component's rows for this
                    // element are set to 0 first, so a month where no child has a row ends at 0
                    // instead of keeping an old computed value.
                    var icomponente = db.Poa_Indicadores.Find(id);
                    List<Poa_Calendario> calendarioacomp = db.Poa_Calendario.Where(x => x.IdIndicadores == icomponente.IdIndicadores && x.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).ToList();
                    foreach (var cal in calendarioacomp)
                    {
                        Poa_Calendario tabla = new Poa_Calendario();
                        tabla = db.Poa_Calendario.Find(cal.IdCalendario);
                        tabla.Valor = 0;
                        db.Entry(tabla).State = System.Data.Entity.EntityState.Modified;
                        db.SaveChanges();
                    }
                    var sactividades = db.Poa_Indicadores.Include("Poa_Calendario").Where(x => x.IdIndicadorComponente == icomponente.IdIndicadores).ToList();
                    decimal sumactividades = 0;

                    // Yields the distinct months in which any child activity has a row of this
                    // element. Only those months are recomputed below.
                    var calendariocalculo = sactividades.Join(db.Poa_Calendario, c => c.IdIndicadores, a => a.IdIndicadores, (c, a) => new { c, a }).Where(a => a.a.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).Select(a => new { IdMes = a.a.IdMes }).Distinct();
                    foreach (var mes in calendariocalculo)
                    {
                        // The sum restarts for each month, so child values from one month never
                        // carry into the next.
                        sumactividades = 0;

                        foreach (var actividad in sactividades)
                        {
                            List<Poa_Calendario> actcalendario = new List<Poa_Calendario>();
                            switch (icomponente.Poa_TipoIndicador.TipoIndicador)
                            {
                                case "Incremental":
                                    actcalendario = db.Poa_Calendario.Where(c => c.IdMes <= mes.IdMes && c.IdIndicadores == actividad.IdIndicadores && c.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).ToList();
                                    break;
                                case "Promedio":
                                case "Acumulativo":
                                case "Indice":
                                    actcalendario = db.Poa_Calendario.Where(c => c.IdMes == mes.IdMes && c.IdIndicadores == actividad.IdIndicadores && c.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).ToList();
                                    break;

                            }

                            sumactividades += actcalendario.Sum(x => x.Valor);
                        }
                        decimal valorcalculado = 0;
                        switch (icomponente.Poa_TipoIndicador.TipoIndicador)
                        {

                            case "Incremental":
                                // Same formulas as actualizacalendariocomponente, but each result
                                // is rounded to 4 decimal places.
                                valorcalculado = Math.Round((decimal)(((decimal)(icomponente.LineaBaseNumerador + sumactividades) * 100) / icomponente.MetaAnualDenominador), 4);

                                break;
                            case "Promedio":
                            case "Acumulativo":
                                valorcalculado = Math.Round((decimal)((decimal)sumactividades / icomponente.MetaAnualDenominador) * 100, 4);
                                break;
                            case "Indice":
                                valorcalculado = Math.Round((decimal)(sumactividades / icomponente.MetaAnualDenominador), 4);
                                break;
                        }
                        // Upsert by component, month and element, the same as in the single-month
                        // helper. Each month is saved on its own, but everything still commits
                        // only through the scope.
                        var calendarioComp = db.Poa_Calendario.Where(x => x.IdIndicadores == icomponente.IdIndicadores && x.IdMes == mes.IdMes && x.Poa_CalendarioElemento.CalendarioElemento == elementocalendario).FirstOrDefault();
                        if (calendarioComp != null)
                        {
                            Poa_Calendario tabla = new Poa_Calendario();
                            tabla = db.Poa_Calendario.Find(calendarioComp.IdCalendario);
                            tabla.Valor = valorcalculado;
                            db.Entry(tabla).State = System.Data.Entity.EntityState.Modified;

                        }
                        else
                        {
                            Poa_Calendario tabla = new Poa_Calendario();
                            tabla.IdCalendarioElemento = db.Poa_CalendarioElemento.Where(f => f.CalendarioElemento == elementocalendario).FirstOrDefault().IdCalendarioElemento;
                            tabla.IdMes = mes.IdMes;
                            tabla.IdIndicadores = icomponente.IdIndicadores;
                            tabla.Valor = valorcalculado;
                            db.Poa_Calendario.Add(tabla);
                        }
                        db.SaveChanges();
                    }

                }
                catch (InvalidOperationException ex)
                {
                    return Json(new Tuple<bool, string>(false, ex.GetOriginalException().Message));
                }
                // Commits the zeroing and all recomputed months at once. Nothing in this action
                // adds model errors, so the success flag depends only on binding.
                scope.Complete();
                return JsonView(ModelState.IsValid, "Se ha grabado la programación del Componente exitosamente", null, null, Url.Action("Index", "PoaCalendario"));
            }

        }
    }
    
}
