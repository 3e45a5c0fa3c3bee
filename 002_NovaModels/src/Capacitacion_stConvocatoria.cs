/*
 * Entity for a training call ("convocatoria") with its dates, publishing flag, inviting worker and
 * linked courses, plus static queries that feed views. One query builds a dropdown list of calls
 * with the newest start date first. Two near-identical reports count the active participants of
 * one call, grouped by physical location or by sex, and add a closing "_Total" row. Each static
 * method creates its own bdNovaEntities context, so none of them depends on shared state or on
 * call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Dapper;

namespace Nova.Models
{
    /// <summary>
    /// Validation and display attributes for these properties are declared on the metadata class,
    /// which keeps this class free of them.
    /// </summary>
    [MetadataType(typeof(Capacitacion_stConvocatoriaMetaData))]
    public class Capacitacion_stConvocatoria
    {

        public Capacitacion_stConvocatoria()
        {
            // Starts the course collection empty so that courses can be added to a new instance;
            // without it the collection would be null until it is loaded or assigned.
            this.Capacitacion_stConvocatoriasCursos = new HashSet<Capacitacion_stConvocatoriasCursos>();
        }

        public int IdConvocatoria { get; set; }
        public string Convocatoria { get; set; }
        public System.DateTime FechaInicioConvocatoria { get; set; }
        public System.DateTime FechaTerminoConvocatoria { get; set; }
        public string Proposito { get; set; }
        public short Mes { get; set; }
        public System.Int16 Año { get; set; }
        public bool PublicarEnWeb { get; set; }
        public Nullable<System.DateTime> FechaUltimaInvitacion { get; set; }
        public Nullable<int> IdTrabajadorInvito { get; set; }
        
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual ICollection<Capacitacion_stConvocatoriasCursos> Capacitacion_stConvocatoriasCursos { get; set; }

        public static IEnumerable<SelectListItem> GetConvocatorias()
        {
            bdNovaEntities _db = new bdNovaEntities();
            // The Value is the id as a string, and the Text joins the call's name with its start
            // and end dates, separated by " - ".
            List<SelectListItem> items = _db.Capacitacion_stConvocatoria.OrderByDescending(f => f.FechaInicioConvocatoria).Select(x => new SelectListItem { Value = x.IdConvocatoria.ToString(), Text = x.Convocatoria + " " + x.FechaInicioConvocatoria.ToString() + " - " + x.FechaTerminoConvocatoria.ToString() }).ToList();
            // The "Value" and "Text" names tell the SelectList which properties are the submitted
            // value and the shown label.
            return new SelectList(items, "Value", "Text");
        }

        public static List<ServicioParticipantes> ObtenTotalParticipantesServicio(int idconvocatoria)
        {

            bdNovaEntities _db = new bdNovaEntities();

            List<ServicioParticipantes> respuesta = new List<ServicioParticipantes>();

            // A participant is counted only if they did not cancel and an administrator did not
            // cancel them. Their course, site and classroom chain must lead to this call, and the
            // joined aspirant or worker row must have a null RestringirMenu. The inner join on
            // IdKardex drops any participant with no matching row.
            var result = from r in _db.Capacitacion_stParticipantes
                         join t in _db.vwDatosAspirantesTrabajadores on r.IdKardex equals t.IdKardex
                         where r.FechaCancelacion == null &&
                         r.EsCanceladoPorAdministrador == false &&
                         r.Capacitacion_stConvocatoriasCursosSedesAulas.Capacitacion_stConvocatoriasCursos.Capacitacion_stConvocatoria.IdConvocatoria == idconvocatoria &&
                         t.RestringirMenu == null
                         orderby t.UbicacionFisica
                         group r by new { t.UbicacionFisica } into grp
                         select new { key = grp.Key, cnt = grp.Count() };
            // Adds up the group counts, so groups of 3 and 5 give a "_Total" of 8.
            var total = 0;
            foreach (var cursos in result)
            {
                ServicioParticipantes dashboard = new ServicioParticipantes();
                dashboard.Servicio = cursos.key.UbicacionFisica;
                dashboard.Participantes = cursos.cnt;
                total = total + dashboard.Participantes;
                respuesta.Add(dashboard);
            }
            // The total row always comes last; if no participant matches, the list holds only
            // "_Total" with 0.
            ServicioParticipantes total1 = new ServicioParticipantes();
            total1.Servicio = "_Total";
            total1.Participantes = total;
            respuesta.Add(total1);
            return respuesta;
        }

        public static List<SexoParticipantes> ObtenTotalParticipantesSexo(int idconvocatoria)
        {

            bdNovaEntities _db = new bdNovaEntities();

            List<SexoParticipantes> respuesta = new List<SexoParticipantes>();

            // Uses the same filter as the location report but groups by Sexo, so both reports give
            // the same total for a call.
            var result = from r in _db.Capacitacion_stParticipantes
                         join t in _db.vwDatosAspirantesTrabajadores on r.IdKardex equals t.IdKardex
                         where r.FechaCancelacion == null &&
                         r.EsCanceladoPorAdministrador == false &&
                         r.Capacitacion_stConvocatoriasCursosSedesAulas.Capacitacion_stConvocatoriasCursos.Capacitacion_stConvocatoria.IdConvocatoria == idconvocatoria &&
                         t.RestringirMenu == null
                         orderby t.UbicacionFisica
                         group r by new { t.Sexo } into grp
                         select new { key = grp.Key, cnt = grp.Count() };
            var total = 0;
            foreach (var cursos in result)
            {
                SexoParticipantes dashboard = new SexoParticipantes();
                dashboard.Sexo = cursos.key.Sexo;
                dashboard.Participantes = cursos.cnt;
                total = total + dashboard.Participantes;
                respuesta.Add(dashboard);
            }
            // Adds the same trailing total row as the location report, which is 0 when no group is
            // found.
            SexoParticipantes total1 = new SexoParticipantes();
            total1.Sexo = "_Total";
            total1.Participantes = total;
            respuesta.Add(total1);
            return respuesta;
        }
    }
}
