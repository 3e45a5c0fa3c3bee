/*
 * Declares a partial entity class with an int key, IdServiciosBitacoras.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Pagos_ServiciosBitacoras
    {
        public int IdServiciosBitacoras { get; set; }
    }
}
