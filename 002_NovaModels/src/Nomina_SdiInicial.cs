/*
 * Holds only the integer key of an initial SDI record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_SdiInicial
    {
        public int IdSdiInicial { get; set; }
    }
}
