/*
 * Holds only the integer key of a time clock control user.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorControlUsuarios
    {
        public int IdRelojChecadorControlUsuarios { get; set; }
    }
}
