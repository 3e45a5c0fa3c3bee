/*
 * Joins three Convenios_stConvenioLaboralTrabajadorCategoria rows through three required ids, with
 * a FechaMovimiento.
 */
using System;

namespace Nova.Models
{
    
    public class Convenios_ConvenioLaboralTrabajadorCategoriaComisiones
    {
        public int IdComisionConvenio { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaComision { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        public System.DateTime FechaMovimiento { get; set; }

        /// <summary>
        /// These three navigation properties share one type. The suffixes 1 and 2 do not say which
        /// id each one follows, and nothing in this class fixes that pairing.
        /// </summary>
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria2 { get; set; }
    }
}
