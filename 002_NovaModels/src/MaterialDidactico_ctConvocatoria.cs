/*
 * Convocatoria with a start and end date, grouping the inventory entries and the requests that
 * refer to it.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MaterialDidactico_ctConvocatoria
    {
        /// <summary>
        /// Both collections start empty. Inventory rows and requests point here only through their
        /// nullable IdConvocatoria, so either can also exist with no convocatoria.
        /// </summary>
        public MaterialDidactico_ctConvocatoria()
        {
            this.MaterialDidactico_InventarioTitulo = new HashSet<MaterialDidactico_InventarioTitulo>();
            this.MaterialDidactico_Solicitud = new HashSet<MaterialDidactico_Solicitud>();
        }
    
        public int IdConvocatoria { get; set; }
        public string Convocatoria { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
    
        public virtual ICollection<MaterialDidactico_InventarioTitulo> MaterialDidactico_InventarioTitulo { get; set; }
        public virtual ICollection<MaterialDidactico_Solicitud> MaterialDidactico_Solicitud { get; set; }
    }
}
