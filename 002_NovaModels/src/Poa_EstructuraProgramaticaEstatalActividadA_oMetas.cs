/*
 * One monthly value of a yearly activity goal: the month, the calendar element, the value and the
 * worker category. It also keeps the same observation and authorization fields as the calendar
 * rows, and it links back to its yearly goal row.
 */
using System;

namespace Nova.Models
{
    public class Poa_EstructuraProgramaticaEstatalActividadAñoMetas
    {
        public int IdEstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public int IdEstructuraProgramaticaEstatalActividadAño { get; set; }
        public short IdMes { get; set; }
        public decimal Valor { get; set; }
        public short IdCalendarioElemento { get; set; }
        public string Observacion { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// Unlike the nullable change date on the yearly row, this is a plain DateTime. A row that
        /// never sets it holds DateTime.MinValue.
        /// </summary>
        public System.DateTime FechaUltimaModificacion { get; set; }
        public string ObservacionAdministrador { get; set; }
        public string ObservacionAnterior { get; set; }
        public bool EsAutorizado { get; set; }
        public bool EsObservado { get; set; }

        public virtual Catalogos_ctMes Catalogos_ctMes { get; set; }
        public virtual Poa_CalendarioElemento Poa_CalendarioElemento { get; set; }
        public virtual Poa_EstructuraProgramaticaEstatalActividadAño Poa_EstructuraProgramaticaEstatalActividadAño { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
