/*
 * Holds only the integer key of a zero-account worker record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_CuentaCeroTrabajadores
    {
        public int IdCuentaCeroTrabajadores { get; set; }
    }
}
