/*
 * Holds the yearly goal of one state programmatic activity: the year, a numeric goal with a
 * description, the worker category that owns it and an optional measuring frequency. Its monthly
 * breakdown is the Metas collection, which starts empty. It also links to the programmatic
 * structure and to the worker category.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_EstructuraProgramaticaEstatalActividadAño
    {
        public Poa_EstructuraProgramaticaEstatalActividadAño()
        {
            this.Poa_EstructuraProgramaticaEstatalActividadAñoMetas = new HashSet<Poa_EstructuraProgramaticaEstatalActividadAñoMetas>();
        }

        public int IdEstructuraProgramaticaEstatalActividadAño { get; set; }
        public short Año { get; set; }
        public int IdEstructuraProgramaticaEstatal { get; set; }
        public decimal Meta { get; set; }
        public string MetaDescripcion { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// The frequency and the change date are nullable, so a row may lack either one. An unset
        /// value reads as null, not as zero or a default date.
        /// </summary>
        public Nullable<short> IdFrecuenciaMedicionIndicador { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }

        public virtual Poa_EstructuraProgramaticaEstatal Poa_EstructuraProgramaticaEstatal { get; set; }
        public virtual ICollection<Poa_EstructuraProgramaticaEstatalActividadAñoMetas> Poa_EstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
