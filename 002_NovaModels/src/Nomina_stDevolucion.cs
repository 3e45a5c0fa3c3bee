/*
 * Holds only the integer key of a refund record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stDevolucion
    {
        public int IdDevolucion { get; set; }
    }
}
