/*
 * Part of a partial class; here it declares one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Foro_Estatal2024
    {
        public int IdEstatal { get; set; }
    }
}
