/*
 * Links a person record, through IdKardex, to a trabajador with its own IdTrabajador, an
 * assignment date and an official email. It also collects the convenio spans that refer to it by
 * IdTrabajador.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_ctTrabajador
    {
        /// <summary>
        /// The convenio span set starts empty.
        /// </summary>
        public Kardex_ctTrabajador()
        {
            this.Convenios_stConvenioLaboralTrabajador = new HashSet<Convenios_stConvenioLaboralTrabajador>();
        }
    
        public int IdTrabajador { get; set; }
        public int IdKardex { get; set; }
        public System.DateTime FechaAsignacion { get; set; }
        public string CorreoOficial { get; set; }

        public virtual ICollection<Convenios_stConvenioLaboralTrabajador> Convenios_stConvenioLaboralTrabajador { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
