/*
 * Part of a partial class; here it declares one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Capacitacion_AspiranteResultadoEvaluacion
    {
        public int IdAspiranteResultadoEvaluacion { get; set; }
    }
}
