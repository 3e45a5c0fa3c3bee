/*
 * Declares a partial class holding the int IdConvenioLaboralTrabajadorCategoria.
 */
namespace Nova.Models
{
    using System;
    
    public partial class PLAZASACOMPLETAR
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
