using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel.Configuration;
using System.Web;

namespace Nova.Models
{
    /// <summary>
    /// Class Procesos_ctProcesosActividad
    /// </summary>
    [MetadataType(typeof(Procesos_ctProcesosActividadMetaData))]
    public class Procesos_ctProcesosActividad
    {
        /// <summary>
        /// Gets or sets the Id del procesos actividad.
        /// </summary>
        /// <value>
        /// The Id del procesos actividad.
        /// </value>
        public Int16 IdProcesosActividad { get; set; }
        /// <summary>
        /// Gets or sets the Procesos Actividad.
        /// </summary>
        /// <value>
        /// The Procesos Actividad.
        /// </value>
        public string ProcesoActividad { get; set; }
        /// <summary>
        /// Gets or sets the Id del procesos actividad padre.
        /// </summary>
        /// <value>
        /// The Id del procesos actividad padre.
        /// </value>
        public Int16 IdProcesoActividadPadre { get; set; }
        /// <summary>
        /// Gets or sets the CSS class.
        /// </summary>
        /// <value>
        /// The CSS class.
        /// </value>
        public string CssClass { get; set; }
        /// <summary>
        /// Gets or sets the mensaje alerta.
        /// </summary>
        /// <value>
        /// The mensaje alerta.
        /// </value>
        public string MensajeAlerta { get; set; }
        /// <summary>
        /// Gets or sets the mensaje error.
        /// </summary>
        /// <value>
        /// The mensaje error.
        /// </value>
        public string MensajeError { get; set; }
        /// <summary>
        /// Gets or sets the mensaje informacion.
        /// </summary>
        /// <value>
        /// The mensaje informacion.
        /// </value>
        public string MensajeInformacion { get; set; }
        /// <summary>
        /// Gets or sets the mensaje exito.
        /// </summary>
        /// <value>
        /// The mensaje exito.
        /// </value>
        public string MensajeExito { get; set; }
        /// <summary>
        /// Gets or sets the controlador accion.
        /// </summary>
        /// <value>
        /// The controlador accion.
        /// </value>
        public string ControladorAccion { get; set; }
        /// <summary>
        /// Gets or sets the ano ejecucion.
        /// </summary>
        /// <value>
        /// The ano ejecucion.
        /// </value>
        public Int16? AñoEjecucion { get; set; }
        /// <summary>
        /// Gets or sets the mes ejecucion.
        /// </summary>
        /// <value>
        /// The mes ejecucion.
        /// </value>
        public Int16? MesEjecucion { get; set; }
        /// <summary>
        /// Gets or sets the dia ejecucion.
        /// </summary>
        /// <value>
        /// The dia ejecucion.
        /// </value>
        public Int16? DiaEjecucion { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [ES mostrar en padre].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ES mostrar en padre]; otherwise, <c>false</c>.
        /// </value>
        public Boolean EsMostrarEnPadre { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [ES completado].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ES completado]; otherwise, <c>false</c>.
        /// </value>
        public Boolean? EsCompletado { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [es ejecutado una vez].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [es ejecutado una vez]; otherwise, <c>false</c>.
        /// </value>
        public Boolean? EsEjecutadoUnaVez { get; set; }

        /// <summary>
        /// Gets or sets the orden.
        /// </summary>
        /// <value>
        /// The orden.
        /// </value>
        public Int16? Orden { get; set; }
        /// <summary>
        /// Gets or sets the etiquetas.
        /// </summary>
        /// <value>
        /// The etiquetas.
        /// </value>
        public string Etiquetas { get; set; }
        /// <summary>
        /// Gets or sets the ayuda tema.
        /// </summary>
        /// <value>
        /// The ayuda tema.
        /// </value>
        public string AyudaTema { get; set; }
        /// <summary>
        /// Gets or sets the ayuda texto.
        /// </summary>
        /// <value>
        /// The ayuda texto.
        /// </value>
        public string AyudaTexto { get; set; }
        #region ModelExtended

        /// <summary>
        /// Class ctProcesosActividad.
        /// </summary>
        public class ctProcesosActividad
        {
            /// <summary>
            /// Gets or sets the procesos actividad.
            /// </summary>
            /// <value>
            /// The procesos actividad.
            /// </value>
            public Int16 IdProcesosActividad { get; set; }
            /// <summary>
            /// Gets or sets the procesos actividad.
            /// </summary>
            /// <value>
            /// The procesos actividad.
            /// </value>
            public string ProcesoActividad { get; set; }
            /// <summary>
            /// Gets or sets the id procesos padre.
            /// </summary>
            /// <value>
            /// The id procesos padre.
            /// </value>
            public Int16 IdProcesoActividadPadre { get; set; }
            /// <summary>
            /// Gets or sets the CSS class.
            /// </summary>
            /// <value>
            /// The CSS class.
            /// </value>
            public string CssClass { get; set; }
            /// <summary>
            /// Gets or sets the mensaje alerta.
            /// </summary>
            /// <value>
            /// The mensaje alerta.
            /// </value>
            public string MensajeAlerta { get; set; }
            /// <summary>
            /// Gets or sets the mensaje error.
            /// </summary>
            /// <value>
            /// The mensaje error.
            /// </value>
            public string MensajeError { get; set; }
            /// <summary>
            /// Gets or sets the mensaje informacion.
            /// </summary>
            /// <value>
            /// The mensaje informacion.
            /// </value>
            public string MensajeInformacion { get; set; }
            /// <summary>
            /// Gets or sets the mensaje exito.
            /// </summary>
            /// <value>
            /// The mensaje exito.
            /// </value>
            public string MensajeExito { get; set; }
            /// <summary>
            /// Gets or sets the controlador accion.
            /// </summary>
            /// <value>
            /// The controlador accion.
            /// </value>
            public string ControladorAccion { get; set; }
            /// <summary>
            /// Gets or sets the ano ejecucion.
            /// </summary>
            /// <value>
            /// The ano ejecucion.
            /// </value>
            public Int16? AñoEjecucion { get; set; }
            /// <summary>
            /// Gets or sets the mes ejecucion.
            /// </summary>
            /// <value>
            /// The mes ejecucion.
            /// </value>
            public Int16? MesEjecucion { get; set; }
            /// <summary>
            /// Gets or sets the dia ejecucion.
            /// </summary>
            /// <value>
            /// The dia ejecucion.
            /// </value>
            public Int16? DiaEjecucion { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [ES mostrar en padre].
            /// </summary>
            /// <value>
            ///   <c>true</c> if [ES mostrar en padre]; otherwise, <c>false</c>.
            /// </value>
            public Boolean EsMostrarEnPadre { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [ES completado].
            /// </summary>
            /// <value>
            ///   <c>true</c> if [ES completado]; otherwise, <c>false</c>.
            /// </value>
            public Boolean? EsCompletado { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [es ejecutado una vez].
            /// </summary>
            /// <value>
            ///   <c>true</c> if [es ejecutado una vez]; otherwise, <c>false</c>.
            /// </value>
            public Boolean? EsEjecutadoUnaVez { get; set; }

            /// <summary>
            /// Gets or sets the orden.
            /// </summary>
            /// <value>
            /// The orden.
            /// </value>
            public Int16? Orden { get; set; }



            #endregion
        }

        /// <summary>
        /// Clase ValidacionProcesosActividad para poder hacer las validacaion de las reglas de los procesos
        /// </summary>
        public class ValidacionProcesosActividad
        {
            /// <summary>
            /// This field backs tipoMensaje. Setting tipoMensaje also sets ImagenHtml, so the icon
            /// and the message type stay consistent.
            /// </summary>
            private TipoMensaje _tipoMensaje;

            /// <summary>
            /// Gets or sets the id procesos actividad.
            /// </summary>
            /// <value>
            /// The id procesos actividad.
            /// </value>
            public Int16 IdProcesosActividad { get; set; }
            /// <summary>
            /// Gets or sets the procesos actividad.
            /// </summary>
            /// <value>
            /// The procesos actividad.
            /// </value>
            public string ProcesoActividad { get; set; }
            /// <summary>
            /// Gets or sets the id procesos padre.
            /// </summary>
            /// <value>
            /// The id procesos padre.
            /// </value>
            public Int16 IdProcesoActividadPadre { get; set; }
            /// <summary>
            /// Gets or sets the controlador accion.
            /// </summary>
            /// <value>
            /// The controlador accion.
            /// </value>
            public string ControladorAccion { get; set; }
            /// <summary>
            /// Gets or sets the mensaje.
            /// </summary>
            /// <value>
            /// The mensaje.
            /// </value>
            public string Mensaje { get; set; }
            /// <summary>
            /// Gets or sets the html de la imagen.
            /// </summary>
            /// <value>
            /// The imagen html.
            /// </value>
            public string ImagenHtml { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [error].
            /// </summary>
            /// <value>
            ///   <c>true</c> if [error]; otherwise, <c>false</c>.
            /// </value>
            public bool Error { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [es completado].
            /// </summary>
            /// <value>
            ///   <c>true</c> if [es completado]; otherwise, <c>false</c>.
            /// </value>
            public bool EsCompletado { get; set; }

            /// <summary>
            /// Gets or sets the tipo mensaje.
            /// </summary>
            /// <value>
            /// The tipo mensaje.
            /// </value>
            public TipoMensaje tipoMensaje
            {
                get { return _tipoMensaje; }
                set
                {
                    // The value is stored first, so the switch below works on the value just
                    // assigned.
                    _tipoMensaje = value;
                    // Every enum member has a case here, so any defined value sets an icon. A
                    // value outside the enum would leave ImagenHtml unchanged.
                    switch (_tipoMensaje)
                    {
                        case TipoMensaje.error:
                            // ToAbsolute turns the path into an absolute URL path for the
                            // browser's img src.
                            this.ImagenHtml = VirtualPathUtility.ToAbsolute("/App_Themes/Nova/img/icons/error.png");
                            break;
                        case TipoMensaje.info:
                            this.ImagenHtml = VirtualPathUtility.ToAbsolute("/App_Themes/Nova/img/icons/info.png");
                            break;
                        case TipoMensaje.warning:
                            this.ImagenHtml = VirtualPathUtility.ToAbsolute("/App_Themes/Nova/img/icons/warning.png");
                            break;
                        case TipoMensaje.success:
                            this.ImagenHtml = VirtualPathUtility.ToAbsolute("/App_Themes/Nova/img/icons/success.png");
                            break;
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ValidacionProcesosActividad"/> class.
            /// </summary>
            public ValidacionProcesosActividad()
            {
                IdProcesosActividad = 0;
                ProcesoActividad = "";
                IdProcesoActividadPadre = 0;
                // A link to this dummy script does nothing, so a tooltip drawn without a real
                // action stays on the page.
                ControladorAccion = "javascript:void();";
                // This default message is shown only when a rule sets Error without setting its
                // own Mensaje.
                Mensaje = "No se pudo validar la regla, consulte al administradior del sistema";
                Error = false;
                EsCompletado = false;
                // This is assigned last, and through the property rather than the field, so the
                // setter also fills in the warning icon.
                tipoMensaje = TipoMensaje.warning;
            }
        }

        /// <summary>
        /// Enum TipoMensaje
        /// </summary>
        public enum TipoMensaje
        { 
            /// <summary>
            /// The order of these members sets their numeric values. Any stored or compared integer
            /// values depend on this order.
            /// </summary>
            error,
            info,
            warning,
            success,        
        }

        /// <summary>
        /// Obtiene los procesos padre
        /// </summary>
        /// <returns>IEnumerable&lt;ctProcesosActividad&gt;.</returns>
        public static IEnumerable<ctProcesosActividad> getProcesosPadre()
        {
            // The context is neither disposed nor wrapped in a using, because the query is
            // returned unexecuted and runs only when the caller enumerates it, so the context must
            // stay alive until then.
            var bdcontext = new bdNovaEntities();
            // Only rows whose parent id is -1 count as top-level processes, sorted by Orden.
            var queryResult = (from procesos in bdcontext.Procesos_ctProcesosActividad
                               where procesos.IdProcesoActividadPadre == -1
                               orderby procesos.Orden
                               select new ctProcesosActividad
                               {
                                   ProcesoActividad = procesos.ProcesoActividad,
                                   IdProcesosActividad = procesos.IdProcesosActividad,
                                   CssClass = procesos.CssClass,
                                   MensajeAlerta = procesos.MensajeAlerta,
                                   MensajeError = procesos.MensajeError,
                                   MensajeInformacion = procesos.MensajeInformacion,
                                   MensajeExito = procesos.MensajeExito,
                                   ControladorAccion = procesos.ControladorAccion,
                                   AñoEjecucion = procesos.AñoEjecucion,
                                   MesEjecucion = procesos.MesEjecucion,
                                   DiaEjecucion = procesos.DiaEjecucion,
                                   EsMostrarEnPadre = procesos.EsMostrarEnPadre,
                                   EsCompletado = procesos.EsCompletado == null ? false : procesos.EsCompletado,
                                   EsEjecutadoUnaVez = procesos.EsEjecutadoUnaVez,
                                   Orden = procesos.Orden
                               });
            // The result is a deferred query, so each enumeration sends a new query to the
            // database.
            return queryResult;
        }

        /// <summary>
        /// Obtiene los procesos hijos
        /// </summary>
        /// <param name="idpadre">The id of the padre.</param>
        /// <returns>IEnumerable&lt;ctProcesosActividad&gt;.</returns>
        public static IEnumerable<ctProcesosActividad> getProcesosHijos(Int16 idpadre)
        {
            // The context is left open for the same reason as in getProcesosPadre: the query runs
            // later, when the caller enumerates it.
            var bdcontext = new bdNovaEntities();
            // This returns the direct children of idpadre, sorted by Orden. CssClass is not
            // projected, so it stays null on these items.
            var queryResult = (from procesos in bdcontext.Procesos_ctProcesosActividad
                               where procesos.IdProcesoActividadPadre == idpadre
                               orderby procesos.Orden
                               select new ctProcesosActividad
                               {
                                   ProcesoActividad = procesos.ProcesoActividad,
                                   IdProcesosActividad = procesos.IdProcesosActividad,
                                   ControladorAccion = procesos.ControladorAccion,
                                   MensajeAlerta = procesos.MensajeAlerta,
                                   MensajeError = procesos.MensajeError,
                                   MensajeInformacion = procesos.MensajeInformacion,
                                   MensajeExito = procesos.MensajeExito,
                                   AñoEjecucion = procesos.AñoEjecucion,
                                   MesEjecucion = procesos.MesEjecucion,
                                   DiaEjecucion = procesos.DiaEjecucion,
                                   EsMostrarEnPadre = procesos.EsMostrarEnPadre,
                                   EsCompletado = procesos.EsCompletado == null ? false : procesos.EsCompletado,
                                   EsEjecutadoUnaVez = procesos.EsEjecutadoUnaVez,
                                   Orden = procesos.Orden
                               });
            // This is deferred too, and runs once per enumeration.
            return queryResult;
        }

        /// <summary>
        /// Crear los elementos del menu de procesos
        /// </summary>
        /// <param name="ResultHtmlpass">The result HTML.</param>
        /// <param name="idpadre">The id of the padre.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="ProcesoActividad">The procesoActividad.</param>
        /// <param name="lnksubmenu">The lnksubmenu.</param>
        /// <param name="escompletado">if set to <c>true</c> [escompletado].</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        private static void createElementosMenu(ref string ResultHtmlpass, Int16 idpadre, Int16 id, string ProcesoActividad, string lnksubmenu, bool escompletado, string controladoraccion)
        {
            // The ca-icon span shows "x" for a pending step and "F" for a completed one.
            string strimagendone = "x";
            // script is never assigned after this line, so it always adds an empty string to the
            // output.
            string script = "";
            string tooltip = "";
            string htmlchildren = "";
            // This is the id of the li element. a_onClick receives it together with the submenu id
            // to find the element.
            string lnkint = "subli_lnkint_" + id.ToString();

            // The "li_" prefix is used only when the caller passes a parent id of exactly 0. Any
            // other value, including -1, keeps the "subli_" prefix.
            if (idpadre == 0)
            {
                lnkint = "li_lnkint_" + id.ToString();
            }
            // The default instance has Error set to false, so no tooltip is drawn unless getRegla
            // runs and reports an error.
            var validacion = new ValidacionProcesosActividad();
            // A completed step calls getRegla only when idpadre is 0. Every other completed step
            // skips the rule and its database work.
            if (escompletado)
            {
                strimagendone = "F";
                if (idpadre == 0)
                {
                    //* validacion por regla de negocio de los procesos
                    validacion = getRegla(id, ProcesoActividad, controladoraccion);
                    if (validacion.Error)
                    {
                        tooltip = "<div>";
                        // HtmlEncode is applied to each value placed inside a single-quoted
                        // attribute, so a quote or angle bracket in the value cannot end the
                        // attribute early.
                        tooltip += "<a id='lnkint_" + id.ToString() + "'  href='" + HttpUtility.HtmlEncode(validacion.ControladorAccion) + "' target='_blank' >";
                        // The popover text comes from validacion.Mensaje. The icon comes from
                        // ImagenHtml, which the tipoMensaje setter filled in.
                        tooltip += "<img class='popovers' data-trigger='hover' data-placement='top' data-original-title='xxx' data-content='" + HttpUtility.HtmlEncode(validacion.Mensaje) + "' src='" + HttpUtility.HtmlEncode(validacion.ImagenHtml) + "' alt='' original-title='' style='cursor: pointer;' >";
                        tooltip += "</a>";
                        tooltip += "</div>";
                    }
                }
            }
            else
            {

                //* validacion por regla de negocio de los procesos
                validacion = getRegla(id, ProcesoActividad, controladoraccion);
                if (validacion.Error)
                {
                    tooltip = "<div>";
                    // Unlike the completed-step link above, this tooltip link has no
                    // target='_blank', so it opens in the same window.
                    tooltip += "<a id='lnkint_" + id.ToString() + "'  href='" + HttpUtility.HtmlEncode(validacion.ControladorAccion) + "' >";
                    tooltip += "<img class='popovers' data-trigger='hover' data-placement='top' data-original-title='xxx' data-content='" + HttpUtility.HtmlEncode(validacion.Mensaje) + "' src='" + HttpUtility.HtmlEncode(validacion.ImagenHtml) + "' alt='' original-title='' style='cursor: pointer;' >";
                    tooltip += "</a>";
                    tooltip += "</div>";
                }
            }
            // The li id built above ties this element to the onclick handler below.
            htmlchildren = "<li id='" + lnkint + "'>";
            //* lnk del proceso
            htmlchildren = htmlchildren + "<a id='lnk" + lnksubmenu + "' href='" + HttpUtility.HtmlEncode(controladoraccion) + "' target='_blank'  onclick='a_onClick(&#34;#" + lnkint + "&#34;,&#34;#" + lnksubmenu + "&#34;);'>";
            htmlchildren = htmlchildren + "<span class='ca-icon'>" + strimagendone + "</span>";
            htmlchildren += "<div class='ca-content'>";
            // The process name is HTML-encoded because it comes from the database.
            htmlchildren = htmlchildren + "<h2 class='ca-main'>" + HttpUtility.HtmlEncode(ProcesoActividad) + "</h2>";
            // Every step shows this same fixed subtitle, whatever the process is.
            htmlchildren += "<h3 class='ca-sub'>Iniciar el sistema</h3>";
            htmlchildren += "</div>";
            htmlchildren += "</a>";
            htmlchildren += "<div class='divimgTooltip'>";
            htmlchildren += script;
            htmlchildren += tooltip;
            htmlchildren += "</div>";
            htmlchildren += "</li>";

            // The result is passed by ref and appended to, so callers build one growing HTML
            // string across many calls.
            ResultHtmlpass = ResultHtmlpass + htmlchildren;
        }
        /// <summary>
        /// Creates the JQUERY padres.
        /// </summary>
        /// <param name="id">The id..</param>
        /// <returns>System.String.</returns>
        private static string createJqueryPadres(Int16 id)
        {
            // The script hides the submenu div for this parent once the document is ready. The div
            // is rendered with display:block, so it stays visible until this script runs.
            var htmljquery = "";
            htmljquery = "<script>";
            htmljquery += @"$(document).ready(function () {";
            // The selector must match the div id written in getMenuProcesosHijos, which is
            // "submenu" plus the parent id.
            htmljquery += "$('#submenu" + id.ToString() + "').hide();";
            htmljquery += @"});";
            htmljquery += "</script>";
            return htmljquery;
        }

        /// <summary>
        /// Gets the menu procesos padre.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string getMenuProcesosPadre()
        {
            // Recupera menus padres
            var padres = getProcesosPadre();
            // Top-level steps are grouped five per ul. After each full group, the child menus of
            // those five parents are written.
            var filasantespadre = 5;
            var Countfilaspadres = 0;
            // This array holds the ids of the current group of five. It is never cleared, only
            // overwritten by index, so each new group replaces the previous ids slot by slot.
            var arraypadres = new Int16[5];
            var resultchilds = "";
            // Example with 7 parents: the first ul holds parents 1 to 5, then their five child
            // blocks follow. Parents 6 and 7 open a second ul, which is closed after the loop,
            // followed by their child blocks.
            foreach (var i in padres)
            {
                Countfilaspadres = Countfilaspadres + 1;
                // The slot index is the count minus 1, so it runs from 0 to 4 within a group. A
                // sixth parent gets slot 0 again, because the count resets at five.
                arraypadres[Countfilaspadres - 1] = i.IdProcesosActividad;

                // A new ul opens on the first item of each group.
                if (Countfilaspadres == 1)
                {
                    resultchilds += "<ul class='ca-menu'>";
                }
                // The row's own parent id is passed, and for these rows it is -1. The submenu id
                // "submenu" plus the row id matches the div that getMenuProcesosHijos writes for
                // this parent.
                Procesos_ctProcesosActividad.createElementosMenu(ref resultchilds, i.IdProcesoActividadPadre, (Int16)i.IdProcesosActividad, i.ProcesoActividad, "submenu" + i.IdProcesosActividad.ToString(), i.EsCompletado.Value, i.ControladorAccion);

                // When the group reaches five, the counter resets, the ul closes, and the children
                // of all five parents are rendered below it.
                if (Countfilaspadres == filasantespadre)
                {
                    Countfilaspadres = 0;
                    resultchilds += "</ul>";
                    //* Submenus de los hijos
                    resultchilds += getMenuProcesosHijos(arraypadres);
                }
            }
            // Parents left after the last full group of five get their ul closed and their child
            // blocks written here.
            if (Countfilaspadres > 0)
            {
                resultchilds += "</ul>";
                resultchilds += getMenuProcesosHijos(arraypadres.Take(Countfilaspadres).ToArray());
            }
            return resultchilds;
        }

        /// <summary>
        /// Gets the menu procesos hijos.
        /// </summary>
        /// <param name="arrayPadres">The array padres.</param>
        /// <returns>System.String.</returns>
        public static string getMenuProcesosHijos(Int16[] arrayPadres)
        {
            // For each parent id, this writes a hide script, a clearing div, and a "submenu{id}"
            // div holding that parent's children.
            var resulthtml = "";
            // Every slot of the array is visited; the caller passes only the ids of the current
            // group.
            foreach (var idpadre in arrayPadres)
            {
                // The hide script comes before the div it targets. It still works because the
                // script waits for document ready.
                resulthtml += createJqueryPadres(idpadre);
                // The child query runs here, once per parent, when the inner foreach enumerates
                // it.
                var hijos = getProcesosHijos(idpadre);
                // Children are grouped five per ul, in the same way as the parents.
                var filasantes = 5;
                var Countfilas = 0;
                resulthtml += "   <div  style= ' clear:both;' ></div>";
                resulthtml += "<div  id='submenu" + idpadre.ToString() + "' style=' margin:20px; width: 100%;height: 100%;position: relative; display:block;'  >";
                foreach (var itemhijo in hijos)
                {
                    Countfilas = Countfilas + 1;
                    // Example with 7 children: a ul opens at child 1 and closes after child 5,
                    // then a new ul opens at child 6.
                    if (Countfilas == 1)
                    {
                        resulthtml += "<ul class='ca-childmenu'>";
                    }
                    //* Metodo para crear las etiquetas padre hijo del menu
                    createElementosMenu(ref resulthtml, itemhijo.IdProcesoActividadPadre, itemhijo.IdProcesosActividad, itemhijo.ProcesoActividad, "submenu" + itemhijo.IdProcesosActividad.ToString(), itemhijo.EsCompletado.Value, itemhijo.ControladorAccion);

                    // The ul closes only when a group of five is full.
                    if (Countfilas == filasantes)
                    {
                        Countfilas = 0;
                        resulthtml += "</ul>";
                    }
                }
                // A ul left open by a last group of fewer than five is closed before the submenu div.
                if (Countfilas > 0)
                {
                    resulthtml += "</ul>";
                }
                resulthtml += "</div>";
            }

            return resulthtml;
        }
        #region Reglas procesos
        /// <summary>
        /// Gets the regla.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="actividad">The actividad.</param>
        /// <param name="controladoraccion">The ControladorAccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad getRegla(Int16 id, string actividad, string controladoraccion)
        {
            // If the activity name matches no case below, this default result is returned. Its
            // Error is false, and its icon is the warning icon.
            var result = new ValidacionProcesosActividad();
            // This context is disposed at the end of the block. It is shared with the rules that
            // take bdcontext and with the save below.
            using (var bdcontext = new bdNovaEntities())
            {
                // The match is on the exact display text of the activity, including accents and
                // letter case. Renaming a process in the table silently disconnects it from its
                // rule.
                switch (actividad)
                {
                    case "Catálogos":
                        // reglaCatalogos and reglaInstitucionFinanciera open their own contexts
                        // instead of using the one created here.
                        result = reglaCatalogos(id);
                        break;
                    case "Instituciones Financieras":
                        result = reglaInstitucionFinanciera(id, controladoraccion);
                        break;
                    case "Estatus de Trabajadores":
                        result = reglaEstatusTrabajadores(bdcontext, id, controladoraccion);
                        break;
                    case "Forma de Pago":
                        result = reglaFormaPago(bdcontext, id, controladoraccion);
                        break;
                    case "Salario Mínimo":
                        result = reglaSalarioMinimo(bdcontext, id, controladoraccion);
                        break;
                    case "Zonas de Salario Mínimo":
                        result = reglaZonasSalarioMinimo(bdcontext, id, controladoraccion);
                        break;
                    case "Tipos de Crédito":
                        result = reglaTiposCredito(bdcontext, id, controladoraccion);
                        break;
                    case "Tipo de Incidencia":
                        result = reglaTipoIncidencia(bdcontext, id, controladoraccion);
                        break;
                }
                //* si pasa la validacion actualizar el campo EsCompletado a true
                if (result.EsCompletado)
                {
                    // Find returns null when no row has this id, and the next line would then
                    // throw. The id therefore has to come from an existing row.
                    var procesosgrabar = bdcontext.Procesos_ctProcesosActividad.Find(id);
                    procesosgrabar.EsCompletado = true;
                    // This saves a change on every render in which the rule passes, even when the
                    // row is already marked complete.
                    bdcontext.SaveChanges();
                }

            }

            return result;
        }
        /// <summary>
        /// Reglas catalogos.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaCatalogos(Int16 id)
        {
            var result = new ValidacionProcesosActividad();
            var bdcontext = new bdNovaEntities();
            // This looks for any child of id that is not yet complete, where a null EsCompletado
            // counts as not complete.
            var queryResultPadre = (from catalogo in bdcontext.Procesos_ctProcesosActividad
                                    where catalogo.IdProcesoActividadPadre == id && (catalogo.EsCompletado == null || catalogo.EsCompletado == false)
                                    select new
                                    {
                                        ProcesoActividad = catalogo.ProcesoActividad

                                    }).FirstOrDefault();
            // If at least one child is pending, the result is an error that names that child.
            if (queryResultPadre != null)
            {
                if (queryResultPadre.ProcesoActividad != null)
                {
                    result.EsCompletado = false;
                    result.Error = true;
                    result.Mensaje = "Debe de completar el proceso  " + queryResultPadre.ProcesoActividad + " para poder continuar"; ;
                    result.tipoMensaje = TipoMensaje.error;

                }
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }
            // This second check always runs. A warning it finds overwrites the first check's
            // values, but it marks the step complete only when the first check passed.
            var queryResult = (from catalogo in bdcontext.Procesos_ctProcesosActividad
                               where catalogo.IdProcesoActividadPadre == id && catalogo.DiaEjecucion != null
                               select new
                               {
                                   ProcesoActividad = catalogo.ProcesoActividad,
                                   mensaje = catalogo.MensajeInformacion,
                                   ControladorAccion = catalogo.ControladorAccion

                               }).FirstOrDefault();
            // When such a child exists, the result becomes a warning that links to that child's
            // ControladorAccion.
            if (queryResult != null)
            {
                if (queryResult.ProcesoActividad != null)
                {
                    result.EsCompletado = false;
                    result.Error = true;
                    // The message has no space between "proceso" and the child's name, so the two
                    // words run together in the text shown.
                    result.Mensaje = " Debe de atender el siguiente proceso" + queryResult.ProcesoActividad + " para poder continuar";
                    result.tipoMensaje = TipoMensaje.warning;
                    result.ControladorAccion = queryResult.ControladorAccion;

                }
            }
            else if (queryResultPadre == null)
            {
                result.EsCompletado = true;
                result.Error = false;
            }
            return result;
        }
        /// <summary>
        /// Reglas institucion financiera.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaInstitucionFinanciera(Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // This context is created here and not disposed, separate from the one in getRegla.
            var bdcontext = new bdNovaEntities();
            // Only the existence of one row matters. The projected name is never read.
            var queryResult = (from catalogo in bdcontext.Catalogos_ctInstitucionFinanciera
                               select new
                               {
                                   ProcesoActividad = catalogo.InstitucionFinanciera

                               }).FirstOrDefault();
            // An empty catalog keeps the step pending and links to the step's own page, so the
            // user can add the first record.
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }
        /// <summary>
        /// Reglas estatus trabajadores.
        /// </summary>
        /// <param name="bdcontext">The bdcontext.</param>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaEstatusTrabajadores(bdNovaEntities bdcontext, Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // The step passes as soon as one worker-status record exists.
            var queryResult = bdcontext.Catalogos_ctEstatusTrabajador.FirstOrDefault();
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos en EstatusTrabajadores para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }

        /// <summary>
        /// Reglas forma pago.
        /// </summary>
        /// <param name="bdcontext">The bdcontext.</param>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaFormaPago(bdNovaEntities bdcontext, Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // The step passes as soon as one payment-form record exists.
            var queryResult = bdcontext.Catalogos_ctFormaDePago.FirstOrDefault();
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos en Formas De Pago para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }

        /// <summary>
        /// Reglas zonas salario minimo.
        /// </summary>
        /// <param name="bdcontext">The bdcontext.</param>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaZonasSalarioMinimo(bdNovaEntities bdcontext, Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // The step passes as soon as one minimum-wage zone record exists.
            var queryResult = bdcontext.Catalogos_ctZonaSalarioMinimo.FirstOrDefault();
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos en Zonas Salario Mínimo para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }
        /// <summary>
        /// Reglas salario minimo.
        /// </summary>
        /// <param name="bdcontext">The bdcontext.</param>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaSalarioMinimo(bdNovaEntities bdcontext, Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // The step passes as soon as one minimum-wage record exists.
            var queryResult = bdcontext.Catalogos_ctSalarioMinimo.FirstOrDefault();
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos en Salario Mínimo para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }
        /// <summary>
        /// Reglas tipos del credito.
        /// </summary>
        /// <param name="bdcontext">The bdcontext.</param>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaTiposCredito(bdNovaEntities bdcontext, Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // The step passes as soon as one credit-type record exists.
            var queryResult = bdcontext.Catalogos_ctTipoCredito.FirstOrDefault();
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos en Tipo de Credito para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }

        /// <summary>
        /// Reglas tipo Incidencia.
        /// </summary>
        /// <param name="bdcontext">The bdcontext.</param>
        /// <param name="id">The id.</param>
        /// <param name="controladoraccion">The controladoraccion.</param>
        /// <returns>ValidacionProcesosActividad.</returns>
        private static ValidacionProcesosActividad reglaTipoIncidencia(bdNovaEntities bdcontext, Int16 id, string controladoraccion)
        {
            var result = new ValidacionProcesosActividad();
            // The step passes as soon as one incident-type record exists.
            var queryResult = bdcontext.Catalogos_ctTipoIncidencia.FirstOrDefault();
            if (queryResult == null)
            {
                result.EsCompletado = false;
                result.Error = true;
                result.Mensaje = "Debe de agregar un registro al menos en Tipo de Incidencia para poder continuar";
                result.tipoMensaje = TipoMensaje.error;
                result.ControladorAccion = controladoraccion;
            }
            else
            {
                result.EsCompletado = true;
                result.Error = false;
            }

            return result;
        }
        #endregion
        #region Método Creacion de procesos.

        /// <summary>
        /// Clase para generar la selección de lista del padre.
        /// </summary>
        public class Procesos
        {
            /// <summary>
            /// Gets or sets the id de la actividad.
            /// </summary>
            /// <value>
            /// The id de la actividad.
            /// </value>
            public Int16 IdProcesosActividad { get; set; }
            /// <summary>
            /// Gets or sets the nombre de la actividad.
            /// </summary>
            /// <value>
            /// The nombre de la actividad.
            /// </value>
            public string ProcesoActividad { get; set; }
            /// <summary>
            /// Initializes a new instance of the <see cref="Procesos"/> class.
            /// </summary>
            /// <param name="idProcesosActividad">The id procesos actividad.</param>
            /// <param name="procesoActividad">The nombre de la actividad.</param>
            public Procesos(Int16 idProcesosActividad, string procesoActividad)
            {
                // The constructor lets the fixed "** PADRE **" entry be built inline. The object
                // initializer below uses the parameterless constructor instead, because LINQ to
                // Entities can only project with one.
                this.IdProcesosActividad = idProcesosActividad;
                this.ProcesoActividad = procesoActividad;
            }
            /// <summary>
            /// Initializes a new instance of the <see cref="Procesos"/> class.
            /// </summary>
            public Procesos() { }
        }

        /// <summary>
        /// Método para la selección del combo de procesos
        /// </summary>
        /// <returns>System.Collections.IEnumerable.</returns>
        public static IEnumerable getProcesos()
        {
            // The context is not disposed. ToList below runs the query before this method returns.
            var bdcontext = new bdNovaEntities();
            // The fixed entry with id -1 lets the user choose "no parent", which makes the new
            // process a top-level step.
            var query = new[]{
            //******* Agregar Actividades o listas Padres en esta parte *********//
            new Procesos (-1, "** PADRE **"),
            };
            // Procesos does not override Equals, so Union compares by reference and keeps every
            // row. Because of AsEnumerable, the Union itself runs in memory after the database
            // rows are read.
            var lista = query.AsEnumerable().Union(from datos in
                             bdcontext.Procesos_ctProcesosActividad
                         where datos.IdProcesoActividadPadre < 0
                         select new Procesos
                         {
                             IdProcesosActividad = datos.IdProcesosActividad,
                             ProcesoActividad = datos.ProcesoActividad
                         }).ToList();

            return lista;
        }

        #endregion
    }
}
