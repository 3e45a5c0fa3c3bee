/*
 * A request for an additional perception for a worker, optionally for a family member through
 * IdKardexFamiliares, with its request date, amount, average and period. It tracks two separate
 * approvals, each as a nullable flag, date and user id: one plain and one with the Sindicato
 * suffix. FechaPago and IdNominaTrabajador tie it to payment and a Nomina_stNominaTrabajador line,
 * and its attached files sit in Nomina_PrestacionArchivos, which the constructor starts empty.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Nomina_PrestacionesAdicionales
    {
        public Nomina_PrestacionesAdicionales()
        {
            this.Nomina_PrestacionArchivos = new HashSet<Nomina_PrestacionArchivos>();
        }
    
        public int IdPrestacionesAdicionales { get; set; }
        public Nullable<int> Idtrabajador { get; set; }
        public short IdPercepcion { get; set; }
        public System.DateTime FechaSolicitud { get; set; }
        public Nullable<decimal> Importe { get; set; }
        public Nullable<int> Usuario { get; set; }
        public Nullable<System.DateTime> FechaActualizacion { get; set; }
        public Nullable<int> IdKardexFamiliares { get; set; }
        public Nullable<long> IdNominaTrabajador { get; set; }
        public Nullable<System.DateTime> FechaPago { get; set; }
        public decimal Promedio { get; set; }
        /// <summary>
        /// A nullable bool has three states, null when unset and otherwise true or false; the
        /// Sindicato approval uses the same pattern in its own three fields.
        /// </summary>
        public Nullable<bool> FueAutorizada { get; set; }
        public Nullable<System.DateTime> FechaAutorizacion { get; set; }
        public Nullable<int> UsuarioAutoriza { get; set; }
        public Nullable<bool> FueAutorizadaSindicato { get; set; }
        public Nullable<System.DateTime> FechaAutorizacionSindicato { get; set; }
        public Nullable<int> UsuarioAutorizaSindicato { get; set; }
        public Nullable<int> Periodo { get; set; }
    
        /// <summary>
        /// Three navigations to the same category type; none of this class's own properties is a
        /// category id, so the model mapping decides which foreign key each one follows.
        /// </summary>
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria2 { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Kardex_stDatosFamiliares Kardex_stDatosFamiliares { get; set; }
        public virtual ICollection<Nomina_PrestacionArchivos> Nomina_PrestacionArchivos { get; set; }
        public virtual Nomina_stNominaTrabajador Nomina_stNominaTrabajador { get; set; }
        public virtual Percepciones_ctPercepcion Percepciones_ctPercepcion { get; set; }
    }
}
