/*
 * Defines plain data holders for the POA calendar page. PoaCalendarioEstructura is the page model:
 * it carries filter strings, lists of the smaller row types below, budget totals and paging
 * numbers. CalendarioIndicadores is a wide, flattened row with one property per month for each
 * calendar element. CalendarioElementosMeses, AvancePorMes and the metas classes carry the same
 * kinds of data in long form, one row per indicator or structure per month, keyed by IdMes. None
 * of these classes computes or checks anything; each member is a plain get/set.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    /// <summary>
    /// Página del calendario del POA que arma PoaCalendario.getCalendarioInidcadores: los indicadores
    /// con sus valores por mes, los renglones de donde salen y el presupuesto del año.
    /// </summary>
    public class PoaCalendarioEstructura
    {
        // Rol o filtros con que se pidió la página
        public string Usuario { get; set; }
        /// <summary>
        /// These filters are plain strings with no initializer, so an unset filter is null, not
        /// empty.
        /// </summary>
        public string Area { get; set; }
        public string Proyecto { get; set; }
        public string TipoElementoObjetivos { get; set; }

        /// <summary>
        /// No list is initialised here, so each stays null until assigned and must be set or
        /// null-checked before enumerating.
        /// </summary>
        public List<CalendarioIndicadores> CalendarioIndicadores { get; set; }
        public List<CalendarioElementosMeses> CalendarioElementosMeses { get; set; }
        public List<AvancePorMes> AvancePorMeses { get; set; }
        /// <summary>
        /// ProgramacionPorMeses shares its element type with AvancePorMeses, so what a list means
        /// comes from the property that holds it, not from its type.
        /// </summary>
        public List<AvancePorMes> ProgramacionPorMeses { get; set; }
        public List<Poa_PresupuestoMeses> Poa_PresupuestoMeses { get; set; }
        public List<Poa_ViaticosPasajesMeses> Poa_ViaticosPasajesMeses { get; set; }
        /// <summary>
        /// The three state-target lists are views at different grain: per structure, per MIR and
        /// month, and per activity and month. IdEstructuraProgramaticaEstatal is the field all
        /// three element types share.
        /// </summary>
        public List<EstructuraProgramaticaEstatalMestas> MetasEstales { get; set; }
        public List<MetasEstatalActividadAño> Poa_EstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public List<MetasEstatalesMeses> MetaEstatalesMeses { get; set; }

        // Techo presupuestal: asignado por proyecto y área, ejercido (presupuesto y viáticos) y disponible
        public List<PrespuestoProyecto> PrespuestoPorProyecto { get; set; }
        /// <summary>
        /// Both project budget lists use PrespuestoProyecto, with rows keyed by IdProyectos and
        /// EstructuraOrganica.
        /// </summary>
        public List<PrespuestoProyecto> PrespuestoPorEjercidoProyecto { get; set; }
        public decimal PrespuestoTotal { get; set; }
        public decimal PrespuestoEjercido { get; set; }
        /// <summary>
        /// Nothing here ties PrespuestoDisponible to PrespuestoTotal minus PrespuestoEjercido. The
        /// code that fills them must keep them consistent, for example 1000 total, 400 exercised
        /// and 600 available.
        /// </summary>
        public decimal PrespuestoDisponible { get; set; }

        /// <summary>
        /// AñoVigente also appears on every CalendarioIndicadores row, and nothing keeps the two
        /// copies equal.
        /// </summary>
        public int AñoVigente { get; set; }
        /// <summary>
        /// Paging values are unchecked ints, so a RecordsPerPage of 0 is accepted, and any division
        /// by it must guard against zero.
        /// </summary>
        public int NumberPages { get; set; }
        public int PageNumber { get; set; }
        public int RecordsPerPage { get; set; }
    }

    /// <summary>
    /// Renglón del calendario: un indicador con sus datos y, por mes (Ene…Dic), lo programado, el
    /// presupuesto, lo realizado, el avance, los viáticos y las metas estatales.
    /// PoaCalendario.CrearFilaCalendario lee estos nombres con DataBinder.
    /// </summary>
    public class CalendarioIndicadores
    {
        // Columnas de la consulta
        public int IdIndicadores { get; set; }
        /// <summary>
        /// IdProyectos is a short, like PrespuestoProyecto.IdProyectos, while IdMir and
        /// IdProyectoArbol are int.
        /// </summary>
        public int IdMir { get; set; }
        public int IdProyectoArbol { get; set; }
        public short IdProyectos { get; set; }
        public string ResumenNarrativo { get; set; }
        public string Proyecto { get; set; }
        public string AreaCreadora { get; set; }
        public string TipoElementoObjetivos { get; set; }
        /// <summary>
        /// Creator and responsible names arrive as separate name and surname parts.
        /// NombreCompletoUsuarioResponsable is its own field, so changing the parts does not update
        /// it.
        /// </summary>
        public string NombreUsuarioArea { get; set; }
        public string ApellidoPaternoUsuarioArea { get; set; }
        public string ApellidoMaternoUsuarioArea { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaCreador { get; set; }
        public string Indicador { get; set; }
        public string FrecuenciaMedicion { get; set; }
        /// <summary>
        /// Line base and annual target each come as a decimal plus int numerator and denominator
        /// fields. The class does not check that they agree and accepts a denominator of 0.
        /// </summary>
        public decimal LineaBase { get; set; }
        public int LineaBaseDenominador { get; set; }
        public int LineaBaseNumerador { get; set; }
        public decimal MetaAnual { get; set; }
        public int MetaAnualDenominador { get; set; }
        public int MetaAnualNumerador { get; set; }
        public string NombreUsuarioResponsable { get; set; }
        public string ApellidoPaternoUsuarioResponsable { get; set; }
        public string ApellidoMaternoUsuarioResponsable { get; set; }
        public string AreaResponsable { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaResponsable { get; set; }
        public string SentidoIndicador { get; set; }
        /// <summary>
        /// OrdenElementoObjetivo and IdIndicadorComponente are the only nullable value types in
        /// this block; every other int or bool here reads as 0 or false when unset.
        /// </summary>
        public short? OrdenElementoObjetivo { get; set; }
        public string DimensionIndicador { get; set; }
        public int Numero { get; set; }
        public string Denominador { get; set; }
        public string Numerador { get; set; }
        public bool PresupuestoCerrado { get; set; }
        public bool EsEditable { get; set; }
        /// <summary>
        /// IdPadreElementoObjetivos cannot hold null, so a row without a value carries 0.
        /// </summary>
        public int IdPadreElementoObjetivos { get; set; }
        public int? IdIndicadorComponente { get; set; }
        public string TipoIndicador { get; set; }

        // Calculados
        public int AñoVigente { get; set; }
        public string NombreCompletoUsuarioResponsable { get; set; }
        /// <summary>
        /// These flags and icon strings have no defaults beyond false and null, so each must be set
        /// per row.
        /// </summary>
        public bool EscomponenteConHijos { get; set; }
        public bool HabilitadoProgramado { get; set; }
        public bool HabilitadoPresupuesto { get; set; }
        public bool HabilitadoAvance { get; set; }
        public bool HabilitadoRealizado { get; set; }
        public string claseiconoprogramado { get; set; }
        public string claseiconopresupuesto { get; set; }
        public string claseiconoavance { get; set; }
        public string claseiconorealizado { get; set; }

        // Observaciones por trimestre (la 5 es la anual)
        public string ObservacionTrimestre1 { get; set; }
        /// <summary>
        /// Each quarter, and the annual slot, pairs an observation text with a nullable record id,
        /// so a quarter can carry text, an id, both or neither.
        /// </summary>
        public string ObservacionTrimestre2 { get; set; }
        public string ObservacionTrimestre3 { get; set; }
        public string ObservacionTrimestre4 { get; set; }
        public string ObservacionAnual { get; set; }
        public int? IdPoaCalendarioTrimestral1 { get; set; }
        public int? IdPoaCalendarioTrimestral2 { get; set; }
        public int? IdPoaCalendarioTrimestral3 { get; set; }
        public int? IdPoaCalendarioTrimestral4 { get; set; }
        public int? IdPoaCalendarioAnual { get; set; }
        /// <summary>
        /// The state observations cover quarters 1 to 4 only, with no annual member, matching the
        /// single-observation shape of CalendarioObservacionTrimestralEstatal.
        /// </summary>
        public string ObservacionTrimestreEstatal1 { get; set; }
        public string ObservacionTrimestreEstatal2 { get; set; }
        public string ObservacionTrimestreEstatal3 { get; set; }
        public string ObservacionTrimestreEstatal4 { get; set; }
        public int? IdPoaCalendarioTrimestralEstatal1 { get; set; }
        public int? IdPoaCalendarioTrimestralEstatal2 { get; set; }
        public int? IdPoaCalendarioTrimestralEstatal3 { get; set; }
        public int? IdPoaCalendarioTrimestralEstatal4 { get; set; }

        // Meta estatal (null si el MIR no tiene estructura programática estatal)
        public bool? ExisteMetaEstatal { get; set; }
        /// <summary>
        /// Every state-target id here is nullable, so check ExisteMetaEstatal or HasValue before
        /// using an id; the flag itself can also be null.
        /// </summary>
        public int? IdEstructuraProgramaticaEstatal { get; set; }
        public int? IdProyectosEstatales { get; set; }
        public string ActividadEstatal { get; set; }
        public int? IdUsuarioResponsableMeta { get; set; }
        public int? IdEstructuraProgramaticaEstatalActividadAño { get; set; }

        // Programado
        public decimal? ProgramadoEne { get; set; }
        /// <summary>
        /// Each month pairs a nullable value with the nullable id of its calendar record. A null
        /// ProgramadoMar means no value, while 0 is a stored zero. The month suffix Ene…Dic is the
        /// only link to the month number that IdMes holds in the long-form classes, so converting
        /// between the two forms must translate suffixes into numbers.
        /// </summary>
        public int? IdCalendarioProgEne { get; set; }
        public decimal? ProgramadoFeb { get; set; }
        public int? IdCalendarioProgFeb { get; set; }
        public decimal? ProgramadoMar { get; set; }
        public int? IdCalendarioProgMar { get; set; }
        public decimal? ProgramadoAbr { get; set; }
        public int? IdCalendarioProgAbr { get; set; }
        public decimal? ProgramadoMay { get; set; }
        public int? IdCalendarioProgMay { get; set; }
        public decimal? ProgramadoJun { get; set; }
        public int? IdCalendarioProgJun { get; set; }
        public decimal? ProgramadoJul { get; set; }
        public int? IdCalendarioProgJul { get; set; }
        public decimal? ProgramadoAgo { get; set; }
        public int? IdCalendarioProgAgo { get; set; }
        public decimal? ProgramadoSep { get; set; }
        public int? IdCalendarioProgSep { get; set; }
        public decimal? ProgramadoOct { get; set; }
        public int? IdCalendarioProgOct { get; set; }
        public decimal? ProgramadoNov { get; set; }
        public int? IdCalendarioProgNov { get; set; }
        public decimal? ProgramadoDic { get; set; }
        public int? IdCalendarioProgDic { get; set; }
        // Presupuesto (suma de productos)
        public decimal? PresupuestoEne { get; set; }
        /// <summary>
        /// Budget months use the same value and id pairing, with Pres in the id names, so filling a
        /// year takes twenty-four assignments, and any month left out stays null.
        /// </summary>
        public int? IdCalendarioPresEne { get; set; }
        public decimal? PresupuestoFeb { get; set; }
        public int? IdCalendarioPresFeb { get; set; }
        public decimal? PresupuestoMar { get; set; }
        public int? IdCalendarioPresMar { get; set; }
        public decimal? PresupuestoAbr { get; set; }
        public int? IdCalendarioPresAbr { get; set; }
        public decimal? PresupuestoMay { get; set; }
        public int? IdCalendarioPresMay { get; set; }
        public decimal? PresupuestoJun { get; set; }
        public int? IdCalendarioPresJun { get; set; }
        public decimal? PresupuestoJul { get; set; }
        public int? IdCalendarioPresJul { get; set; }
        public decimal? PresupuestoAgo { get; set; }
        public int? IdCalendarioPresAgo { get; set; }
        public decimal? PresupuestoSep { get; set; }
        public int? IdCalendarioPresSep { get; set; }
        public decimal? PresupuestoOct { get; set; }
        public int? IdCalendarioPresOct { get; set; }
        public decimal? PresupuestoNov { get; set; }
        public int? IdCalendarioPresNov { get; set; }
        public decimal? PresupuestoDic { get; set; }
        public int? IdCalendarioPresDic { get; set; }
        // Realizado
        public decimal? RealizadoEne { get; set; }
        /// <summary>
        /// Only the realised block adds a third member per month, an observation string that is
        /// separate from the quarterly observations above.
        /// </summary>
        public int? IdCalendarioReaEne { get; set; }
        public string ObservacionReaEne { get; set; }
        public decimal? RealizadoFeb { get; set; }
        public int? IdCalendarioReaFeb { get; set; }
        public string ObservacionReaFeb { get; set; }
        public decimal? RealizadoMar { get; set; }
        public int? IdCalendarioReaMar { get; set; }
        public string ObservacionReaMar { get; set; }
        public decimal? RealizadoAbr { get; set; }
        public int? IdCalendarioReaAbr { get; set; }
        public string ObservacionReaAbr { get; set; }
        public decimal? RealizadoMay { get; set; }
        public int? IdCalendarioReaMay { get; set; }
        public string ObservacionReaMay { get; set; }
        public decimal? RealizadoJun { get; set; }
        public int? IdCalendarioReaJun { get; set; }
        public string ObservacionReaJun { get; set; }
        public decimal? RealizadoJul { get; set; }
        public int? IdCalendarioReaJul { get; set; }
        public string ObservacionReaJul { get; set; }
        public decimal? RealizadoAgo { get; set; }
        public int? IdCalendarioReaAgo { get; set; }
        public string ObservacionReaAgo { get; set; }
        public decimal? RealizadoSep { get; set; }
        public int? IdCalendarioReaSep { get; set; }
        public string ObservacionReaSep { get; set; }
        public decimal? RealizadoOct { get; set; }
        public int? IdCalendarioReaOct { get; set; }
        public string ObservacionReaOct { get; set; }
        public decimal? RealizadoNov { get; set; }
        public int? IdCalendarioReaNov { get; set; }
        public string ObservacionReaNov { get; set; }
        public decimal? RealizadoDic { get; set; }
        public int? IdCalendarioReaDic { get; set; }
        public string ObservacionReaDic { get; set; }
        // Avance acumulado (%)
        public decimal? AvanceEne { get; set; }
        /// <summary>
        /// Advance values are nullable decimals, so a month with no advance stays null instead of
        /// showing 0.
        /// </summary>
        public int? IdCalendarioAvaEne { get; set; }
        public decimal? AvanceFeb { get; set; }
        public int? IdCalendarioAvaFeb { get; set; }
        public decimal? AvanceMar { get; set; }
        public int? IdCalendarioAvaMar { get; set; }
        public decimal? AvanceAbr { get; set; }
        public int? IdCalendarioAvaAbr { get; set; }
        public decimal? AvanceMay { get; set; }
        public int? IdCalendarioAvaMay { get; set; }
        public decimal? AvanceJun { get; set; }
        public int? IdCalendarioAvaJun { get; set; }
        public decimal? AvanceJul { get; set; }
        public int? IdCalendarioAvaJul { get; set; }
        public decimal? AvanceAgo { get; set; }
        public int? IdCalendarioAvaAgo { get; set; }
        public decimal? AvanceSep { get; set; }
        public int? IdCalendarioAvaSep { get; set; }
        public decimal? AvanceOct { get; set; }
        public int? IdCalendarioAvaOct { get; set; }
        public decimal? AvanceNov { get; set; }
        public int? IdCalendarioAvaNov { get; set; }
        public decimal? AvanceDic { get; set; }
        public int? IdCalendarioAvaDic { get; set; }
        // Viáticos y pasajes: "V: x P: y@IdViaticosPasajes|" por registro
        public string ViaticosPasajesEne { get; set; }
        /// <summary>
        /// Each month's text packs several entries, each ending in '|', so splitting on '|' leaves
        /// an empty last piece. For example, "V: 10 P: 5@7|" splits into "V: 10 P: 5@7" and "", and
        /// '@' then separates the text from the id.
        /// </summary>
        public int? IdViaticosEne { get; set; }
        public string ViaticosPasajesFeb { get; set; }
        public int? IdViaticosFeb { get; set; }
        public string ViaticosPasajesMar { get; set; }
        public int? IdViaticosMar { get; set; }
        public string ViaticosPasajesAbr { get; set; }
        public int? IdViaticosAbr { get; set; }
        public string ViaticosPasajesMay { get; set; }
        public int? IdViaticosMay { get; set; }
        public string ViaticosPasajesJun { get; set; }
        public int? IdViaticosJun { get; set; }
        public string ViaticosPasajesJul { get; set; }
        public int? IdViaticosJul { get; set; }
        public string ViaticosPasajesAgo { get; set; }
        public int? IdViaticosAgo { get; set; }
        public string ViaticosPasajesSep { get; set; }
        public int? IdViaticosSep { get; set; }
        public string ViaticosPasajesOct { get; set; }
        public int? IdViaticosOct { get; set; }
        public string ViaticosPasajesNov { get; set; }
        public int? IdViaticosNov { get; set; }
        public string ViaticosPasajesDic { get; set; }
        public int? IdViaticosDic { get; set; }
        // Metas estatales
        public decimal? MetaEstatalEne { get; set; }
        /// <summary>
        /// Each state month holds three value and id pairs: Meta, Avance and Realizado. Their id
        /// names are formed differently (IdCalendarioMet, IdAvanceEstatal, IdRealizadoEstatal), so
        /// binding by name must use them exactly.
        /// </summary>
        public int? IdCalendarioMetEne { get; set; }
        public decimal? AvanceEstatalEne { get; set; }
        public int? IdAvanceEstatalEne { get; set; }
        public decimal? RealizadoEstatalEne { get; set; }
        public int? IdRealizadoEstatalEne { get; set; }
        public decimal? MetaEstatalFeb { get; set; }
        public int? IdCalendarioMetFeb { get; set; }
        public decimal? AvanceEstatalFeb { get; set; }
        public int? IdAvanceEstatalFeb { get; set; }
        public decimal? RealizadoEstatalFeb { get; set; }
        public int? IdRealizadoEstatalFeb { get; set; }
        public decimal? MetaEstatalMar { get; set; }
        public int? IdCalendarioMetMar { get; set; }
        public decimal? AvanceEstatalMar { get; set; }
        public int? IdAvanceEstatalMar { get; set; }
        public decimal? RealizadoEstatalMar { get; set; }
        public int? IdRealizadoEstatalMar { get; set; }
        public decimal? MetaEstatalAbr { get; set; }
        public int? IdCalendarioMetAbr { get; set; }
        public decimal? AvanceEstatalAbr { get; set; }
        public int? IdAvanceEstatalAbr { get; set; }
        public decimal? RealizadoEstatalAbr { get; set; }
        public int? IdRealizadoEstatalAbr { get; set; }
        public decimal? MetaEstatalMay { get; set; }
        public int? IdCalendarioMetMay { get; set; }
        public decimal? AvanceEstatalMay { get; set; }
        public int? IdAvanceEstatalMay { get; set; }
        public decimal? RealizadoEstatalMay { get; set; }
        public int? IdRealizadoEstatalMay { get; set; }
        public decimal? MetaEstatalJun { get; set; }
        public int? IdCalendarioMetJun { get; set; }
        public decimal? AvanceEstatalJun { get; set; }
        public int? IdAvanceEstatalJun { get; set; }
        public decimal? RealizadoEstatalJun { get; set; }
        public int? IdRealizadoEstatalJun { get; set; }
        public decimal? MetaEstatalJul { get; set; }
        public int? IdCalendarioMetJul { get; set; }
        public decimal? AvanceEstatalJul { get; set; }
        public int? IdAvanceEstatalJul { get; set; }
        public decimal? RealizadoEstatalJul { get; set; }
        public int? IdRealizadoEstatalJul { get; set; }
        public decimal? MetaEstatalAgo { get; set; }
        public int? IdCalendarioMetAgo { get; set; }
        public decimal? AvanceEstatalAgo { get; set; }
        public int? IdAvanceEstatalAgo { get; set; }
        public decimal? RealizadoEstatalAgo { get; set; }
        public int? IdRealizadoEstatalAgo { get; set; }
        public decimal? MetaEstatalSep { get; set; }
        public int? IdCalendarioMetSep { get; set; }
        public decimal? AvanceEstatalSep { get; set; }
        public int? IdAvanceEstatalSep { get; set; }
        public decimal? RealizadoEstatalSep { get; set; }
        public int? IdRealizadoEstatalSep { get; set; }
        public decimal? MetaEstatalOct { get; set; }
        public int? IdCalendarioMetOct { get; set; }
        public decimal? AvanceEstatalOct { get; set; }
        public int? IdAvanceEstatalOct { get; set; }
        public decimal? RealizadoEstatalOct { get; set; }
        public int? IdRealizadoEstatalOct { get; set; }
        public decimal? MetaEstatalNov { get; set; }
        public int? IdCalendarioMetNov { get; set; }
        public decimal? AvanceEstatalNov { get; set; }
        public int? IdAvanceEstatalNov { get; set; }
        public decimal? RealizadoEstatalNov { get; set; }
        public int? IdRealizadoEstatalNov { get; set; }
        /// <summary>
        /// December ends every monthly run. None of these blocks is indexed, so adding a month or a
        /// new element means adding members to each block by hand.
        /// </summary>
        public decimal? MetaEstatalDic { get; set; }
        public int? IdCalendarioMetDic { get; set; }
        public decimal? AvanceEstatalDic { get; set; }
        public int? IdAvanceEstatalDic { get; set; }
        public decimal? RealizadoEstatalDic { get; set; }
        public int? IdRealizadoEstatalDic { get; set; }
    }

    /// <summary>
    /// Valor de un elemento del calendario (Programado, Presupuesto, Realizado, Avance…) en un mes.
    /// </summary>
    public class CalendarioElementosMeses
    {
        public int IdCalendario { get; set; }
        public int IdIndicadores { get; set; }
        /// <summary>
        /// IdMes is a short month number; this long form holds one row per indicator, element and
        /// month, while CalendarioIndicadores holds one property per month.
        /// </summary>
        public short IdMes { get; set; }
        /// <summary>
        /// CalendarioElemento is free text, so matching rows by element is a string comparison and
        /// the spelling must agree exactly.
        /// </summary>
        public string CalendarioElemento { get; set; }
        /// <summary>
        /// Valor cannot be null here, unlike the monthly properties of CalendarioIndicadores.
        /// </summary>
        public decimal Valor { get; set; }
        public string Observacion { get; set; }
    }

    /// <summary>
    /// Holds one observation of an indicator with its record id. Numero is a plain int, and nothing
    /// here limits it to the slots that CalendarioIndicadores provides.
    /// </summary>
    public class CalendarioObservacionTrimestral
    {
        public int IdPoaCalendarioTrimestral { get; set; }
        public int IdIndicadores { get; set; }
        public string Observacion { get; set; }
        public int Numero { get; set; }
    }

    /// <summary>
    /// Has the same shape as CalendarioObservacionTrimestral for state observations, while
    /// CalendarioIndicadores offers only four state quarter slots to receive them.
    /// </summary>
    public class CalendarioObservacionTrimestralEstatal
    {
        public int IdPoaCalendarioTrimestralEstatal { get; set; }
        public int IdIndicadores { get; set; }
        public string Observacion { get; set; }
        public int Numero { get; set; }
    }

    /// <summary>
    /// Programado o realizado de un indicador en un mes; en AvancePorMeses, Valor es el avance
    /// acumulado en porcentaje.
    /// </summary>
    public class AvancePorMes
    {
        /// <summary>
        /// Shares IdMes and the CalendarioElemento text with CalendarioElementosMeses but has no
        /// IdCalendario, so a row cannot be traced to a single calendar record.
        /// </summary>
        public int IdIndicadores { get; set; }
        public short IdMes { get; set; }
        public decimal Valor { get; set; }
        public string Observacion { get; set; }
        public string CalendarioElemento { get; set; }
        public int? IdIndicadorComponente { get; set; }
    }

    /// <summary>
    /// Meta estatal de una actividad en un mes, con el elemento del calendario al que corresponde.
    /// </summary>
    public class MetasEstatalActividadAño
    {
        public int IdEstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public int IdEstructuraProgramaticaEstatal { get; set; }
        /// <summary>
        /// IdProyectosEstatales is nullable here but a plain int in MetasEstatalesMeses and
        /// EstructuraProgramaticaEstatalMestas, so copying it from this class into those needs a
        /// null check.
        /// </summary>
        public int? IdProyectosEstatales { get; set; }
        public short IdMes { get; set; }
        public decimal Valor { get; set; }
        public string CalendarioElemento { get; set; }
    }

    /// <summary>
    /// Meta estatal por mes de los MIR de la página.
    /// </summary>
    public class MetasEstatalesMeses
    {
        /// <summary>
        /// Both the activity-year id and its metas id are non-nullable ints here, while
        /// EstructuraProgramaticaEstatalMestas holds the activity-year id as int?.
        /// </summary>
        public int IdEstructuraProgramaticaEstatal { get; set; }
        public int IdMir { get; set; }
        public int IdProyectosEstatales { get; set; }
        public decimal Presupuesto { get; set; }
        public int IdEstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public int IdEstructuraProgramaticaEstatalActividadAño { get; set; }
        public short IdMes { get; set; }
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// Presupuesto de un proyecto en un área.
    /// </summary>
    public class PrespuestoProyecto
    {
        /// <summary>
        /// IdProyectos is a short, like CalendarioIndicadores.IdProyectos. A project's total across
        /// areas is the sum of Total over rows that share it, so rows of 300 and 200 give 500.
        /// </summary>
        public short IdProyectos { get; set; }
        public int Numero { get; set; }
        public string EstructuraOrganica { get; set; }
        public decimal Total { get; set; }
    }

    /// <summary>
    /// Estructura programática estatal del año con su actividad y responsable.
    /// </summary>
    public class EstructuraProgramaticaEstatalMestas
    {
        public int IdEstructuraProgramaticaEstatal { get; set; }
        public int IdMir { get; set; }
        public int IdProyectosEstatales { get; set; }
        /// <summary>
        /// The activity-year and responsible ids are nullable, so a structure row can have neither
        /// set.
        /// </summary>
        public int? IdEstructuraProgramaticaEstatalActividadAño { get; set; }
        public string Actividad { get; set; }
        public int? IdConvenioLaboralTrabajadorCategoriaResponsable { get; set; }
    }
}
