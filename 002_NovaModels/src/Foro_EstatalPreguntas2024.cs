/*
 * Part of a partial class, and this part holds one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Foro_EstatalPreguntas2024
    {
        public int IdEstatalPreguntas { get; set; }
    }
}
