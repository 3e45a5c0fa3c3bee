/*
 * Builds the "my courses" notification for the signed-in worker. It collects the classroom ids
 * from every participant row with the worker's kardex and loads those classroom entries, newest
 * course start first. Each entry becomes an HTML list item linking to the MisCursos action of
 * CapacitacionAulas. Each item is checked again against the participants table by call-course id,
 * to choose between a plain entry and one marked Inscrito. When at least one course is found, two
 * alerts are appended to ListaAlertas in order: an empty one with id convid_1998, then the visible
 * one holding the count and the dropdown.
 */
using Nova.Libraries;
using Seguridad;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;



namespace Nova.Models
{
    public class AlertasMisCursos : Alertas
    {
        public override void GeneraAlertas()
        {
            var db = new bdNovaEntities();

            DateTime fechaActual = DateTime.Now.Date;

            int idkardex = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            // Only the ids are loaded, so the next query can filter with Contains, which Entity
            // Framework turns into an IN list.
            var tomados = db.Capacitacion_stParticipantes.Where(h => h.IdKardex == idkardex).Select(g => g.IdConvocatoriaCursosSedesAulas).ToList();
            // Ordering is by the parent call's course start date, descending, so the most recent
            // course heads the list.
            var datoscursos = db.Capacitacion_stConvocatoriasCursosSedesAulas.Where(r => tomados.Contains(r.IdConvocatoriaCursosSedesAulas)).OrderByDescending(o => o.Capacitacion_stConvocatoriasCursos.FechaInicioCurso).ToList();

            if (datoscursos.Count > 0)
            {
                string lista = "";


                foreach (var item in datoscursos)
                {
                    var urlHelper = new UrlHelper(HttpContext.Current.Request.RequestContext);
                    var url = urlHelper.Action("MisCursos", "CapacitacionAulas");

                    long idusuario = (long)Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
                    // Matches on the call-course id rather than the classroom id, so this lookup
                    // spans all classrooms of the same call.
                    var participante = (from t in db.Capacitacion_stParticipantes where t.Capacitacion_stConvocatoriasCursosSedesAulas.IdConvocatoriaCursos == item.IdConvocatoriaCursos && t.IdKardex == idusuario select t).FirstOrDefault();

                    if (participante == null)
                    {
                        lista = lista + $@"<li>
                                        <a href='{url}'>
										<span class='photo'>
										<i class='fa fa-plus'></i>
										</span>
										<span class='subject'>
										<span class='from'>
										{item.Capacitacion_stConvocatoriasCursos.Capacitacion_ctCurso.Curso}</span>
										
										</span>
										<span class='message'>
										{item.Capacitacion_stConvocatoriasCursos.FechaInicioCurso.ToShortDateString()}-{item.Capacitacion_stConvocatoriasCursos.FechaTerminoCurso.ToShortDateString()}</span>
										</a>
									</li>";
                    }
                    else
                    {
                        lista = lista + $@"<li>
                                        <a href='{url}'>
										<span class='photo'>
										<i class='fa fa-heart'></i>
										</span>
										<span class='subject'>
										<span class='from'>
										{item.Capacitacion_stConvocatoriasCursos.Capacitacion_ctCurso.Curso}</span>
										<span class='label label-sm label-success' style='float:right;'>Inscrito</span>
										</span>
										<span class='message'>
										{item.Capacitacion_stConvocatoriasCursos.FechaInicioCurso.ToShortDateString()}-{item.Capacitacion_stConvocatoriasCursos.FechaTerminoCurso.ToShortDateString()}</span>
										</a>
									</li>";

                    }
                }

                
                // Appended before the visible alert, with every text field empty and only an icon
                // and an id set.
                var alerta_oculta = new alerta();
                alerta_oculta.controlador = "";
                alerta_oculta.accion = "";
                alerta_oculta.icono = "fa fa-ellipsis-v";
                alerta_oculta.mensaje = "";
                alerta_oculta.numero = "";

                alerta_oculta.idLi = "convid_1998";
                alerta_oculta.cssBadge = "";

                alerta_oculta.ulsubmenu = "";

                ListaAlertas.Add(alerta_oculta);


                var alerta = new alerta();
                alerta.controlador = "CapacitacionAulas";
                alerta.accion = "MisCursos";
                alerta.icono = "fa fa-graduation-cap";
                alerta.mensaje = "Convocatorias";

                // The count is the number of classroom entries the worker appears in, e.g. "Mis
                // Cursos 3" for three.
                alerta.numero = "Mis Cursos " + datoscursos.Count;
                alerta.idLi = "convid_781";
                alerta.cssBadge = "badge badge-info";

                // Unlike the available-courses dropdown, this one has no inline size or scroll
                // styling, and course names are shown without truncation.
                alerta.ulsubmenu = $@"<ul class='dropdown-menu'>
							<li class='external'>
								<h3><span class='bold'> {datoscursos.Count}</span> Mi(s) Curso(s) </h3>
								
							</li>
							<li>
								<ul class='dropdown-menu-list' >
                                    
									{lista}
								</ul>
							</li>
						</ul>";

                ListaAlertas.Add(alerta);
            }

        }
    }
}
