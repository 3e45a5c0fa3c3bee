/*
 * Holds substitution data. Suplencia_stSuplenciaTrabajador ties a substitute
 * (IdTrabajadorSuplente) to an IdIncidenciaTrabajador, an agreement-category assignment and a
 * start and end date. It also holds a collection of Suplencia_stNominaTrabajadorSuplente rows,
 * each pointing to a payroll line by IdNominaTrabajador.
 * Suplencia_stRelacionConvenioLaboralSuplencia is a plain pair of short ids with no navigation.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Suplencia_stNominaTrabajadorSuplente
    {
        public int IdNominaTrabajadorSuplente { get; set; }
        public long IdNominaTrabajador { get; set; }
        /// <summary>
        /// This int has the same name and type as the key of Suplencia_stSuplenciaTrabajador, which
        /// the navigation property below points to.
        /// </summary>
        public int IdTrabajadorSuplente { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Nomina_stNominaTrabajador Nomina_stNominaTrabajador { get; set; }
        public virtual Suplencia_stSuplenciaTrabajador Suplencia_stSuplenciaTrabajador { get; set; }
    }

    public class Suplencia_stRelacionConvenioLaboralSuplencia
    {
        public short IdRelacionConvenioLaboralSuplencia { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
    }

    public class Suplencia_stSuplenciaTrabajador
    {
        public Suplencia_stSuplenciaTrabajador()
        {
            // Starting empty keeps the collection non-null, so rows can be added to or enumerated
            // on a new instance without a null check.
            this.Suplencia_stNominaTrabajadorSuplente = new HashSet<Suplencia_stNominaTrabajadorSuplente>();
        }
        public int IdTrabajadorSuplente { get; set; }
        public long IdIncidenciaTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaSuplente { get; set; }
        public DateTime FechaInicioSuplencia { get; set; }
        public DateTime FechaTerminoSuplencia { get; set; }
        public int UserId { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public virtual ICollection<Suplencia_stNominaTrabajadorSuplente> Suplencia_stNominaTrabajadorSuplente { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
