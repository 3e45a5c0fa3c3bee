using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using Nova.Libraries;
using System.Web.UI;
using DevExpress.Web;
using Dapper;

namespace Nova.Models
{
    /// <summary>
    /// Holds no fields. The static helpers and the single instance method each open their own
    /// connection or context and close it themselves, except Save, which works on a context the
    /// caller supplies.
    /// </summary>
    public class PoaCalendario
    {  
        /// <summary>
        /// Follows the current user's navigation chain from category assignment through agreement
        /// to labor relation and returns true only on an exact, case-sensitive match with "MANDO
        /// MEDIO". A null link anywhere in that chain raises a NullReferenceException instead of
        /// returning false.
        /// </summary>
        public static bool EsMandoMedio()
        {
            if (Seguridad.Identidad.Usuario().Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral == "MANDO MEDIO")
            {
                return true;
            }
            else return false;

        }
       
       
        /// <summary>
        /// Renders one month of one grid row. nmes is the month number as text and goes into
        /// data-mes, element ids and the cumulative loop. mes is the suffix appended to property
        /// names such as "Programado". rol only affects the state-goal cells. FilaDev must be a
        /// GridViewDataItemTemplateContainer, or the cast below throws. The cells come out in a
        /// fixed order: programmed, budget (Actividad only), realized, advance, travel expenses
        /// (Actividad only), then three state-goal cells for Componente rows.
        /// </summary>
        public static string CrearFilaCalendario(string nmes, string mes, Object FilaDev, string rol)
        {
            // The container's DataItem is a CalendarioIndicadores built by
            // getCalendarioInidcadores. Every later lookup reads that item's properties by name.
            DevExpress.Web.GridViewDataItemTemplateContainer _temporal = (DevExpress.Web.GridViewDataItemTemplateContainer)FilaDev;
            // Unboxed directly, so the data item must expose HabilitadoProgramado as a bool. This
            // flag decides whether an existing programmed value is shown as plain text or as an
            // edit/delete dropdown.
            bool _hab = (bool)DataBinder.Eval(_temporal.DataItem, "HabilitadoProgramado");

            // Property names are composed from the suffix. For example, mes "Ene" gives
            // "ProgramadoEne", "IdCalendarioProgEne" and so on. Any suffix without a matching
            // property on the data item makes DataBinder.Eval throw, so the suffixes must match
            // the properties getCalendarioInidcadores assigns.
            var _programado = "Programado" + mes;
            var _presupuesto = "Presupuesto" + mes;
            var _avance = "Avance" + mes;
            var _realizado = "Realizado" + mes;
            var _viaticosypasaje = "ViaticosPasajes" + mes;
            var _metaestatal = "MetaEstatal" + mes;
            var _IdCalendarioProg = "IdCalendarioProg" + mes;
            var _IdCalendarioRea = "IdCalendarioRea" + mes;
            var _IdViaticos = "IdViaticos" + mes;
            var _IdCalendarioMet = "IdCalendarioMet" + mes;
            var _IdCalendarioAva = "IdCalendarioAva" + mes;
            var _ObservacionRea = "ObservacionRea" + mes;
            var _AvanceEstatal = "AvanceEstatal" + mes;
            var _IdAvanceEstatal = "IdAvanceEstatal" + mes;
            var _RealizadoEstatal = "RealizadoEstatal" + mes;
            var _IdRealizadoEstatal = "IdRealizadoEstatal" + mes;


            // The first cell's id joins the indicator id and the month number, for example "57-3".
            // Client script can then find the cell for a given indicator and month.
            var html = "<ul class='list-group'  >\r\n" +
                        "                            <li class='list-group-item ' style='min-width:100px !important;' id='" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "-" + nmes + "'>";

            // There are three outcomes for the programmed cell. If the stage is closed and a value
            // exists, the value is shown as text. If the stage is open and a value exists, an
            // Editar/Eliminar dropdown is shown. If no value exists, an add link is shown, but
            // only when the row is editable.
            if (!_hab && DataBinder.Eval(_temporal.DataItem, _programado) != null)
            {
                html = html + "<span class='bold theme-font'>" + DataBinder.Eval(_temporal.DataItem, _programado).ToString() + "</span>";
            }
            else
            if (DataBinder.Eval(_temporal.DataItem, _programado) != null)
            {
                // The dropdown links carry the calendar record id (IdCalendarioProg) rather than
                // the indicator id, so edit and delete act on that existing row. ResumenNarrativo
                // and Proyecto are HTML-encoded so that quotes in them cannot break the
                // single-quoted attributes.
                html = html + "<button class='btn btn-default btn-xs dropdown-toggle' type='button' data-toggle='dropdown'>\r\n" +
                    "                                        <span class='bold theme-font'>" + DataBinder.Eval(_temporal.DataItem, _programado)?.ToString() + "</span> <i class='fa fa-angle-down'></i>\r\n" +
                    "                                    </button>\r\n" +
                    "                                    <ul class='dropdown-menu' role='menu'>\r\n" +
                    "                                        <li>\r\n" +
                    "                                            <a class='btneditprogramacion' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdCalendarioProg)?.ToString() + "' data-mes='" + nmes + "' data-anio='" + DataBinder.Eval(_temporal.DataItem, "AñoVigente")?.ToString() + "' data-resumen='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "ResumenNarrativo")?.ToString()) + "' data-proyecto='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "Proyecto")?.ToString()) + "' href='javascript:void(0);'>\r\n" +
                    "                                                Editar\r\n" +
                    "                                            </a>\r\n" +
                    "                                        </li>\r\n" +
                    "                                        <li>\r\n" +
                    "                                            <a class='btndeleteprogramacion' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdCalendarioProg)?.ToString() + "' href='javascript:void(0);'>\r\n" +
                    "                                                Eliminar\r\n" +
                    "                                            </a>\r\n" +
                    "                                        </li>\r\n" +
                    "                                    </ul>";

            }
            else
            {

                // EsEditable comes from the SQL: it is cast to 1 for the user's own indicators and
                // to 0 for the extra parent Componente rows loaded for the "Usuario" role. Those
                // parent rows therefore never get an add link.
                if ((bool)DataBinder.Eval(_temporal.DataItem, "EsEditable"))
                {


                    // With no calendar record yet, the add link carries the indicator id together
                    // with month and year, so the client can create a new programmed entry.
                    html = html + "<a class='btnaddprogramacion additemcalendar' data-id='" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "' data-mes='" + nmes + "' data-anio='" + DataBinder.Eval(_temporal.DataItem, "AñoVigente")?.ToString() + "' data-resumen='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "ResumenNarrativo")?.ToString()) + "' data-proyecto='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "Proyecto")?.ToString()) + "' href='javascript:void(0);'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>";


                }


            }
            html = html + "</li>";
            string _indicador;
            // The budget cell is emitted only for Actividad rows, and its id takes the form
            // "pres_<indicator>-<month>".
            if (DataBinder.Eval(_temporal.DataItem, "TipoElementoObjetivos ").ToString() == "Actividad")
            {
                // For example, indicator 57 in month 3 gives "57-3", so the cell id becomes
                // "pres_57-3".
                _indicador = DataBinder.Eval(_temporal.DataItem, "IdIndicadores").ToString() + "-" + nmes;
                html = html + "<li class='list-group-item' style='min-width:100px !important;' id='pres_" + _indicador + "'>&nbsp;";
                // When the budget stage is not open, the month's budget total is shown as text. A
                // null total leaves an empty span.
                if (!(bool)DataBinder.Eval(_temporal.DataItem, "HabilitadoPresupuesto "))
                {
                    html = html + "<span class='bold theme-font'>" + DataBinder.Eval(_temporal.DataItem, _presupuesto)?.ToString() + "</span>";
                }
                else
                {

                    // An existing budget offers only Editar, keyed by indicator id and month,
                    // because the budget is a sum of detail lines rather than a single record.
                    // When there is no budget yet, an add link is shown instead.
                    if (DataBinder.Eval(_temporal.DataItem, _presupuesto) != null)
                    {
                        html = html + "<button class='btn btn-default btn-xs dropdown-toggle' type='button' data-toggle='dropdown'>\r\n" +
                            "                                            <span class='bold theme-font'>" + DataBinder.Eval(_temporal.DataItem, _presupuesto)?.ToString() + "</span> <i class='fa fa-angle-down'></i>\r\n" +
                            "                                        </button>\r\n" +
                            "                                        <ul class='dropdown-menu' role='menu'>\r\n" +
                            "                                            <li>\r\n" +
                            "                                                <a class='btnaddpresupuesto' data-id='" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "' data-mes='" + nmes + "' href='javascript:void(0);'>\r\n" +
                            "                                                    Editar\r\n" +
                            "                                                </a>\r\n" +
                            "                                            </li>\r\n" +

                            "                                        </ul>";


                    }
                    else
                    {
                        // The add link for a month without budget also passes the working year
                        // through data-anio.
                        html = html + "<a class='btnaddpresupuesto additemcalendar' data-id='" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "' data-mes='" + nmes + "' data-anio='" + DataBinder.Eval(_temporal.DataItem, "AñoVigente")?.ToString() + "' href='javascript:void(0);'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>";


                    }
                }



                html = html + "</li>";
            }
            // The realized cell comes next and is emitted for every row type.
            html = html + " <li class='list-group-item' style='min-width:100px !important;'>&nbsp;";



            // The orange warning is considered only when this month's realized value renders as
            // "0.00".
            if (DataBinder.Eval(_temporal.DataItem, _realizado) != null)
            {

                // This compares cumulative programmed against cumulative realized for months 1
                // through nmes. For example, with nmes "3", Programado 10, 10, 10 and Realizado
                // 10, 5, 0, the sums are 30 and 15. Since 30 > 15, the "Meta No Cumplida" icon is
                // added. Convert.ToDecimal turns a null month into 0.
                if (DataBinder.Eval(_temporal.DataItem, _realizado).ToString() == "0.00")
                {
                    decimal _programa = 0;
                    decimal _realiza = 0;

                    // The month number is converted to an int and used as the inclusive upper
                    // bound of the cumulative loop.
                    int _mesactual = Libraries.ConvertToInt.ConvertToInt32(nmes);
                    for (int _cont = 1; _cont <= _mesactual; _cont++)
                    {
                        // The property suffix for month _cont comes from the Meses helper. It must
                        // produce the same suffixes that the caller passes as mes, or
                        // DataBinder.Eval fails to find the property.
                        _programa += Convert.ToDecimal(DataBinder.Eval(_temporal.DataItem, "Programado" + Nova.Libraries.Meses.NombreAbreviadoMayusculaPrimerLetra(_cont)));
                        _realiza += Convert.ToDecimal(DataBinder.Eval(_temporal.DataItem, "Realizado" + Nova.Libraries.Meses.NombreAbreviadoMayusculaPrimerLetra(_cont)));
                    }
                    if (_programa > _realiza)

                        html = html + " <strong class='tooltips' data-container='body' data-placement='top' data-original-title='Meta No Cumplida '><i style='color:orange;' class='fa fa-exclamation-triangle' aria-hidden='true'></i></strong>";
                }

            }


            // Non-Actividad rows record realized values as percentages, so a " %" suffix is
            // appended to the displayed value.
            string vieneporcentaje = "";

            if (DataBinder.Eval(_temporal.DataItem, "TipoElementoObjetivos").ToString() != "Actividad")
            {
                vieneporcentaje = " %";
            }
            // When the realized stage is closed, the value is shown as text. When it is null, an
            // empty span is emitted, without the percent sign.
            if (!(bool)DataBinder.Eval(_temporal.DataItem, "HabilitadoRealizado"))
            {
                if (DataBinder.Eval(_temporal.DataItem, _realizado) != null)
                {
                    html = html + "<span class='bold theme-font'>" + DataBinder.Eval(_temporal.DataItem, _realizado)?.ToString() + vieneporcentaje + "</span>";



                }
                else
                {


                    html = html + "<span class='bold theme-font'>" + DataBinder.Eval(_temporal.DataItem, _realizado)?.ToString() + "</span>";

                }

            }
            else
            {


                // When the realized stage is open and a value exists, a dropdown is shown whose
                // Editar and Eliminar links target the realized calendar record (IdCalendarioRea).
                if (DataBinder.Eval(_temporal.DataItem, _realizado) != null)
                {




                    html = html + " <button class='btn btn-default btn-xs dropdown-toggle' type='button' data-toggle='dropdown'>\r\n\r\n" +

                        "                                        <span class='bold '>" + DataBinder.Eval(_temporal.DataItem, _realizado)?.ToString() + vieneporcentaje + "</span> <i class='fa fa-angle-down'></i>\r\n" +
                        "                                    </button>\r\n" +
                        "                                    <ul class='dropdown-menu' role='menu'>\r\n" +
                        "                                        <li>\r\n" +
                        "                                            <a class='btneditavance' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdCalendarioRea)?.ToString() + "' data-mes='" + nmes + "' data-anio='" + DataBinder.Eval(_temporal.DataItem, "AñoVigente")?.ToString() + "' data-resumen='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "ResumenNarrativo")?.ToString()) + "' data-proyecto='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "Proyecto")?.ToString()) + "' href='javascript:void(0);'>\r\n" +
                        "                                                Editar\r\n" +
                        "                                            </a>\r\n" +
                        "                                        </li>\r\n" +
                        "                                        <li>\r\n" +
                        "                                            <a class='btndeleteavance' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdCalendarioRea)?.ToString() + "' href='javascript:void(0);'>\r\n" +
                        "                                                Eliminar\r\n" +
                        "                                            </a>\r\n" +
                        "                                        </li>\r\n" +
                        "                                    </ul>";

                }
                else
                {

                    // When the realized stage is open and no value exists yet, an add link keyed
                    // by indicator id, month and year is shown.
                    html = html + "<a class='btnaddavance additemcalendar' data-id='" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "' data-mes='" + nmes + "' data-anio='" + DataBinder.Eval(_temporal.DataItem, "AñoVigente")?.ToString() + "' data-resumen='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "ResumenNarrativo")?.ToString()) + "' data-proyecto='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, "Proyecto")?.ToString()) + "' href='javascript:void(0);'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>";


                }
            }


            // The advance cell shows the cumulative percentage for the indicator and the month's
            // own percentage.
            html = html + "</li>\r\n" +
                            "                            <li class='list-group-item' style='min-width:100px !important;'>\r\n" +
                            "                                &nbsp;";

            // IdCalendarioAva holds the indicator id whenever an advance value exists for the
            // month. In that case a label is shown whose tooltip is the month's realized
            // observation.
            if (DataBinder.Eval(_temporal.DataItem, _IdCalendarioAva) != null)
            {
                html = html + "<span class='bold tooltips' data-container='body' data-placement='top' data-original-title='" + HttpUtility.HtmlEncode(DataBinder.Eval(_temporal.DataItem, _ObservacionRea)?.ToString()) + "'>Anual<i class='fa fa-eye'></i></span>";
            }
            // When an advance exists, the text is green unless the month's realized value is below
            // its programmed value, in which case it is red. The month percentage is realized /
            // programmed * 100, computed only when programmed > 0. For example, realized 8 and
            // programmed 10 give red text and 80.00 %. Rounding uses AwayFromZero.
            if (DataBinder.Eval(_temporal.DataItem, _avance) != null)
            {
                string _estilo = "style = color:green;";
                decimal _escaladomes = 0;
                if (DataBinder.Eval(_temporal.DataItem, _programado) != null)
                    if ((decimal)DataBinder.Eval(_temporal.DataItem, _realizado) < (decimal)DataBinder.Eval(_temporal.DataItem, _programado))
                    {
                        _estilo = "style=color:red;";
                    }


                if (DataBinder.Eval(_temporal.DataItem, _realizado) != null && DataBinder.Eval(_temporal.DataItem, _programado) != null)
                    if ((decimal)DataBinder.Eval(_temporal.DataItem, _realizado) >= 0 && (decimal)DataBinder.Eval(_temporal.DataItem, _programado) > 0)
                        _escaladomes = ((decimal)DataBinder.Eval(_temporal.DataItem, _realizado) / (decimal)DataBinder.Eval(_temporal.DataItem, _programado)) * 100;
                html = html + " <span " + _estilo + "class='bold '>" + DataBinder.Eval(_temporal.DataItem, _avance)?.ToString() + " %</span><br\\> Mes <i class='fa fa-eye'></i> <span " + _estilo + "class='bold '>" + Math.Round(_escaladomes, 2, MidpointRounding.AwayFromZero) + " %</span><br\\>";
            }
            else
            {

                // When there is no advance for the month, both percentages are shown as 0 in red.
                string _estilo = "style = color:red;";
                decimal _escaladomes = 0;
                decimal _escalado = 0;
                html = html + " <span " + _estilo + "class='bold '>" + Math.Round(_escalado, 2, MidpointRounding.AwayFromZero) + " %</span><br\\> <i class='fa fa-eye'></i> <span " + _estilo + "class='bold '>" + Math.Round(_escaladomes, 2, MidpointRounding.AwayFromZero) + " %</span><br\\>";


            }
            html = html + " </li>";


            // The travel-expense cell applies only to Actividad rows. Its id has the form
            // "viat_<indicator>-<month>".
            if (DataBinder.Eval(_temporal.DataItem, "TipoElementoObjetivos").ToString() == "Actividad")
            {




                html = html + " <li class='list-group-item' style='min-width:100px !important;'  id='viat_" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "-" + nmes + "'>&nbsp; ";
                if (DataBinder.Eval(_temporal.DataItem, _viaticosypasaje) != null)
                {
                    // The month's value is a string of entries of the form "label@id|" built by
                    // getCalendarioInidcadores. For example, "V: 100 P: 50@7|V: 0 P: 30@9|" yields
                    // two buttons: "V: 100 P: 50" with data-id 7 and "V: 0 P: 30" with data-id 9.
                    // The empty piece after the trailing '|' is filtered out.
                    string re = DataBinder.Eval(_temporal.DataItem, _viaticosypasaje).ToString();

                    if (re != "")
                    {
                        string[] numbers = re.Split('|');
                        IEnumerable<string> query = from n in numbers
                                                    where n.Trim() != ""
                                                    select n;

                        foreach (string item in query)
                        {
                            // strdato[0] is the display label and strdato[1] is the travel-expense
                            // record id used by the "Ver" link.
                            string[] strdato = item.Split('@');
                            html = html + " <div class='btn-group'>\r\n" +
                                        "                                            <a class='btn btn-default btn-xs' href='#' data-toggle='dropdown'>\r\n" +
                                        "                                                <span class='bold theme-font'>" + strdato[0] + "</span> <i class='fa fa-angle-down'></i>\r\n" +
                                        "                                            </a>\r\n" +
                                        "                                            <ul class='dropdown-menu bottom-up'>\r\n" +
                                        "                                                <li>\r\n\r\n" +
                                        "                                                    <a class='btnviaticos' data-id='" + strdato[1] + "' href='javascript:void(0);'>\r\n" +
                                        "                                                        <i class='fa fa-edit'></i>  Ver\r\n" +
                                        "                                                    </a>\r\n" +
                                        "                                                </li>";
                            // The delete entry is added only while the budget stage is open. It
                            // carries the month, the indicator and the month's IdViaticos value.
                            if ((bool)DataBinder.Eval(_temporal.DataItem, "HabilitadoPresupuesto"))
                            {
                                html = html + " <li>\r\n" +
                                    "                                                            <a class='btn-vp-delete'  data-mes='" + nmes + "' data-indicador='" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + "' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdViaticos)?.ToString() + "'  href='javascript:void(0);'>\r\n" +
                                    "                                                                <i class='fa fa-trash-o'></i> Eliminar\r\n" +
                                    "                                                            </a>\r\n" +
                                    "                                                        </li>";
                            }
                            html = html + "</ul></div>";
                        }


                    }

                }
                // While the budget stage is open, an add link calls the client function
                // addviaticos with the indicator id and month number.
                if ((bool)DataBinder.Eval(_temporal.DataItem, "HabilitadoPresupuesto"))
                {

                    html = html + "<a class='additemcalendar' href='javascript:addviaticos(" + DataBinder.Eval(_temporal.DataItem, "IdIndicadores")?.ToString() + ", " + nmes + ");'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>";

                }
                html = html + "</li>";


            }


            // The three state-goal cells (meta, realizado, avance) are emitted only for Componente
            // rows.
            if (DataBinder.Eval(_temporal.DataItem, "TipoElementoObjetivos").ToString() == "Componente")
            {
                if (DataBinder.Eval(_temporal.DataItem, "ExisteMetaEstatal") != null)
                {
                    // These class names serve as hooks for client script. Users who are not
                    // administrators and are not the goal's responsible person get "sinacceso" for
                    // adding or editing the meta and realizado cells. The avance class is never
                    // replaced.
                    string metaestatal = "additemmetaestatal";
                    string editarmetaestatal = "edititemmetaestatal";
                    string realizadoestatal = "additemrealizadoestatal";
                    string editarrealizadoestatal = "edititemrealizadoestatal";
                    string avanceestatal = "additemavanceestatal";
                    if (rol != "Administrador")
                    {
                        // The goal's responsible category id is compared as a string with the
                        // current user's IdConvenioLaboralTrabajadorCategoria.
                        if (DataBinder.Eval(_temporal.DataItem, "IdUsuarioResponsableMeta").ToString() != Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria.ToString())
                        {
                            metaestatal = "sinacceso";
                            editarmetaestatal = "sinacceso";
                            realizadoestatal = "sinacceso";
                            editarrealizadoestatal = "sinacceso";
                        }
                    }

                    html = html + "  <li class='list-group-item' style='min-width:100px !important;'>&nbsp;";


                    // With no state meta for the month, the add link carries the activity-year id.
                    // Otherwise a link shows the value and carries that month's meta record id.
                    if (DataBinder.Eval(_temporal.DataItem, _metaestatal) == null)
                    {
                        html = html + "<a class='" + metaestatal + "' data-mes='" + nmes + "' data-id='" + DataBinder.Eval(_temporal.DataItem, "IdEstructuraProgramaticaEstatalActividadAño")?.ToString() + "'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a><p style='margin:0px;'>&nbsp;</p>";


                    }
                    else
                    {
                        html = html + "  <a  class='" + editarmetaestatal + "' data-mes='" + nmes + "' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdCalendarioMet)?.ToString() + "'>" + DataBinder.Eval(_temporal.DataItem, _metaestatal)?.ToString() + "</a><p style='margin:0px;'>&nbsp;</p>";

                    }
                    html = html + "</li>";

                    html = html + "  <li class='list-group-item' style='min-width:100px !important;'>&nbsp;";
                    // The realizado cell follows the same add-or-edit pattern. The edit link
                    // carries the month's realizado record id.
                    if (DataBinder.Eval(_temporal.DataItem, _RealizadoEstatal) == null)
                    {
                        html = html + "<a class='" + realizadoestatal + "' data-mes='" + nmes + "' data-id='" + DataBinder.Eval(_temporal.DataItem, "IdEstructuraProgramaticaEstatalActividadAño")?.ToString() + "'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>";


                    }
                    else
                    {
                        html = html + "  <a class='" + editarrealizadoestatal + "' data-mes='" + nmes + "' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdRealizadoEstatal)?.ToString() + "'>" + DataBinder.Eval(_temporal.DataItem, _RealizadoEstatal)?.ToString() + "</a>";

                    }
                    html = html + "</li>";


                    html = html + "  <li class='list-group-item' style='min-width:100px !important;'>&nbsp;";
                    // A missing state advance leaves an empty anchor. An existing one is shown as
                    // a plain percentage with no link.
                    if (DataBinder.Eval(_temporal.DataItem, _AvanceEstatal) == null)
                    {
                        html = html + "<a class='" + avanceestatal + "' data-mes='" + nmes + "' data-id='" + DataBinder.Eval(_temporal.DataItem, _IdAvanceEstatal)?.ToString() + "'></a>";


                    }
                    else
                    {
                        html = html + "  <span>" + DataBinder.Eval(_temporal.DataItem, _AvanceEstatal)?.ToString() + " %</span>";

                    }
                    html = html + "</li>";


                }
            }


                // Closes the outer list that was opened at the start of the method.
                html = html + "</ul>";

                return html;
            }






            

        /// <summary>
        /// Returns the current user's IdConvenioLaboralTrabajadorCategoria. Before that, it
        /// verifies that a working year is configured, and it counts that user's indicators for the
        /// year. getCalendarioInidcadores uses the return value to restrict non-admin,
        /// non-Responsable users to their own indicators.
        /// </summary>
        public static int AccesoAlCalendario()
        {
            // DapperQuery wraps a connection named by the "bdNovaEntities" entry, and it is closed
            // explicitly both before the throw and before the return.
            var db = new DapperQuery("bdNovaEntities");
            string query = " SELECT Año from  Poa_SistemaAñoVigente";
            // Dapper's ExecuteScalar<int> yields 0 when the table has no row or the value is null.
            // That 0 is treated below as "no working year configured".
            int añoactual = db.connection.ExecuteScalar<int>(query);

            // The connection is closed before throwing. Every caller of this method, including
            // getCalendarioInidcadores for non-admin roles, fails with this message when no year
            // is set.
            if (añoactual==0)  { db.Close();throw new ApplicationException("El Administrador del sistema no ha configurado el año vigente para el sistema.");  }



            // This is the category id of the logged-in user. It is embedded as a number in the
            // count query and returned to the caller.
            var accesoproyecto = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;







            // Counts the indicators of the working year whose responsible category is the current
            // user. The count walks the same join chain as the calendar queries, covering project
            // tree, MIR, project, creator and responsible staff, organizational units and
            // indicator direction.
            query = "select count(j.IdIndicadores) as Total\r\n" +
                "  FROM Poa_ProyectoArbol a inner join Poa_Mir b on a.IdProyectoArbol = b.IdProyectoArbol\r\n" +
                "  inner join Poa_Proyectos c on c.IdProyectos = a.IdProyectos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on e.IdEstructuraOrganica = d.IdEstructuraOrganica\r\n" +
                "  inner join Poa_TipoElementoObjetivos f on f.IdTipoElementoObjetivos = a.IdTipoElementoObjetivos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador = d.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h on h.IdTrabajador = g.IdTrabajador\r\n" +
                " inner join vwKardex_ctDatosPersonales i on i.IdKardex = h.IdKardex\r\n" +
                "  inner join Poa_Indicadores j on j.IdMir = b.IdMir\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador = j.IdFrecuenciaMedicionIndicador\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria = j.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador = d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador = g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex = h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica = d2.IdEstructuraOrganica\r\n" +
                "   inner join Poa_SentidoIndicador l on l.IdSentidoIndicador = j.IdSentidoIndicador\r\n" +
                "  where  b.añoMir =" + añoactual.ToString() + " and j.IdConvenioLaboralTrabajadorCategoria = " + accesoproyecto.ToString() + "";


            int cantidadproyectos = db.connection.ExecuteScalar<int>(query);







            db.Close();
            return accesoproyecto;

        }

        /// <summary>
        /// Adds Valor to the "viáticos y pasajes" calendar row for indicator Id and month Mes,
        /// creating the row when it does not exist. The caller owns the context, and SaveChanges
        /// runs inside each branch. For example, an existing 500 plus Valor 200 stores 700. A first
        /// call with 200 creates a row holding 200.
        /// </summary>
        public static Poa_Calendario Save(int Id, Int16 Mes, decimal Valor, bdNovaEntities basedatos)
        {
            // The element name is compared in lowercase on both sides, so catalog capitalisation
            // does not matter. At most one matching row is expected per indicator and month, and
            // FirstOrDefault takes the first one.
            var vp = basedatos.Poa_Calendario.Where(r => r.Poa_CalendarioElemento.CalendarioElemento.ToLower() == "viáticos y pasajes" &&  r.IdIndicadores== Id && r.IdMes==Mes).FirstOrDefault();

            if (vp == null)
            {
                Poa_Calendario reg = new Poa_Calendario();
                reg.IdIndicadores = Id;
                reg.IdMes = Mes;
                // The element id is looked up by the same lowercase name. If the catalog lacks
                // that element, FirstOrDefault returns null and reading IdCalendarioElemento
                // throws.
                reg.IdCalendarioElemento= basedatos.Poa_CalendarioElemento.Where(r => r.CalendarioElemento.ToLower() == "viáticos y pasajes").FirstOrDefault().IdCalendarioElemento;
                reg.Valor = Valor;
                
                basedatos.Poa_Calendario.Add(reg);
                basedatos.SaveChanges();
                return reg;
            }
            else
            {
                // Find returns the instance this context already tracks, which is the same object
                // as vp. The returned vp therefore carries the updated Valor.
                var actualizar = basedatos.Poa_Calendario.Find(vp.IdCalendario);
                actualizar.Valor = actualizar.Valor + Valor;
                // Marking the entry Modified makes SaveChanges write all of its columns.
                basedatos.Entry(actualizar).State = System.Data.Entity.EntityState.Modified;
                basedatos.SaveChanges();
                return vp;
            }
            
        }






        /// <summary>
        /// Builds the whole calendar model for one page. idindicador 0 means all indicators.
        /// añoSeleccionado 0 means the configured working year. pagenum and RecordsPerPage size a
        /// TOP query. filter holds "value|field" pairs separated by "°". rol selects the scoping.
        /// The steps run in this order: filters, count, indicator rows, lookup tables, calendar
        /// rows, budget totals, stage flags, cumulative advance, then the per-indicator copy of
        /// monthly values.
        /// </summary>
        public PoaCalendarioEstructura getCalendarioInidcadores(int idindicador, int añoSeleccionado, int pagenum, int RecordsPerPage, string filter = null, string rol = "")
        {
            // filterArea2 is a chain of SQL predicates, each ending in " and ". It is inserted
            // just before the year condition in the count, page and budget queries, so an empty
            // chain leaves only the status and year conditions.
            var filterArea2 = "";

            var item = new PoaCalendarioEstructura();
            // Usuario starts as the role name and is replaced by the search text when a "Usuario"
            // filter is present.
            item.Usuario = rol;


            if (idindicador != 0)
            {
                // A specific indicator is filtered by its numeric id, prepended before any user
                // filters.
                filterArea2 = " j.IdIndicadores=" + idindicador.ToString() + " and ";


            }

            // The same parameter set is passed to every query that includes filterArea2, namely
            // the count, the page query and both budget totals. The @filtroN names in the
            // predicates therefore always have values.
            var parametros = new DynamicParameters();

            if (filter != null)
            {
                // Example: "abc|Usuario°xyz|Area" becomes ["abc|Usuario", "xyz|Area"]. The first
                // entry binds @filtro0 against responsible names and the second binds @filtro1
                // against the creator area. Blank pieces are dropped before indexing.
                string[] filtros = filter.Split(new string[] { "°" }, StringSplitOptions.None).Where(f => f.Trim().Length > 0).ToArray();

                for (int indice = 0; indice < filtros.Count(); indice++)
                {
                    // Within an entry, filtro[0] is the search value and filtro[1] is the field
                    // name. An entry without '|' leaves filtro with one element, so filtro[1]
                    // throws IndexOutOfRangeException.
                    string[] filtro = filtros[indice].Split(new string[] { "|" }, StringSplitOptions.None).Where(f => f.Trim().Length > 0).ToArray();
                    // Parameter names follow the entry's position. Entries with an unknown field
                    // add neither a predicate nor a parameter, but the index still advances.
                    string nombreParametro = "@filtro" + indice.ToString();

                    // Only these four field names are recognised. Any other field is ignored.
                    switch (filtro[1])
                    {
                        case "Usuario":
                            // The search text matches the responsible person's first name or
                            // either surname as a substring. It is passed as a SQL parameter and
                            // concatenated with '%' inside the SQL.
                            filterArea2 = filterArea2 + " ( i2.Nombre like '%' + " + nombreParametro + " + '%' or  i2.ApellidoPaterno  like '%' + " + nombreParametro + " + '%'  or  i2.ApellidoMaterno  like '%' + " + nombreParametro + " + '%') and ";
                            parametros.Add(nombreParametro, filtro[0]);
                            item.Usuario = filtro[0];
                            break;
                        case "Area":
                            // The search text matches the creator's organizational unit name as a
                            // substring.
                            filterArea2 = filterArea2 + " e.EstructuraOrganica like '%' + " + nombreParametro + " + '%' and ";
                            parametros.Add(nombreParametro, filtro[0]);
                            item.Area = filtro[0];
                            break;
                        case "Numero":
                            // The field name itself is used as the column name, for an exact
                            // comparison with the parameter.
                            filterArea2 = filterArea2 + filtro[1] + " = " + nombreParametro + " and ";
                            parametros.Add(nombreParametro, filtro[0]);
                            item.Proyecto = filtro[0];
                            break;
                        case "TipoElementoObjetivos":
                            // The field name is again used as the column, here with a substring
                            // match.
                            filterArea2 = filterArea2 + filtro[1] + " like '%' + " + nombreParametro + " + '%' and ";
                            parametros.Add(nombreParametro, filtro[0]);
                            item.TipoElementoObjetivos = filtro[0];
                            break;
                    }
                }
            }

            // Administrators see every authorized indicator. Every other role first goes through
            // AccesoAlCalendario, which throws when no working year is set. Responsable users are
            // limited to indicators whose responsible belongs to their own organizational unit.
            // Other roles are limited to indicators they are responsible for, when their category
            // id is positive.
            if (rol != "Administrador")
            {
                int accesoproyecto = AccesoAlCalendario();
                if (rol == "Responsable")
                {
                    // The unit id of the logged-in user is embedded as a number in the predicate
                    // on d2, the responsible person's category.
                    var estructura = Seguridad.Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdEstructuraOrganica;
                    filterArea2 = filterArea2 + " d2.IdEstructuraOrganica=" + estructura.ToString() + " and ";
                }
                else if (accesoproyecto > 0)
                {
                    filterArea2 = filterArea2 + " j.IdConvenioLaboralTrabajadorCategoria =" + accesoproyecto.ToString() + " and ";
                }
            }



            // This connection serves every query below and is closed just before returning.
            var db = new DapperQuery("bdNovaEntities");

            string query;
            query = " SELECT Año from  Poa_SistemaAñoVigente";
            int añoactual = 0;
            // A selected year overrides the configured one. The configured year is read only when
            // añoSeleccionado is 0.
            if (añoSeleccionado != 0)
            {
                añoactual = añoSeleccionado;
            }
            else { añoactual = db.connection.ExecuteScalar<int>(query); }




            // Counts the rows the page query can return: authorized MIRs of the year matching
            // filterArea2. The count drives NumberPages.
            query = " SELECT count(j.IdIndicadores) as total\r\n" +
                "          FROM Poa_ProyectoArbol a inner join Poa_Mir b on a.IdProyectoArbol=b.IdProyectoArbol\r\n" +
                "  inner join Poa_MirEstatus ll on ll.IdMirEstatus=b.IdMirEstatus\r\n" +
                "  inner join Poa_Proyectos c on c.IdProyectos=a.IdProyectos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on e.IdEstructuraOrganica=d.IdEstructuraOrganica\r\n" +
                "  inner join Poa_TipoElementoObjetivos f on f.IdTipoElementoObjetivos=a.IdTipoElementoObjetivos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h on h.IdTrabajador=g.IdTrabajador\r\n" +
                " inner join vwKardex_ctDatosPersonales i on i.IdKardex=h.IdKardex\r\n" +
                "  inner join Poa_Indicadores j on j.IdMir=b.IdMir\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador=j.IdFrecuenciaMedicionIndicador\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria=j.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador=d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador=g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex=h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica=d2.IdEstructuraOrganica\r\n" +
                "   inner join Poa_SentidoIndicador l on l.IdSentidoIndicador=j.IdSentidoIndicador\r\n" +
                "  where ll.EstatusMir='Indicadores Autorizados' and " + filterArea2 + " b.AñoMir=" + añoactual.ToString();


            var realecordscount = db.connection.ExecuteScalar<int>(query, parametros);



            // The end position of the requested page. For example, pagenum 2 with 20 per page
            // gives 40.
            int endrecords = (pagenum) * RecordsPerPage;
            int r1 = endrecords;



            // The inner TOP picks the first r1 indicators by id, so the result covers every row up
            // to the end of the requested page. The outer ORDER BY then re-sorts them by project
            // number, MIR order, creator area and responsible name. EsEditable is fixed to 1 for
            // these rows.
            query = "   SELECT    * from ( select top " + r1.ToString() + "   \r\n" +
                "	j.IdIndicadores\r\n" +
                "	,b.IdMir, a.IdProyectoArbol\r\n" +
                "      ,a.IdProyectos\r\n" +
                "      ,b.ResumenNarrativo\r\n" +
                "      ,c.Proyecto\r\n" +
                "	,e.EstructuraOrganica as AreaCreadora  \r\n" +
                "	 	,f.TipoElementoObjetivos \r\n" +
                "	,i.Nombre as NombreUsuarioArea ,i.ApellidoPaterno as ApellidoPaternoUsuarioArea,i.ApellidoMaterno as ApellidoMaternoUsuarioArea\r\n" +
                "	,a.IdConvenioLaboralTrabajadorCategoria as IdConvenioLaboralTrabajadorCategoriaCreador\r\n" +
                "	,j.Indicador\r\n" +
                "	,k.FrecuenciaMedicion,j.LineaBase,LineaBaseDenominador,LineaBaseNumerador,j.MetaAnual,j.MetaAnualDenominador,j.MetaAnualNumerador\r\n" +
                "	,i2.Nombre as NombreUsuarioResponsable ,i2.ApellidoPaterno as ApellidoPaternoUsuarioResponsable,i2.ApellidoMaterno as ApellidoMaternoUsuarioResponsable \r\n" +
                "	,e2.EstructuraOrganica as AreaResponsable \r\n" +
                "	,j.IdConvenioLaboralTrabajadorCategoria as IdConvenioLaboralTrabajadorCategoriaResponsable\r\n" +
                "    ,l.SentidoIndicador\r\n" +
                ",f.OrdenMir as OrdenElementoObjetivo,hh.DimensionIndicador,c.Numero\r\n" +
                ",j.Denominador,j.Numerador\r\n" +
                ",j.PresupuestoCerrado\r\n" +
                ",cast (1 as bit) EsEditable,a.IdPadreElementoObjetivos\r\n" +
                ",j.IdIndicadorComponente,tip.TipoIndicador\r\n" +

                "  FROM Poa_ProyectoArbol a inner join Poa_Mir b on a.IdProyectoArbol=b.IdProyectoArbol and a.AñoArbol=b.AñoMir\r\n" +
                " inner join Poa_MirEstatus ll on ll.IdMirEstatus=b.IdMirEstatus\r\n" +
                "  inner join Poa_Proyectos c on c.IdProyectos=a.IdProyectos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on e.IdEstructuraOrganica=d.IdEstructuraOrganica\r\n" +
                "  inner join Poa_TipoElementoObjetivos f on f.IdTipoElementoObjetivos=a.IdTipoElementoObjetivos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h on h.IdTrabajador=g.IdTrabajador\r\n" +
                " inner join vwKardex_ctDatosPersonales i on i.IdKardex=h.IdKardex\r\n" +
                "  inner join Poa_Indicadores j on j.IdMir=b.IdMir\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador=j.IdFrecuenciaMedicionIndicador\r\n" +
                "inner join Poa_DimensionIndicador hh on hh.IdDimensionIndicador=j.IdDimensionIndicador\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria=j.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador=d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador=g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex=h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica=d2.IdEstructuraOrganica\r\n" +
                "   inner join Poa_SentidoIndicador l on l.IdSentidoIndicador=j.IdSentidoIndicador\r\n" +
                "    inner join Poa_TipoIndicador tip on tip.IdTipoIndicador=j.IdTipoIndicador\r\n" +

                "  where ll.EstatusMir='Indicadores Autorizados' and  " + filterArea2 + " b.AñoMir=" + añoactual.ToString() + " \r\n" +
                "  order by j.IdIndicadores\r\n" +
                ") a\r\n" +
                " order by Numero,OrdenElementoObjetivo,AreaCreadora, NombreUsuarioResponsable ,ApellidoPaternoUsuarioResponsable";


            // items is the final list of rows. itemsByusers holds the indicators found by the page
            // query. itemsComponenteHijos holds the extra parent Componente rows loaded for the
            // "Usuario" role.
            List<CalendarioIndicadores> items = new List<CalendarioIndicadores>();
            List<CalendarioIndicadores> itemsByusers = new List<CalendarioIndicadores>();
            List<CalendarioIndicadores> itemsComponenteHijos = new List<CalendarioIndicadores>();

            itemsByusers = db.connection.Query<CalendarioIndicadores>(query, parametros).ToList();

            // Loads every quarterly observation for indicators of the year. They are matched to
            // each row in memory later.
            query = "SELECT IdPoaCalendarioTrimestral\r\n" +
                "      , a.IdIndicadores\r\n" +
                "      ,a.IdPoaTrimestre\r\n" +
                "      ,a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "      ,Observacion\r\n" +
                "      ,FechaActualizacion,d.Numero FROM  Poa_CalendarioObservacionTrimestral a\r\n" +
                "      inner join Poa_Indicadores b on b.IdIndicadores = a.IdIndicadores\r\n" +
                "      inner join Poa_Mir c on c.IdMir = b.IdMir\r\n" +
                "        inner join Poa_Trimestre d on d.IdPoaTrimestre=a.IdPoaTrimestre\r\n" +
                "      where c.AñoMir=" + añoactual.ToString();
            List<CalendarioObservacionTrimestral> observacionestrimestre = db.connection.Query<CalendarioObservacionTrimestral>(query).ToList();

            // Loads the state-level quarterly observations in the same way as the quarterly
            // observations above.
            query = "SELECT IdPoaCalendarioTrimestralEstatal\r\n" +
                "      , a.IdIndicadores\r\n" +
                "      ,a.IdPoaTrimestre\r\n" +
                "      ,a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "      ,Observacion\r\n" +
                "      ,FechaActualizacion,d.Numero FROM  Poa_CalendarioObservacionTrimestralEstatal a\r\n" +
                "      inner join Poa_Indicadores b on b.IdIndicadores = a.IdIndicadores\r\n" +
                "      inner join Poa_Mir c on c.IdMir = b.IdMir\r\n" +
                "        inner join Poa_Trimestre d on d.IdPoaTrimestre=a.IdPoaTrimestre\r\n" +
                "      where c.AñoMir=" + añoactual.ToString();
            List<CalendarioObservacionTrimestralEstatal> observacionestrimestreestatal = db.connection.Query<CalendarioObservacionTrimestralEstatal>(query).ToList();


            // Loads the state programmatic structures of the year. The left join keeps structures
            // that have no activity-year record. These rows later supply ExisteMetaEstatal and the
            // state ids for a row when their IdMir matches.
            query = "SELECT  a.IdEstructuraProgramaticaEstatal\r\n" +
                "      ,IdMir\r\n" +
                "      ,a.IdProyectosEstatales\r\n" +
                "      ,Presupuesto\r\n" +
                "      ,a.Año\r\n" +
                "      ,b.IdEstructuraProgramaticaEstatalActividadAño\r\n" +
                "      ,c.Actividad\r\n" +
                "      ,c.ProyectoEstatal\r\n" +
                "      ,c.Programa\r\n" +
                "      ,c.SubPrograma\r\n" +
                "        ,c.IdConvenioLaboralTrabajadorCategoriaResponsable\r\n" +
                "  FROM Poa_EstructuraProgramaticaEstatal a\r\n" +
                "  left join Poa_EstructuraProgramaticaEstatalActividadAño b on a.IdEstructuraProgramaticaEstatal=b.IdEstructuraProgramaticaEstatal \r\n" +
                "  inner join Poa_ProyectosEstatales c on c.IdProyectosEstatales=a.IdProyectosEstatales\r\n" +
                "  where a.Año=" + añoactual.ToString();
            var listMetasEstatales = db.connection.Query<EstructuraProgramaticaEstatalMestas>(query).ToList();


            // Loads the monthly state values of the year, with their element name (Programado,
            // Avance, Realizado) and state project. The list is both returned and used to fill
            // each row's state cells.
            query = " SELECT IdEstructuraProgramaticaEstatalActividadAñoMetas\r\n" +
                "       , a.IdEstructuraProgramaticaEstatalActividadAño\r\n" +
                "      ,IdMes\r\n" +
                "      ,Valor\r\n" +
                "      ,b.IdEstructuraProgramaticaEstatal\r\n" +
                ",c.CalendarioElemento,y.IdProyectosEstatales\r\n" +
                "  FROM  Poa_EstructuraProgramaticaEstatalActividadAñoMetas a\r\n" +
                "  inner join Poa_EstructuraProgramaticaEstatalActividadAño b on a.IdEstructuraProgramaticaEstatalActividadAño = b.IdEstructuraProgramaticaEstatalActividadAño\r\n" +
                " inner join Poa_CalendarioElemento c on c.IdCalendarioElemento=a.IdCalendarioElemento\r\n" +
                " inner join Poa_EstructuraProgramaticaEstatal x on x.IdEstructuraProgramaticaEstatal=b.IdEstructuraProgramaticaEstatal\r\n" +
                "  left join Poa_ProyectosEstatales y on y.IdProyectosEstatales=x.IdProyectosEstatales\r\n" +
                "  where b.Año=" + añoactual.ToString();
            List<MetasEstatalActividadAño> list = new List<MetasEstatalActividadAño>();

            list = db.connection.Query<MetasEstatalActividadAño>(query).ToList();
            item.Poa_EstructuraProgramaticaEstatalActividadAñoMetas = list;



            var idSelecionado = "";
            var idmirSelecionado = "";



            // Comma-separated indicator ids for the IN clauses. For example, ids 5, 9 and 12 give
            // "5,9,12". An empty page gives "0" so that "in (0)" stays valid SQL and matches
            // nothing.
            idSelecionado = String.Join(",", itemsByusers.Select(r => r.IdIndicadores).ToArray());

            if (idSelecionado == "")
            {
                idSelecionado = "0";
            }


            // The MIR ids are joined the same way, with the same "0" fallback.
            idmirSelecionado = String.Join(",", itemsByusers.Select(r => r.IdMir).ToArray());
            if (idmirSelecionado == "")
            {
                idmirSelecionado = "0";
            }
            string idelementosdependiendedelusuario;
            // For the "Usuario" role, this adds the authorized Componente rows of the year that
            // sit at the parent tree nodes of the user's indicators, excluding MIRs already on the
            // page. They are marked EsEditable 0, so CrearFilaCalendario shows their values
            // without add links.
            if (rol == "Usuario")
            {
                // The IdPadreElementoObjetivos values of the user's rows become the list of parent
                // tree nodes to fetch. The same "0" fallback applies when the list is empty.
                idelementosdependiendedelusuario = String.Join(",", itemsByusers.Select(r => r.IdPadreElementoObjetivos).ToArray());

                if (idelementosdependiendedelusuario == "")
                {
                    idelementosdependiendedelusuario = "0";
                }



                query = "   SELECT    * from ( select top " + r1.ToString() + "   \r\n" +
                "	j.IdIndicadores\r\n" +
                "	,b.IdMir, a.IdProyectoArbol\r\n" +
                "      ,a.IdProyectos\r\n" +
                "      ,b.ResumenNarrativo\r\n" +
                "      ,c.Proyecto\r\n" +
                "	,e.EstructuraOrganica as AreaCreadora  \r\n" +
                "	 	,f.TipoElementoObjetivos \r\n" +
                "	,i.Nombre as NombreUsuarioArea ,i.ApellidoPaterno as ApellidoPaternoUsuarioArea,i.ApellidoMaterno as ApellidoMaternoUsuarioArea\r\n" +
                "	,a.IdConvenioLaboralTrabajadorCategoria as IdConvenioLaboralTrabajadorCategoriaCreador\r\n" +
                "	,j.Indicador\r\n" +
                "	,k.FrecuenciaMedicion,j.LineaBase,LineaBaseDenominador,LineaBaseNumerador,j.MetaAnual,j.MetaAnualDenominador,j.MetaAnualNumerador\r\n" +
                "	,i2.Nombre as NombreUsuarioResponsable ,i2.ApellidoPaterno as ApellidoPaternoUsuarioResponsable,i2.ApellidoMaterno as ApellidoMaternoUsuarioResponsable \r\n" +
                "	,e2.EstructuraOrganica as AreaResponsable \r\n" +
                "	,j.IdConvenioLaboralTrabajadorCategoria as IdConvenioLaboralTrabajadorCategoriaResponsable\r\n" +
                "    ,l.SentidoIndicador\r\n" +
                ",f.OrdenMir as OrdenElementoObjetivo,hh.DimensionIndicador,c.Numero\r\n" +
                ",j.Denominador,j.Numerador\r\n" +
                ",j.PresupuestoCerrado\r\n" +
                ",cast (0 as bit) EsEditable,a.IdPadreElementoObjetivos\r\n" +
                "  FROM Poa_ProyectoArbol a inner join Poa_Mir b on a.IdProyectoArbol=b.IdProyectoArbol\r\n" +
                " inner join Poa_MirEstatus ll on ll.IdMirEstatus=b.IdMirEstatus\r\n" +
                "  inner join Poa_Proyectos c on c.IdProyectos=a.IdProyectos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on e.IdEstructuraOrganica=d.IdEstructuraOrganica\r\n" +
                "  inner join Poa_TipoElementoObjetivos f on f.IdTipoElementoObjetivos=a.IdTipoElementoObjetivos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h on h.IdTrabajador=g.IdTrabajador\r\n" +
                " inner join vwKardex_ctDatosPersonales i on i.IdKardex=h.IdKardex\r\n" +
                "  inner join Poa_Indicadores j on j.IdMir=b.IdMir\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador=j.IdFrecuenciaMedicionIndicador\r\n" +
                "inner join Poa_DimensionIndicador hh on hh.IdDimensionIndicador=j.IdDimensionIndicador\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria=j.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador=d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador=g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex=h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica=d2.IdEstructuraOrganica\r\n" +
                "   inner join Poa_SentidoIndicador l on l.IdSentidoIndicador=j.IdSentidoIndicador\r\n" +

                "  where ll.EstatusMir='Indicadores Autorizados' and  f.TipoElementoObjetivos='Componente' and b.IdMir not in(" + idmirSelecionado + ") and a.IdProyectoArbol in (" + idelementosdependiendedelusuario + ") and  b.AñoMir=" + añoactual.ToString() + " \r\n" +
                "  order by j.IdIndicadores\r\n" +
                ") a\r\n" +
                " order by Proyecto,OrdenElementoObjetivo,AreaCreadora, NombreUsuarioResponsable ,ApellidoPaternoUsuarioResponsable";



                itemsComponenteHijos = db.connection.Query<CalendarioIndicadores>(query).ToList();
            }


            // Parent Componente rows are placed before the user's own rows.
            items.AddRange(itemsComponenteHijos);
            items.AddRange(itemsByusers);
            // Loads every calendar row (all elements, all months) for the indicators in
            // idSelecionado, with the responsible person's name and unit. Only ids from
            // itemsByusers are in that list, so rows added through itemsComponenteHijos find no
            // calendar values here.
            query = "select  b.IdIndicadores, IdCalendario,a.IdMes,a.IdCalendarioElemento,CalendarioElemento,a.Observacion,Valor ,Mes\r\n" +
               "  ,i2.Nombre as NombreUsuarioResponsable ,i2.ApellidoPaterno as ApellidoPaternoUsuarioResponsable,i2.ApellidoMaterno as ApellidoMaternoUsuarioResponsable \r\n" +
                "	,e2.EstructuraOrganica as AreaResponsable \r\n" +
                "	,b.IdConvenioLaboralTrabajadorCategoria as IdConvenioLaboralTrabajadorCategoriaResponsable,b.IdIndicadorComponente\r\n" +

                "  from Poa_Calendario a inner join \r\n" +
                "  Poa_Indicadores b on a.IdIndicadores=b.IdIndicadores\r\n" +
                "  inner join Poa_Mir c on c.IdMir=b.IdMir\r\n" +
                "  inner join Poa_ProyectoArbol d on d.IdProyectoArbol=c.IdProyectoArbol\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador=b.IdFrecuenciaMedicionIndicador\r\n" +
                " inner join Poa_CalendarioElemento e on e.IdCalendarioElemento=a.IdCalendarioElemento\r\n" +
                " inner join Catalogos_ctMes f on f.IdMes=a.IdMes\r\n" +

                " inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria=b.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador=d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador=g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex=h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica=d2.IdEstructuraOrganica\r\n" +
                "  where b.IdIndicadores in (" + idSelecionado + ")";


            var listempleado = db.connection.Query<CalendarioElementosMeses>(query).ToList();


            // Loads the monthly state values linked to the page's MIRs, restricted to the year
            // that matches each MIR's year.
            query = "select \r\n" +
           "	a.IdEstructuraProgramaticaEstatal\r\n" +
           "      ,a.IdMir\r\n" +
           "      ,IdProyectosEstatales\r\n" +
           "      ,Presupuesto     \r\n" +
           "      ,IdEstructuraProgramaticaEstatalActividadAñoMetas\r\n" +
           "      ,c.IdEstructuraProgramaticaEstatalActividadAño\r\n" +
           "      ,IdMes\r\n" +
           "      ,Valor\r\n" +

           "  FROM bdNova.dbo.Poa_EstructuraProgramaticaEstatal a inner join \r\n" +
           "  Poa_EstructuraProgramaticaEstatalActividadAño b on a.IdEstructuraProgramaticaEstatal=b.IdEstructuraProgramaticaEstatal\r\n" +
           "  inner join Poa_EstructuraProgramaticaEstatalActividadAñoMetas c on c.IdEstructuraProgramaticaEstatalActividadAño=b.IdEstructuraProgramaticaEstatalActividadAño \r\n" +
           "  inner join Poa_Mir d on d.Idmir=a.IdMir and b.Año=d.AñoMir\r\n" +
           "  where  a.IdMir in (" + idmirSelecionado + ")";


            item.MetaEstatalesMeses = db.connection.Query<MetasEstatalesMeses>(query).ToList();

            // Budget totals for the filtered indicator set, as opposed to only the current page.
            // The available amount is assigned minus executed.
            decimal prespuestoasignado = 0;
            decimal prespuestoejercido = 0;


            // The executed amount sums the calendar values of the 'Viáticos y pasajes' and
            // 'Presupuesto' elements for every authorized indicator of the year that matches
            // filterArea2. The sum is grouped by project and by the MIR owner's organizational
            // unit. "order by 3" sorts by the project Numero column.
            query = "select SUM(a.Valor) as Total,d.IdProyectos,MAX(d.Numero) as Numero,MAX(r.EstructuraOrganica) as EstructuraOrganica\r\n" +
                "  from Poa_Calendario a inner join \r\n" +
                "  Poa_Indicadores b on a.IdIndicadores=b.IdIndicadores\r\n" +
                " inner join Poa_CalendarioElemento e on e.IdCalendarioElemento=a.IdCalendarioElemento\r\n" +
                " inner join Poa_Mir x on x.IdMir=b.IdMir\r\n" +
                " inner join Convenios_stConvenioLaboralTrabajadorCategoria v on v.IdConvenioLaboralTrabajadorCategoria=x.IdConvenioLaboralTrabajadorCategoria\r\n" +
                " inner join Poa_ProyectoArbol z on z.IdProyectoArbol=x.IdProyectoArbol\r\n" +
                " inner join Poa_Proyectos d on d.IdProyectos=z.IdProyectos\r\n" +
                " inner join Catalogos_ctEstructuraOrganica r on r.IdEstructuraOrganica=v.IdEstructuraOrganica\r\n" +
                " \r\n" +
                "    where e.CalendarioElemento in ('Viáticos y pasajes','Presupuesto') and\r\n" +
                "b.IdIndicadores in (\r\n" +
                " SELECT j.IdIndicadores as total\r\n" +
                "          FROM Poa_ProyectoArbol a inner join Poa_Mir b on a.IdProyectoArbol=b.IdProyectoArbol\r\n" +
                " inner join Poa_MirEstatus ll on ll.IdMirEstatus=b.IdMirEstatus\r\n" +
                "  inner join Poa_Proyectos c on c.IdProyectos=a.IdProyectos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on e.IdEstructuraOrganica=d.IdEstructuraOrganica\r\n" +
                "  inner join Poa_TipoElementoObjetivos f on f.IdTipoElementoObjetivos=a.IdTipoElementoObjetivos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h on h.IdTrabajador=g.IdTrabajador\r\n" +
                " inner join vwKardex_ctDatosPersonales i on i.IdKardex=h.IdKardex\r\n" +
                "  inner join Poa_Indicadores j on j.IdMir=b.IdMir\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador=j.IdFrecuenciaMedicionIndicador\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria=j.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador=d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador=g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex=h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica=d2.IdEstructuraOrganica\r\n" +
                "   inner join Poa_SentidoIndicador l on l.IdSentidoIndicador=j.IdSentidoIndicador\r\n" +
                "  where  ll.EstatusMir='Indicadores Autorizados' and " + filterArea2 + " b.AñoMir =" + añoactual.ToString() + ")" +
                "  group by d.IdProyectos,r.IdEstructuraOrganica order by 3";






            var listaporproyecto = db.connection.Query<PrespuestoProyecto>(query, parametros).ToList();

            // The executed amounts of all project and unit groups are added together.
            foreach (var item1 in listaporproyecto)
            {
                prespuestoejercido += item1.Total;
            }


            // The assigned amount sums Presupuesto per project and unit for the year, for the
            // units that own an authorized MIR matching the same filters. This query also goes
            // through parametros because it embeds filterArea2.
            query = "select sum(Presupuesto) Total,d.IdProyectos\r\n" +
                ",MAX(d.Numero) as Numero,MAX(e.EstructuraOrganica) as EstructuraOrganica\r\n" +
                " FROM Poa_ProyectosAñoAreaPresupuesto z inner join \r\n" +
                "  Poa_ProyectosAño a on z.IdProyectosAño=a.IdProyectosAño\r\n" +
                "  inner join Poa_Proyectos d on d.IdProyectos=a.IdProyectos\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on z.IdEstructuraOrganica=e.IdEstructuraOrganica\r\n" +
                "    where a.AñoProyectos=" + añoactual.ToString() + " and e.IdEstructuraOrganica in (\r\n" +
                "SELECT e.IdEstructuraOrganica as total\r\n" +
                "          FROM Poa_ProyectoArbol a inner join Poa_Mir b on a.IdProyectoArbol=b.IdProyectoArbol\r\n" +
                "inner join Poa_MirEstatus ll on ll.IdMirEstatus=b.IdMirEstatus\r\n" +
                "  inner join Poa_Proyectos c on c.IdProyectos=a.IdProyectos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=b.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Catalogos_ctEstructuraOrganica e on e.IdEstructuraOrganica=d.IdEstructuraOrganica\r\n" +
                "  inner join Poa_TipoElementoObjetivos f on f.IdTipoElementoObjetivos=a.IdTipoElementoObjetivos\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h on h.IdTrabajador=g.IdTrabajador\r\n" +
                " inner join vwKardex_ctDatosPersonales i on i.IdKardex=h.IdKardex\r\n" +
                "  inner join Poa_Indicadores j on j.IdMir=b.IdMir\r\n" +
                "  inner join Poa_FrecuenciaMedicionIndicador k on k.IdFrecuenciaMedicionIndicador=j.IdFrecuenciaMedicionIndicador\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajadorCategoria d2 on d2.IdConvenioLaboralTrabajadorCategoria=j.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "  inner join Convenios_stConvenioLaboralTrabajador g2 on g2.IdConvenioLaboralTrabajador=d2.IdConvenioLaboralTrabajador\r\n" +
                "  inner join Kardex_ctTrabajador h2 on h2.IdTrabajador=g2.IdTrabajador\r\n" +
                "  inner join vwKardex_ctDatosPersonales i2 on i2.IdKardex=h2.IdKardex\r\n" +
                "   inner join Catalogos_ctEstructuraOrganica e2 on e2.IdEstructuraOrganica=d2.IdEstructuraOrganica\r\n" +
                "   inner join Poa_SentidoIndicador l on l.IdSentidoIndicador=j.IdSentidoIndicador\r\n" +
                "where   ll.EstatusMir='Indicadores Autorizados' and " + filterArea2 + " b.AñoMir =" + añoactual.ToString() + ") group by d.IdProyectos,e.IdEstructuraOrganica order by 3";

            var listaporproyectoasignado = db.connection.Query<PrespuestoProyecto>(query, parametros).ToList();
            // The assigned amounts of all groups are added together.
            foreach (var item1 in listaporproyectoasignado)
            {
                prespuestoasignado += item1.Total;
            }

            // Both per-project lists are returned so that the view can show the assigned and
            // executed amounts side by side.
            item.PrespuestoPorProyecto = listaporproyectoasignado;
            item.PrespuestoPorEjercidoProyecto = listaporproyecto;


            // Loads the budget detail lines (product, quantity, price, total) attached to
            // 'Presupuesto' calendar rows of the page's indicators. Their Total is summed per
            // month further down.
            query = "SELECT a.IdPresupuesto  \r\n" +
                "       ,  CantidadProducto  \r\n" +
                "       , a.IdMes  \r\n" +
                "        , a.IdCalendario  \r\n" +
                "       , IdProductos  \r\n" +
                "       , PrecioProducto  \r\n" +
                "       , Total  \r\n" +
                "       , IdIndicadores  \r\n" +
                " FROM  Poa_Presupuesto a inner join Poa_Calendario b on\r\n" +
                "            a.IdCalendario = b.IdCalendario " +
                "inner join Poa_CalendarioElemento e on e.IdCalendarioElemento=b.IdCalendarioElemento\r\n" +
                "    where e.CalendarioElemento ='Presupuesto' and\r\n" +
                " b.IdIndicadores in (" + idSelecionado + ")";


            var poa_Presupuestos = db.connection.Query<Poa_PresupuestoMeses>(query).ToList();





            // Loads the travel-expense detail records attached to 'Viáticos y pasajes' calendar
            // rows of the page's indicators. Each record contributes one entry to the month's
            // label string further down.
            query = "SELECT IdViaticosPasajes\r\n" +
                "              , a.IdCalendario\r\n" +
                "                ,IdOrigenDestino\r\n" +
                "                ,NumeroVisitas\r\n" +
                "                ,Dias\r\n" +
                "                ,ImporteViaticos\r\n" +
                "                ,NumeroPersonas\r\n" +
                "                ,TotalViaticos\r\n" +
                "                ,IdTipoPasaje\r\n" +
                "                ,ImporteBoleto\r\n" +
                "                ,TotalPasaje\r\n" +
                "                ,ViajeRedondoPersona\r\n" +
                "                ,b.IdMes\r\n" +
                "                ,b.IdIndicadores\r\n" +
                "                ,b.Valor\r\n" +
                "            FROM  Poa_ViaticosPasajes a inner join Poa_Calendario b on\r\n" +
                "            a.IdCalendario = b.IdCalendario \r\n" +
                "inner join Poa_CalendarioElemento e on e.IdCalendarioElemento=b.IdCalendarioElemento\r\n" +
                "    where e.CalendarioElemento ='Viáticos y pasajes' and\r\n" +
                " b.IdIndicadores in (" + idSelecionado + ")"; ;


            var Poa_ViaticosPasajes =
                db.connection.Query<Poa_ViaticosPasajesMeses>(query).ToList();

            item.Poa_ViaticosPasajesMeses = Poa_ViaticosPasajes;


            // Decides which capture stage is open for each row from how many calendar rows each
            // element already has. The flags feed CrearFilaCalendario and the icon classes set
            // later.
            foreach (var item2 in items)
            {
                // The calendar rows are split by element name for this indicator. The counts of
                // these four lists drive every branch below.
                var listacalendarioelementos = listempleado.Where(e => e.IdIndicadores == item2.IdIndicadores && e.CalendarioElemento == "Programado").ToList();
                var listacalendarioelementos2 = listempleado.Where(e => e.IdIndicadores == item2.IdIndicadores && e.CalendarioElemento == "Presupuesto").ToList();
                var listacalendarioelementosavance = listempleado.Where(e => e.IdIndicadores == item2.IdIndicadores && e.CalendarioElemento == "Avance").ToList();
                var listacalendarioelementosrealizado = listempleado.Where(e => e.IdIndicadores == item2.IdIndicadores && e.CalendarioElemento == "Realizado").ToList();

                // If the frequency matches no case, or every stage is complete, all flags stay
                // false and nothing can be captured.
                bool hab_programado = false, hab_avance = false, hab_presupuesto = false, hab_realizado = false;

                // Each frequency needs N entries: Mensual 12, Bimestral 6, Trimestral 4, Semestral
                // 2, Anual 1. Programming stays open until N Programado rows exist. Actividad rows
                // then need budget until 20 Presupuesto rows exist, then Realizado until N. Other
                // rows need Realizado until N, then Avance until N, with realized still editable.
                // For example, a Trimestral Componente with 4 Programado, 4 Realizado and 2 Avance
                // opens avance and realizado.
                switch (item2.FrecuenciaMedicion)
                {
                    case "Mensual":
                        // With fewer than 12 monthly programmed values, only programming is open.
                        if (listacalendarioelementos.Count < 12)
                        {
                            hab_programado = true;
                            hab_avance = false;
                            hab_presupuesto = false;
                            hab_realizado = false;
                        }
                        else
                        {

                            // Only Actividad rows go through the budget stage between programming
                            // and realized.
                            if (item2.TipoElementoObjetivos == "Actividad")
                            {

                                // The budget stage lasts while there are fewer than 20 Presupuesto
                                // rows for the indicator. The same threshold applies to every
                                // frequency.
                                if (listacalendarioelementos2.Count < 20)
                                {
                                    hab_programado = false;
                                    hab_presupuesto = true; hab_avance = false;
                                    hab_realizado = false;
                                    // A closed budget skips directly to the realized stage, even
                                    // while the Presupuesto count is under the threshold.
                                    if (item2.PresupuestoCerrado)
                                    {
                                        hab_presupuesto = false;
                                        hab_realizado = true;
                                    }
                                }
                                else
                                {
                                    // Once the budget threshold is reached, realized stays open
                                    // until 12 Realizado rows exist. After that, every flag
                                    // remains false.
                                    if (listacalendarioelementosrealizado.Count < 12)
                                    {
                                        hab_programado = false;
                                        hab_avance = false;
                                        hab_realizado = true; hab_presupuesto = false;
                                    }

                                }
                            }
                            else
                           if (listacalendarioelementosrealizado.Count < 12)
                            {
                                // For non-Actividad rows, realized capture opens right after
                                // programming.
                                hab_programado = false;
                                hab_avance = false;
                                hab_realizado = true; hab_presupuesto = false;
                            }
                            else
                            if (listacalendarioelementosavance.Count < 12)
                            {
                                // With all realized values in place, advance opens, and realized
                                // stays editable alongside it.
                                hab_programado = false;
                                hab_avance = true;
                                hab_realizado = true;
                                hab_presupuesto = false;
                            }

                        }
                        break;

                    case "Anual":

                        // An annual indicator needs a single programmed value before moving on.
                        if (listacalendarioelementos.Count < 1)
                        {
                            hab_programado = true;
                            hab_avance = false;
                            hab_presupuesto = false;
                            hab_realizado = false;
                        }
                        else
                        {
                            if (item2.TipoElementoObjetivos == "Actividad")
                            { if (listacalendarioelementos2.Count < 20)
                                {
                                    hab_programado = false;
                                    hab_presupuesto = true; hab_avance = false;
                                    hab_realizado = false;
                                    if (item2.PresupuestoCerrado)
                                    {
                                        hab_presupuesto = false;
                                        hab_realizado = true;
                                    }
                                }
                                else
                                {


                                    if (listacalendarioelementosrealizado.Count < 1)
                                    {
                                        hab_programado = false;
                                        hab_avance = false;
                                        hab_realizado = true; hab_presupuesto = false;
                                    }

                                }
                            }
                            else
                            if (listacalendarioelementosrealizado.Count < 1)
                            {
                                hab_programado = false;
                                hab_avance = false;
                                hab_realizado = true; hab_presupuesto = false;
                            }
                            else
                            if (listacalendarioelementosavance.Count < 1)
                            {
                                hab_programado = false;
                                hab_avance = true;
                                hab_realizado = true;
                                hab_presupuesto = false;
                            }


                        }
                        break;
                    case "Semestral":

                        // A semestral indicator needs two values per element.
                        if (listacalendarioelementos.Count < 2)
                        {
                            hab_programado = true;
                            hab_avance = false;
                            hab_presupuesto = false;
                            hab_realizado = false;
                        }
                        else
                        {
                            if (item2.TipoElementoObjetivos == "Actividad")
                            {
                                if (listacalendarioelementos2.Count < 20)
                                {
                                    hab_programado = false;
                                    hab_presupuesto = true; hab_avance = false;
                                    hab_realizado = false;
                                    if (item2.PresupuestoCerrado)
                                    {
                                        hab_presupuesto = false;
                                        hab_realizado = true;
                                    }
                                }
                                else
                                {
                                    if (listacalendarioelementosrealizado.Count < 2)
                                    {
                                        hab_programado = false;
                                        hab_avance = false;
                                        hab_realizado = true; hab_presupuesto = false;
                                    }

                                }
                            }
                            else
                              if (listacalendarioelementosrealizado.Count < 2)
                            {
                                hab_programado = false;
                                hab_avance = false;
                                hab_realizado = true; hab_presupuesto = false;
                            }
                            else
                              if (listacalendarioelementosavance.Count < 2)
                            {
                                hab_programado = false;
                                hab_avance = true;
                                hab_realizado = true;
                                hab_presupuesto = false;
                            }
                        }
                        break;
                    case "Bimestral":

                        // A bimestral indicator needs six values per element.
                        if (listacalendarioelementos.Count < 6)
                        {
                            hab_programado = true;
                            hab_avance = false;
                            hab_presupuesto = false;
                            hab_realizado = false;
                        }
                        else
                        {
                            if (item2.TipoElementoObjetivos == "Actividad")
                            {
                                if (listacalendarioelementos2.Count < 20)
                                {
                                    hab_programado = false;
                                    hab_presupuesto = true; hab_avance = false;
                                    hab_realizado = false;
                                    if (item2.PresupuestoCerrado)
                                    {
                                        hab_presupuesto = false;
                                        hab_realizado = true;
                                    }
                                }
                                else
                                {
                                    if (listacalendarioelementosrealizado.Count < 6)
                                    {
                                        hab_programado = false;
                                        hab_avance = false;
                                        hab_realizado = true; hab_presupuesto = false;
                                    }

                                }
                            }
                            else

                              if (listacalendarioelementosrealizado.Count < 6)
                            {
                                hab_programado = false;
                                hab_avance = false;
                                hab_realizado = true; hab_presupuesto = false;
                            }
                            else
                              if (listacalendarioelementosavance.Count < 6)
                            {
                                hab_programado = false;
                                hab_avance = true;
                                hab_realizado = true;
                                hab_presupuesto = false;
                            }
                        }
                        break;
                    case "Trimestral":

                        // A trimestral indicator needs four values per element.
                        if (listacalendarioelementos.Count < 4)
                        {
                            hab_programado = true;
                            hab_avance = false;
                            hab_presupuesto = false;
                            hab_realizado = false;
                        }
                        else
                        {
                            if (item2.TipoElementoObjetivos == "Actividad")
                            {
                                if (listacalendarioelementos2.Count < 20)
                                {
                                    hab_programado = false;
                                    hab_presupuesto = true; hab_avance = false;
                                    hab_realizado = false;
                                    if (item2.PresupuestoCerrado)
                                    {
                                        hab_presupuesto = false;
                                        hab_realizado = true;
                                    }
                                }
                                else
                                {
                                    if (listacalendarioelementosrealizado.Count < 4)
                                    {
                                        hab_programado = false;
                                        hab_avance = false;
                                        hab_realizado = true; hab_presupuesto = false;
                                    }

                                }
                            }
                            else

                              if (listacalendarioelementosrealizado.Count < 4)
                            {
                                hab_programado = false;
                                hab_avance = false;
                                hab_realizado = true; hab_presupuesto = false;
                            }
                            else
                              if (listacalendarioelementosavance.Count < 4)
                            {
                                hab_programado = false;
                                hab_avance = true;
                                hab_realizado = true;
                                hab_presupuesto = false;
                            }
                        }
                        break;


                }

                // The flags are written onto the row. Component and closed-budget overrides are
                // applied in the next loop.
                item2.HabilitadoProgramado = hab_programado;

                item2.HabilitadoPresupuesto = hab_presupuesto;

                item2.HabilitadoAvance = hab_avance;

                item2.HabilitadoRealizado = hab_realizado;
            }






            // Loads the Programado and Realizado rows of the page's indicators, with their
            // component link. These rows feed the cumulative advance calculation.
            query = "select a.IdIndicadores,a.IdMes,Valor,Observacion, CalendarioElemento ,c.IdIndicadorComponente\r\n" +
                "from Poa_Calendario a left join\r\n" +
                " Poa_CalendarioElemento b on a.IdCalendarioElemento = b.IdCalendarioElemento\r\n" +
                " left join Poa_Indicadores c on a.IdIndicadores=c.IdIndicadores\r\n" +
                "  where(a.IdIndicadores   in (" + idSelecionado + ") and b.CalendarioElemento = 'Programado')\r\n" +
                "  or (a.IdIndicadores   in (" + idSelecionado + ") and b.CalendarioElemento = 'Realizado')";


            List<AvancePorMes> roomTypes2 = db.connection.Query<AvancePorMes>(query).ToList();
            List<AvancePorMes> item3 = new List<AvancePorMes>();


            // With an empty page the list is the single "0", which converts to 0 and matches no
            // rows.
            var arr = idSelecionado.Split(',');

            for (int i = 0; i < arr.Count(); i++)
            {
                var idseleccionado = Convert.ToInt32(arr[i]);


                // The denominator is the indicator's total programmed value over all months of the
                // year.
                decimal cantidadmetas = roomTypes2.Where(t => t.IdIndicadores == idseleccionado && t.CalendarioElemento == "Programado").Sum(g => g.Valor);
                var listemetas = roomTypes2.Where(t => t.IdIndicadores == idseleccionado && t.CalendarioElemento == "Realizado").ToList();
                foreach (var metas in listemetas)
                {
                    // The numerator is the realized total from January through this month. For
                    // example, with total programmed 120 and realized 30 in month 1 and 30 in
                    // month 2, month 2 gives 60 * 100 / 120 = 50.00. When nothing is programmed
                    // the advance stays 0. Math.Round uses its default midpoint rounding.
                    decimal avanceindicador = roomTypes2.Where(t => t.IdIndicadores == idseleccionado && t.CalendarioElemento == "Realizado" && t.IdMes <= metas.IdMes).Sum(g => g.Valor);
                    decimal vps = 0;
                    if (cantidadmetas > 0)
                    {
                        vps = Math.Round((avanceindicador * 100) / cantidadmetas, 2);
                    }


                    // One AvancePorMes is produced per realized month, labeled "Realizado" so the
                    // advance lookup further down can find it by that name.
                    var aux = new AvancePorMes();
                    aux.Valor = vps;
                    aux.Observacion = metas.Observacion;
                    aux.IdIndicadores = idseleccionado;
                    aux.IdMes = metas.IdMes;
                    aux.CalendarioElemento = "Realizado";
                    aux.IdIndicadorComponente = metas.IdIndicadorComponente;
                    item3.Add(aux);
                }

            }



            // The state structures are returned together with the computed advance and the list of
            // programmed rows.
            item.MetasEstales = listMetasEstatales;

            item.AvancePorMeses = item3;

            item.ProgramacionPorMeses = roomTypes2.Where(t => t.CalendarioElemento == "Programado").ToList();




            // Copies everything loaded above onto each row: working year, full name, component
            // state, icon classes, observations, state goals, and monthly budget, travel,
            // programmed, realized and advance values.
            foreach (var item2 in items)
            {
                item2.AñoVigente = añoactual;

                // The three name parts are joined with single spaces. A null part becomes an empty
                // string in the concatenation.
                item2.NombreCompletoUsuarioResponsable = item2.NombreUsuarioResponsable + " " + item2.ApellidoPaternoUsuarioResponsable + " " + item2.ApellidoMaternoUsuarioResponsable;
                item2.EscomponenteConHijos = false;
                // A Componente counts as having children when another row in the same list points
                // to it through IdIndicadorComponente. Only rows on this page are checked.
                if (item2.TipoElementoObjetivos == "Componente")
                {
                    var hijoscomponente = items.Where(r => r.IdIndicadorComponente == item2.IdIndicadores).ToList();
                    if (hijoscomponente.Count > 0)
                    {
                        item2.EscomponenteConHijos = true;
                    }
                }




                item2.claseiconoprogramado = "default";
                item2.claseiconopresupuesto = "default";
                item2.claseiconoavance = "default";
                item2.claseiconorealizado = "default";
                // A component with children has every stage closed, which overrides the flags
                // computed above.
                if (item2.EscomponenteConHijos)
                {
                    item2.HabilitadoProgramado = false;
                    item2.HabilitadoPresupuesto = false;
                    item2.HabilitadoRealizado = false;
                    item2.HabilitadoAvance = false;
                }
                // A closed budget always turns the budget stage off, whatever the frequency logic
                // decided.
                if (item2.PresupuestoCerrado)
                {
                    item2.HabilitadoPresupuesto = false;
                }
                // The later checks overwrite the earlier ones, so the most advanced open stage
                // wins. For example, when HabilitadoRealizado is true, programado and presupuesto
                // become "success", realizado becomes "danger" and avance stays "default".
                if (item2.HabilitadoProgramado)
                {
                    item2.claseiconoprogramado = "danger";
                }
                if (item2.HabilitadoPresupuesto)
                {
                    item2.claseiconoprogramado = "success";
                    item2.claseiconopresupuesto = "danger";
                }
                if (item2.HabilitadoRealizado)
                {
                    item2.claseiconoprogramado = "success";
                    item2.claseiconopresupuesto = "success";
                    item2.claseiconorealizado = "danger";
                }
                if (item2.HabilitadoAvance)
                {
                    item2.claseiconoprogramado = "success";
                    item2.claseiconopresupuesto = "success";
                    item2.claseiconorealizado = "success";
                    item2.claseiconoavance = "success";

                }


                //observaciones trimestrales

                var trimestres = observacionestrimestre.Where(f => f.IdIndicadores == item2.IdIndicadores).ToList();

                if (trimestres != null)
                {
                    // Observation Numero values 1 to 4 map to the four quarters and 5 maps to the
                    // annual observation. The first record per number is used.
                    for (int indicemes = 1; indicemes < 6; indicemes++)
                    {
                        var Observaciones = trimestres.Where(g => g.Numero == indicemes).FirstOrDefault();

                        if (Observaciones != null)
                        {
                            switch (indicemes)
                            {
                                case 1:
                                    item2.ObservacionTrimestre1 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestral1 = Observaciones.IdPoaCalendarioTrimestral;
                                    break;
                                case 2:
                                    item2.ObservacionTrimestre2 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestral2 = Observaciones.IdPoaCalendarioTrimestral;
                                    break;
                                case 3:
                                    item2.ObservacionTrimestre3 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestral3 = Observaciones.IdPoaCalendarioTrimestral;
                                    break;
                                case 4:
                                    item2.ObservacionTrimestre4 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestral4 = Observaciones.IdPoaCalendarioTrimestral;
                                    break;
                                case 5:
                                    item2.ObservacionAnual = Observaciones.Observacion;
                                    item2.IdPoaCalendarioAnual = Observaciones.IdPoaCalendarioTrimestral;
                                    break;
                            }
                        }
                    }
                }



                //observaciones trimestresestatales

                var trimestresestatales = observacionestrimestreestatal.Where(f => f.IdIndicadores == item2.IdIndicadores).ToList();

                if (trimestresestatales != null)
                {
                    // State observations cover quarters 1 to 4 only.
                    for (int indicemes = 1; indicemes < 5; indicemes++)
                    {
                        var Observaciones = trimestresestatales.Where(g => g.Numero == indicemes).FirstOrDefault();

                        if (Observaciones != null)
                        {
                            switch (indicemes)
                            {
                                case 1:
                                    item2.ObservacionTrimestreEstatal1 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestralEstatal1 = Observaciones.IdPoaCalendarioTrimestralEstatal;
                                    break;
                                case 2:
                                    item2.ObservacionTrimestreEstatal2 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestralEstatal2 = Observaciones.IdPoaCalendarioTrimestralEstatal;
                                    break;
                                case 3:
                                    item2.ObservacionTrimestreEstatal3 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestralEstatal3 = Observaciones.IdPoaCalendarioTrimestralEstatal;
                                    break;
                                case 4:
                                    item2.ObservacionTrimestreEstatal4 = Observaciones.Observacion;
                                    item2.IdPoaCalendarioTrimestralEstatal4 = Observaciones.IdPoaCalendarioTrimestralEstatal;
                                    break;
                            }
                        }
                    }
                }


                //meta estatal por mes
                var metas = listMetasEstatales.Where(d => d.IdMir == item2.IdMir).FirstOrDefault();


                // The first state structure whose MIR equals the row's MIR supplies the state ids
                // and the responsible person that CrearFilaCalendario compares against the current
                // user.
                if (metas != null)
                {
                    item2.ExisteMetaEstatal = true;

                    item2.IdEstructuraProgramaticaEstatal = metas.IdEstructuraProgramaticaEstatal;
                    item2.IdProyectosEstatales = metas.IdProyectosEstatales;
                    item2.ActividadEstatal = metas.Actividad;
                    item2.IdUsuarioResponsableMeta = metas.IdConvenioLaboralTrabajadorCategoriaResponsable;

                    item2.IdEstructuraProgramaticaEstatalActividadAño = metas.IdEstructuraProgramaticaEstatalActividadAño;
                    // For each month 1 to 12, the first monthly state value of the same state
                    // project is looked up separately for Programado, Avance and Realizado.
                    for (int indicemes = 1; indicemes < 13; indicemes++)
                    {

                        // A Programado value becomes the month's MetaEstatal, and its record id
                        // becomes IdCalendarioMet, the target of the edit link.
                        var Metas = list.Where(d => d.IdProyectosEstatales == metas.IdProyectosEstatales && d.CalendarioElemento == "Programado" && d.IdMes == indicemes).FirstOrDefault();

                        if (Metas != null)
                        {


                            switch (indicemes)
                            {
                                case 1:
                                    item2.IdCalendarioMetEne = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalEne = Metas.Valor;
                                    break;
                                case 2:
                                    item2.IdCalendarioMetFeb = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalFeb = Metas.Valor;
                                    break;
                                case 3:
                                    item2.IdCalendarioMetMar = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalMar = Metas.Valor;
                                    break;
                                case 4:
                                    item2.IdCalendarioMetAbr = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalAbr = Metas.Valor;
                                    break;
                                case 5:
                                    item2.IdCalendarioMetMay = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalMay = Metas.Valor;
                                    break;
                                case 6:
                                    item2.IdCalendarioMetJun = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalJun = Metas.Valor;
                                    break;
                                case 7:
                                    item2.IdCalendarioMetJul = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalJul = Metas.Valor;
                                    break;
                                case 8:
                                    item2.IdCalendarioMetAgo = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalAgo = Metas.Valor;
                                    break;
                                case 9:
                                    item2.IdCalendarioMetSep = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalSep = Metas.Valor;
                                    break;
                                case 10:
                                    item2.IdCalendarioMetOct = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalOct = Metas.Valor;
                                    break;
                                case 11:
                                    item2.IdCalendarioMetNov = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalNov = Metas.Valor;
                                    break;
                                case 12:
                                    item2.IdCalendarioMetDic = Metas.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.MetaEstatalDic = Metas.Valor;
                                    break;

                            }






                        }

                        // For an Avance value, the IdAvanceEstatal fields receive the structure
                        // id, while the meta and realizado fields receive the monthly record id.
                        var MetasAvance = list.Where(d => d.IdProyectosEstatales == metas.IdProyectosEstatales && d.CalendarioElemento == "Avance" && d.IdMes == indicemes).FirstOrDefault();


                        if (MetasAvance != null)
                        {


                            switch (indicemes)
                            {
                                case 1:
                                    item2.IdAvanceEstatalEne = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalEne = MetasAvance.Valor;
                                    break;
                                case 2:
                                    item2.IdAvanceEstatalFeb = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalFeb = MetasAvance.Valor;
                                    break;
                                case 3:
                                    item2.IdAvanceEstatalMar = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalMar = MetasAvance.Valor;
                                    break;
                                case 4:
                                    item2.IdAvanceEstatalAbr = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalAbr = MetasAvance.Valor;
                                    break;
                                case 5:
                                    item2.IdAvanceEstatalMay = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalMay = MetasAvance.Valor;
                                    break;
                                case 6:
                                    item2.IdAvanceEstatalJun = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalJun = MetasAvance.Valor;
                                    break;
                                case 7:
                                    item2.IdAvanceEstatalJul = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalJul = MetasAvance.Valor;
                                    break;
                                case 8:
                                    item2.IdAvanceEstatalAgo = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalAgo = MetasAvance.Valor;
                                    break;
                                case 9:
                                    item2.IdAvanceEstatalSep = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalSep = MetasAvance.Valor;
                                    break;
                                case 10:
                                    item2.IdAvanceEstatalOct = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalOct = MetasAvance.Valor;
                                    break;
                                case 11:
                                    item2.IdAvanceEstatalNov = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalNov = MetasAvance.Valor;
                                    break;
                                case 12:
                                    item2.IdAvanceEstatalDic = MetasAvance.IdEstructuraProgramaticaEstatal;
                                    item2.AvanceEstatalDic = MetasAvance.Valor;
                                    break;

                            }






                        }


                        // A Realizado value becomes RealizadoEstatal, and its record id becomes
                        // IdRealizadoEstatal, the target of the edit link.
                        var MetasAvanceRealizado = list.Where(d => d.IdProyectosEstatales == metas.IdProyectosEstatales && d.CalendarioElemento == "Realizado" && d.IdMes == indicemes).FirstOrDefault();


                        if (MetasAvanceRealizado != null)
                        {


                            switch (indicemes)
                            {
                                case 1:
                                    item2.IdRealizadoEstatalEne = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalEne = MetasAvanceRealizado.Valor;
                                    break;
                                case 2:
                                    item2.IdRealizadoEstatalFeb = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalFeb = MetasAvanceRealizado.Valor;
                                    break;
                                case 3:
                                    item2.IdRealizadoEstatalMar = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalMar = MetasAvanceRealizado.Valor;
                                    break;
                                case 4:
                                    item2.IdRealizadoEstatalAbr = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalAbr = MetasAvanceRealizado.Valor;
                                    break;
                                case 5:
                                    item2.IdRealizadoEstatalMay = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalMay = MetasAvanceRealizado.Valor;
                                    break;
                                case 6:
                                    item2.IdRealizadoEstatalJun = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalJun = MetasAvanceRealizado.Valor;
                                    break;
                                case 7:
                                    item2.IdRealizadoEstatalJul = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalJul = MetasAvanceRealizado.Valor;
                                    break;
                                case 8:
                                    item2.IdRealizadoEstatalAgo = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalAgo = MetasAvanceRealizado.Valor;
                                    break;
                                case 9:
                                    item2.IdRealizadoEstatalSep = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalSep = MetasAvanceRealizado.Valor;
                                    break;
                                case 10:
                                    item2.IdRealizadoEstatalOct = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalOct = MetasAvanceRealizado.Valor;
                                    break;
                                case 11:
                                    item2.IdRealizadoEstatalNov = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalNov = MetasAvanceRealizado.Valor;
                                    break;
                                case 12:
                                    item2.IdRealizadoEstatalDic = MetasAvanceRealizado.IdEstructuraProgramaticaEstatalActividadAñoMetas;
                                    item2.RealizadoEstatalDic = MetasAvanceRealizado.Valor;
                                    break;

                            }






                        }





                    }
                }





                //Ver Presupuesto
                for (int indicemes = 1; indicemes < 13; indicemes++)
                {
                    // The month's budget is the sum of its detail lines' Total. A zero sum leaves
                    // the month unset, so CrearFilaCalendario shows an add link. The calendar id
                    // is taken from the first detail line.
                    var presupuesto = poa_Presupuestos.Where(r => r.IdIndicadores == item2.IdIndicadores && r.IdMes == indicemes).ToList();


                    if (presupuesto != null)
                    {
                        decimal presu = presupuesto.Sum(f => f.Total);
                        if (presu != 0)
                        {
                            switch (indicemes)
                            {
                                case 1:
                                    item2.PresupuestoEne = presu;
                                    item2.IdCalendarioPresEne = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 2:
                                    item2.PresupuestoFeb = presu;
                                    item2.IdCalendarioPresFeb = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 3:
                                    item2.PresupuestoMar = presu;
                                    item2.IdCalendarioPresMar = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 4:
                                    item2.PresupuestoAbr = presu;
                                    item2.IdCalendarioPresAbr = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 5:
                                    item2.PresupuestoMay = presu;
                                    item2.IdCalendarioPresMay = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 6:
                                    item2.PresupuestoJun = presu;
                                    item2.IdCalendarioPresJun = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 7:
                                    item2.PresupuestoJul = presu;
                                    item2.IdCalendarioPresJul = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 8:
                                    item2.PresupuestoAgo = presu;
                                    item2.IdCalendarioPresAgo = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 9:
                                    item2.PresupuestoSep = presu;
                                    item2.IdCalendarioPresSep = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 10:
                                    item2.PresupuestoOct = presu;
                                    item2.IdCalendarioPresOct = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 11:
                                    item2.PresupuestoNov = presu;
                                    item2.IdCalendarioPresNov = presupuesto.FirstOrDefault().IdCalendario;
                                    break;
                                case 12:
                                    item2.PresupuestoDic = presu;
                                    item2.IdCalendarioPresDic = presupuesto.FirstOrDefault().IdCalendario;
                                    break;

                            }
                        }
                    }
                }



                //Ver Viaticos y Pasajes
                for (int indicemes = 1; indicemes < 13; indicemes++)
                {
                    // Each record with a positive total adds "V: <viáticos> P: <pasaje>@<id>|" to
                    // the month's string. For example, records (100, 50, id 7) and (0, 30, id 9)
                    // give "V: 100 P: 50@7|V: 0 P: 30@9|". Appending to a null string starts from
                    // empty.
                    var viaticos = Poa_ViaticosPasajes.Where(r => r.IdIndicadores == item2.IdIndicadores && r.IdMes == indicemes).ToList();


                    // Months whose records total zero or less are skipped entirely and keep a null
                    // string.
                    if (Poa_ViaticosPasajes.Where(r => r.IdIndicadores == item2.IdIndicadores && r.IdMes == indicemes).Sum(r => r.TotalPasaje + r.TotalViaticos) > 0)
                    {
                        foreach (var item12 in viaticos)
                        {
                            if (item12.TotalPasaje + item12.TotalViaticos > 0)
                            {


                                // The label format must stay in step with the '|' and '@'
                                // splitting done in CrearFilaCalendario.
                                var vp = "V: " + item12.TotalViaticos.ToString() + " P: " + item12.TotalPasaje.ToString();

                                switch (indicemes)
                                {


                                    case 1:
                                        item2.ViaticosPasajesEne = item2.ViaticosPasajesEne + vp + "@" + item12.IdViaticosPasajes+ "|";
                                        // IdViaticos is set to the first record of the month.
                                        // CrearFilaCalendario puts it on the delete link.
                                        item2.IdViaticosEne = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 2:
                                        item2.ViaticosPasajesFeb = item2.ViaticosPasajesFeb + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosFeb = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 3:
                                        item2.ViaticosPasajesMar = item2.ViaticosPasajesMar + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosMar = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 4:
                                        item2.ViaticosPasajesAbr = item2.ViaticosPasajesAbr + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosAbr = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 5:
                                        item2.ViaticosPasajesMay = item2.ViaticosPasajesMay + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosMay = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 6:
                                        item2.ViaticosPasajesJun = item2.ViaticosPasajesJun + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosJun = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 7:
                                        item2.ViaticosPasajesJul = item2.ViaticosPasajesJul + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosJul = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 8:
                                        item2.ViaticosPasajesAgo = item2.ViaticosPasajesAgo + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosAgo = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 9:
                                        item2.ViaticosPasajesSep = item2.ViaticosPasajesSep + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosSep = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 10:
                                        item2.ViaticosPasajesOct = item2.ViaticosPasajesOct + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosOct = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 11:
                                        item2.ViaticosPasajesNov = item2.ViaticosPasajesNov + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosNov = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;
                                    case 12:
                                        item2.ViaticosPasajesDic = item2.ViaticosPasajesDic + vp + "@" + item12.IdViaticosPasajes + "|";
                                        item2.IdViaticosDic = viaticos.FirstOrDefault().IdViaticosPasajes;
                                        break;

                                }
                            }
                        }
                    }
                }

                //programado
                for (int indicemes = 1; indicemes < 13; indicemes++)
                {
                    // The first Programado row for the month supplies both the value and the
                    // record id used by the edit and delete links.
                    var re = listempleado.Where(r => r.IdIndicadores == item2.IdIndicadores && r.IdMes == indicemes && r.CalendarioElemento == "Programado").FirstOrDefault();
                    if (re != null)
                    {
                        switch (indicemes)
                        {
                            case 1:
                                item2.ProgramadoEne = re.Valor;
                                item2.IdCalendarioProgEne = re.IdCalendario;
                                break;
                            case 2:
                                item2.ProgramadoFeb = re.Valor;
                                item2.IdCalendarioProgFeb = re.IdCalendario;
                                break;
                            case 3:
                                item2.ProgramadoMar = re.Valor;
                                item2.IdCalendarioProgMar = re.IdCalendario;
                                break;
                            case 4:
                                item2.ProgramadoAbr = re.Valor;
                                item2.IdCalendarioProgAbr = re.IdCalendario;
                                break;
                            case 5:
                                item2.ProgramadoMay = re.Valor;
                                item2.IdCalendarioProgMay = re.IdCalendario;
                                break;
                            case 6:
                                item2.ProgramadoJun = re.Valor;
                                item2.IdCalendarioProgJun = re.IdCalendario;
                                break;
                            case 7:
                                item2.ProgramadoJul = re.Valor;
                                item2.IdCalendarioProgJul = re.IdCalendario;
                                break;
                            case 8:
                                item2.ProgramadoAgo = re.Valor;
                                item2.IdCalendarioProgAgo = re.IdCalendario;
                                break;
                            case 9:
                                item2.ProgramadoSep = re.Valor;
                                item2.IdCalendarioProgSep = re.IdCalendario;
                                break;
                            case 10:
                                item2.ProgramadoOct = re.Valor;
                                item2.IdCalendarioProgOct = re.IdCalendario;
                                break;
                            case 11:
                                item2.ProgramadoNov = re.Valor;
                                item2.IdCalendarioProgNov = re.IdCalendario;
                                break;
                            case 12:
                                item2.ProgramadoDic = re.Valor;
                                item2.IdCalendarioProgDic = re.IdCalendario;
                                break;

                        }
                    }
                }

                //Ver Realizado
                for (int indicemes = 1; indicemes < 13; indicemes++)
                {
                    // The first Realizado row for the month supplies the value, the record id and
                    // the observation that the advance cell shows as a tooltip.
                    var re = listempleado.Where(r => r.IdIndicadores == item2.IdIndicadores && r.IdMes == indicemes && r.CalendarioElemento == "Realizado").FirstOrDefault();
                    if (re != null)
                    {
                        switch (indicemes)
                        {
                            case 1:
                                item2.RealizadoEne = re.Valor;
                                item2.IdCalendarioReaEne = re.IdCalendario;
                                item2.ObservacionReaEne = re.Observacion;
                                break;
                            case 2:
                                item2.RealizadoFeb = re.Valor;
                                item2.IdCalendarioReaFeb = re.IdCalendario;
                                item2.ObservacionReaFeb = re.Observacion;
                                break;
                            case 3:
                                item2.RealizadoMar = re.Valor;
                                item2.IdCalendarioReaMar = re.IdCalendario;
                                item2.ObservacionReaMar = re.Observacion;
                                break;
                            case 4:
                                item2.RealizadoAbr = re.Valor;
                                item2.IdCalendarioReaAbr = re.IdCalendario;
                                item2.ObservacionReaAbr = re.Observacion;
                                break;
                            case 5:
                                item2.RealizadoMay = re.Valor;
                                item2.IdCalendarioReaMay = re.IdCalendario;
                                item2.ObservacionReaMay = re.Observacion;
                                break;
                            case 6:
                                item2.RealizadoJun = re.Valor;
                                item2.IdCalendarioReaJun = re.IdCalendario;
                                item2.ObservacionReaJun = re.Observacion;
                                break;
                            case 7:
                                item2.RealizadoJul = re.Valor;
                                item2.IdCalendarioReaJul = re.IdCalendario;
                                item2.ObservacionReaJul = re.Observacion;
                                break;
                            case 8:
                                item2.RealizadoAgo = re.Valor;
                                item2.IdCalendarioReaAgo = re.IdCalendario;
                                item2.ObservacionReaAgo = re.Observacion;
                                break;
                            case 9:
                                item2.RealizadoSep = re.Valor;
                                item2.IdCalendarioReaSep = re.IdCalendario;
                                item2.ObservacionReaSep = re.Observacion;
                                break;
                            case 10:
                                item2.RealizadoOct = re.Valor;
                                item2.IdCalendarioReaOct = re.IdCalendario;
                                item2.ObservacionReaOct = re.Observacion;
                                break;
                            case 11:
                                item2.RealizadoNov = re.Valor;
                                item2.IdCalendarioReaNov = re.IdCalendario;
                                item2.ObservacionReaNov = re.Observacion;
                                break;
                            case 12:
                                item2.RealizadoDic = re.Valor;
                                item2.IdCalendarioReaDic = re.IdCalendario;
                                item2.ObservacionReaDic = re.Observacion;
                                break;

                        }
                    }
                }

                //Ver Avance
                for (int indicemes = 1; indicemes < 13; indicemes++)
                {
                    // Advance values come from the cumulative list computed above. IdCalendarioAva
                    // is set to the indicator id and acts as a marker that an advance exists for
                    // the month.
                    var re = item.AvancePorMeses.Where(r => r.IdIndicadores == item2.IdIndicadores && r.IdMes == indicemes && r.CalendarioElemento == "Realizado").FirstOrDefault();
                    if (re != null)
                    {
                        switch (indicemes)
                        {
                            case 1:
                                item2.AvanceEne = re.Valor;
                                item2.IdCalendarioAvaEne = re.IdIndicadores;

                                break;
                            case 2:
                                item2.AvanceFeb = re.Valor;
                                item2.IdCalendarioAvaFeb = re.IdIndicadores;

                                break;
                            case 3:
                                item2.AvanceMar = re.Valor;
                                item2.IdCalendarioAvaMar = re.IdIndicadores;

                                break;
                            case 4:
                                item2.AvanceAbr = re.Valor;
                                item2.IdCalendarioAvaAbr = re.IdIndicadores;

                                break;
                            case 5:
                                item2.AvanceMay = re.Valor;
                                item2.IdCalendarioAvaMay = re.IdIndicadores;

                                break;
                            case 6:
                                item2.AvanceJun = re.Valor;
                                item2.IdCalendarioAvaJun = re.IdIndicadores;

                                break;
                            case 7:
                                item2.AvanceJul = re.Valor;
                                item2.IdCalendarioAvaJul = re.IdIndicadores;

                                break;
                            case 8:
                                item2.AvanceAgo = re.Valor;
                                item2.IdCalendarioAvaAgo = re.IdIndicadores;

                                break;
                            case 9:
                                item2.AvanceSep = re.Valor;
                                item2.IdCalendarioAvaSep = re.IdIndicadores;

                                break;
                            case 10:
                                item2.AvanceOct = re.Valor;
                                item2.IdCalendarioAvaOct = re.IdIndicadores;

                                break;
                            case 11:
                                item2.AvanceNov = re.Valor;
                                item2.IdCalendarioAvaNov = re.IdIndicadores;

                                break;
                            case 12:
                                item2.AvanceDic = re.Valor;
                                item2.IdCalendarioAvaDic = re.IdIndicadores;

                                break;

                        }
                    }
                }




            }
            // Along with the rows, the raw calendar, budget and travel lists are returned for the
            // view.
            item.CalendarioIndicadores = items;
            item.CalendarioElementosMeses = listempleado;
            item.Poa_PresupuestoMeses = poa_Presupuestos;
            item.PrespuestoTotal = prespuestoasignado;
            item.PrespuestoEjercido = prespuestoejercido;
            // Available budget is assigned minus executed. For example, 100000 - 35000 = 65000.
            item.PrespuestoDisponible = prespuestoasignado - prespuestoejercido;

            item.AñoVigente = añoactual;
            // The page count is the record count divided by page size, rounded up. For example, 45
            // records at 20 per page give 3 pages.
            item.NumberPages = (int)Math.Ceiling((double)realecordscount / RecordsPerPage);

            item.PageNumber = pagenum;
            item.RecordsPerPage = RecordsPerPage;

            // The connection opened at the start of the method is closed here, after the last
            // query.
            db.Close();
            return item;
        }


        /// <summary>
        /// Returns the active "MANDO MEDIO" staff whose physical location name equals the name of
        /// an organizational unit registered as a signing area of the given project and year. The
        /// list is ordered by unit order, then CURP, and is empty when the project has no signing
        /// areas for that year.
        /// </summary>
        public static List<vwDatosAspirantesTrabajadores> InvolucradosPorProyecto(int proyecto, int año)
        {
            bdNovaEntities db = new bdNovaEntities();


            // ToList runs this query and loads all matching staff into memory, so the later
            // location filter runs in memory.
            List<vwDatosAspirantesTrabajadores> _empleados = db.vwDatosAspirantesTrabajadores.Where(w => w.EstatusTrabajador == "ALTA" && w.RestringirMenu == null && w.RelacionLaboral == "MANDO MEDIO").ToList();
            var lista = new List<vwDatosAspirantesTrabajadores>();

            // The unit ids registered as signing areas for the project in that year.
            List<Int16> aux = db.Poa_ProyectosAñoAreasFirmas.Where(d => d.Poa_ProyectosAño.IdProyectos == proyecto && d.Poa_ProyectosAño.AñoProyectos == año).Select(t => t.Catalogos_ctEstructuraOrganica.IdEstructuraOrganica).ToList();



            // The unit ids are turned into unit names, because staff records are matched by
            // location name rather than by id.
            var empleados = db.Catalogos_ctEstructuraOrganica.Where(x => aux.Contains(x.IdEstructuraOrganica)).Select(t => t.EstructuraOrganica).ToArray();



            // Contains on a string array compares exactly, so a location whose spelling or case
            // differs from the unit name does not match.
            var empleadosinvolucrados = _empleados.Where(t => empleados.Contains(t.UbicacionFisica)).OrderBy(f => f.OrdenEstructuraOrganica).ThenBy(f => f.CURP).ToList();

            lista = empleadosinvolucrados;


            return lista;


        }

    }





}
