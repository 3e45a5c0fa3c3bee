/*
 * Declares a partial entity class with an int key, IdProyeccion.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stProyeccion
    {
        public int IdProyeccion { get; set; }
    }
}
