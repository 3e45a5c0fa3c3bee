/*
 * Records one category placement inside a trabajador's convenio span. It names the plaza
 * distribution and estructura orgánica by id and has its own start and optional end dates. It
 * carries the EsComisionado, EsCancelado, EsCuotaSindical and EsPrimerCalculo flags and notes who
 * created it (UserId) and when.
 */
namespace Seguridad
{
    using System;
    
    public class Convenios_stConvenioLaboralTrabajadorCategoria
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// Short foreign key that matches the short key of Convenios_stConvenioLaboralTrabajador.
        /// </summary>
        public short IdConvenioLaboralTrabajador { get; set; }
        public int IdDistribucionPlazaCategoria { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public bool EsComisionado { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public bool EsCancelado { get; set; }
        public int UserId { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string Observacion { get; set; }
        public bool EsCuotaSindical { get; set; }
        /// <summary>
        /// FechaCuotaSindical, FechaInicioPago and IdIncidenciaTrabajador are nullable, so null
        /// stands for no value.
        /// </summary>
        public Nullable<System.DateTime> FechaCuotaSindical { get; set; }
        public Nullable<System.DateTime> FechaInicioPago { get; set; }
        public bool EsPrimerCalculo { get; set; }
        public Nullable<long> IdIncidenciaTrabajador { get; set; }

        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajador Convenios_stConvenioLaboralTrabajador { get; set; }
        public virtual Plazas_stDistribucionPlazaCategoria Plazas_stDistribucionPlazaCategoria { get; set; }
    }
}
