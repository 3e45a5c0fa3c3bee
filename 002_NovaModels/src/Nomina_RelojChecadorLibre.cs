/*
 * A "Libre" time clock period from FechaInicio to an optional FechaTermino. It may be tied to one
 * category assignment and carries the EsExima flag.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorLibre
    {
        public int IdRelojChecadorLibre { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoria { get; set; }
        public bool EsExima { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
    }
}
