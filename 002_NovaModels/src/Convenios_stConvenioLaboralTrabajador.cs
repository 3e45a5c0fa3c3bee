/*
 * Holds one convenio period for a trabajador, from a required FechaInicio to an optional
 * FechaTermino. The Convenios_stConvenioLaboralTrabajadorCategoria rows under it sit in a set that
 * the constructor starts empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Convenios_stConvenioLaboralTrabajador
    {
        public Convenios_stConvenioLaboralTrabajador()
        {
            this.Convenios_stConvenioLaboralTrabajadorCategoria = new HashSet<Convenios_stConvenioLaboralTrabajadorCategoria>();
        }
    
        /// <summary>
        /// The key is a short (at most 32,767), while IdTrabajador is an int.
        /// </summary>
        public short IdConvenioLaboralTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime? FechaTermino { get; set; }
    
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual ICollection<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
   }
}
