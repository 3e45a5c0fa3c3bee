/*
 * Builds the course-call notification for the signed-in worker. It asks
 * Capacitacion_stConvocatoriasCursosSedesAulas.getConvocagoriasDisponibles for the calls open to
 * that worker, passing the worker id, org unit, category, labour relation, labour agreement and
 * parent org unit. It then checks each call against the participants table to see whether the
 * worker's kardex is already registered. Each call becomes an HTML list item: a plus icon and an
 * "Inscríbete" prompt when not registered, or a heart icon and an "Inscrito" label when
 * registered. The items are joined into one dropdown, and the finished alerta is appended to
 * ListaAlertas; nothing is added when no calls come back.
 */
using Nova.Libraries;
using Seguridad;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    public class AlertasCapacitacion : Alertas
    {
        public override void GeneraAlertas()
        {
            var db = new bdNovaEntities();

            DateTime fechaActual = DateTime.Now.Date;

            //Alertas de cursos disponibles
            var datosconvocatorias = Capacitacion_stConvocatoriasCursosSedesAulas.getConvocagoriasDisponibles(Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.IdTrabajador,Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdEstructuraOrganica,
                Identidad.Usuario().Plazas_stDistribucionPlazaCategoria.IdCategoria,Identidad.Usuario().Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.IdRelacionLaboral,
                Identidad.Usuario().Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.IdConvenioLaboral,Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdEstructuraOrganicaPadre
                ,false);

            if (datosconvocatorias.Count > 0)
            {
                // Collects the markup of every list item in turn; the whole string is placed
                // inside the dropdown once the loop ends.
                string lista = "";

                foreach (var item in datosconvocatorias)
                {
                    // The link targets the same Inscripcion action of CapacitacionAulas for every
                    // item, so url does not depend on item. Building it needs a live HttpContext
                    // request.
                    var urlHelper = new UrlHelper(HttpContext.Current.Request.RequestContext);
                    var url = urlHelper.Action("Inscripcion", "CapacitacionAulas");

                    long idusuario = (long)Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
                    // Registration is matched on the call-course id through the participant's
                    // classroom navigation, so a registration in any classroom of the same call
                    // counts; the first match is enough.
                    var participante = (from t in db.Capacitacion_stParticipantes where t.Capacitacion_stConvocatoriasCursosSedesAulas.IdConvocatoriaCursos == item.IdConvocatoriaCursos && t.IdKardex == idusuario select t).FirstOrDefault();

                    if (participante == null)
                    {
                        int tamaño = item.Capacitacion_ctCurso.Curso.Length;
                        string puntos = "";
                        // Long names are cut to their length minus 60 characters, plus an
                        // ellipsis. A 150-character name keeps 90 characters and a 101-character
                        // one keeps 41; names of up to 100 characters are shown whole.
                        if (tamaño > 100)
                        {
                            tamaño = item.Capacitacion_ctCurso.Curso.Length - 60;
                            puntos = "...";

                        }
                        var cur = item.Capacitacion_ctCurso.Curso.Substring(0, tamaño) + puntos;

                        lista = lista + $@"<li>
                                        <a href='{url}' style='font-size:x-small;'>
										<span class='photo'>
										<i class='fa fa-plus'></i>
										</span>
										<span class='subject'>
										<span class='from'>
										{cur}</span>
										<span class='time'>Inscríbete</span>
										</span>
										<span class='message'>
										{item.FechaInicioCurso.ToShortDateString()}-{item.FechaTerminoCurso.ToShortDateString()}</span>
										</a>
									</li>";
                    }
                    else
                    {

                        // Same truncation as the unregistered branch; only the icon and the
                        // Inscrito label differ in the markup below.
                        int tamaño = item.Capacitacion_ctCurso.Curso.Length;
                        string puntos = "";
                        if (tamaño > 100)
                        {
                            tamaño = item.Capacitacion_ctCurso.Curso.Length - 60;
                            puntos = "...";

                        }
                        var cur = item.Capacitacion_ctCurso.Curso.Substring(0, tamaño) + puntos;

                        lista = lista + $@"<li>
                                        <a href='{url}' style='font-size:x-small;'>
										<span class='photo'>
										<i class='fa fa-heart'></i>
										</span>
										<span class='subject'>
										<span class='from'>
										{cur}</span>
										<span class='label label-sm label-success' style='float:right;'>Inscrito</span>
										</span>
										<span class='message'>
										{item.FechaInicioCurso.ToShortDateString()}-{item.FechaTerminoCurso.ToShortDateString()}</span>
										</a>
									</li>";

                    }
                }

                var alerta = new alerta();
                alerta.controlador = "Convocatoria";
                alerta.accion = "Index";
                alerta.icono = "fa fa-bell-o";
                alerta.mensaje = "Convocatorias";

                // The count covers every returned call, whether the worker is registered or not,
                // e.g. "Cursos Disponibles 4" for four calls.
                alerta.numero = "Cursos Disponibles " + datosconvocatorias.Count;
                alerta.idLi = "convid_1";

                // Inline styles give the dropdown a fixed 400-pixel width and vertical scrolling
                // past 550 pixels, so long lists stay inside that box.
                alerta.ulsubmenu = $@"<ul class='dropdown-menu' style='z-index:9999;position: absolute;width: 400px;max-height:550px;overflow-y:auto;
                                    overflow-x:hidden;margin: 0px;padding-left:5px;'>
							<li class='external'>
								<h3><span class='bold'> {datosconvocatorias.Count}</span> Nuevo(s) Curso(s) </h3>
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
