/*
 * Part of a partial class; this part declares one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Convenios_stConvenioLaboralTrabajadorCategoriaPrimerCalculo
    {
        public int IdConvenioLaboralTrabajadorCategoriaPrimerCalculo { get; set; }
    }
}
