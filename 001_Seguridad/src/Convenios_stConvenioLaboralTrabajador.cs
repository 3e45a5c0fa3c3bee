/*
 * Ties a trabajador, by IdTrabajador, to a dated span that runs from FechaInicio to an optional
 * FechaTermino, and collects the category rows that belong to that span.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class Convenios_stConvenioLaboralTrabajador
    {
        public Convenios_stConvenioLaboralTrabajador()
        {
            this.Convenios_stConvenioLaboralTrabajadorCategoria = new HashSet<Convenios_stConvenioLaboralTrabajadorCategoria>();
        }
    
        /// <summary>
        /// The key is a short, so at most 32767 positive ids fit; the category rows store it as a
        /// short too.
        /// </summary>
        public short IdConvenioLaboralTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public System.DateTime FechaInicio { get; set; }
        /// <summary>
        /// Null when the span has no end date.
        /// </summary>
        public Nullable<System.DateTime> FechaTermino { get; set; }

        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual ICollection<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
