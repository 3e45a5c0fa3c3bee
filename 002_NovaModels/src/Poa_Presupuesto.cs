/*
 * Entity holding the integer key of a budget record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_Presupuesto
    {
        public int IdPresupuesto { get; set; }
    }
}
