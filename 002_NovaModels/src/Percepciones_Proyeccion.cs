/*
 * Declares a partial entity class with a long key, IdPercepcionProyeccion.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_Proyeccion
    {
        public long IdPercepcionProyeccion { get; set; }
    }
}
