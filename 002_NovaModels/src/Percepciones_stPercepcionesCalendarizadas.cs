/*
 * Declares a partial entity class keyed by the int IdPercepcionesCalendarizadas.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_stPercepcionesCalendarizadas
    {
        public int IdPercepcionesCalendarizadas { get; set; }
    }
}
