/*
 * Stock entry for one title, optionally tied to a convocatoria. It carries the counts and unit
 * cost, plus the asignatura links that requests draw on.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MaterialDidactico_InventarioTitulo
    {
        public MaterialDidactico_InventarioTitulo()
        {
            this.MaterialDidactico_AsignaturaTitulo = new HashSet<MaterialDidactico_AsignaturaTitulo>();
        }
    
        public int IdInventarioTitulo { get; set; }
        public int IdTitulo { get; set; }
        /// <summary>
        /// The counts and the cost are all nullable, so a missing value reads as null, not 0.
        /// Arithmetic on them uses lifted operators and yields null when either side is null: for
        /// example, 5 + null gives null.
        /// </summary>
        public Nullable<int> Existencia { get; set; }
        public Nullable<decimal> CostoUnitario { get; set; }
        public Nullable<int> Saldo { get; set; }
        public Nullable<int> Entradas { get; set; }
        public Nullable<int> IdConvocatoria { get; set; }
    
        public virtual ICollection<MaterialDidactico_AsignaturaTitulo> MaterialDidactico_AsignaturaTitulo { get; set; }
        public virtual MaterialDidactico_ctConvocatoria MaterialDidactico_ctConvocatoria { get; set; }
        public virtual MaterialDidactico_Titulo MaterialDidactico_Titulo { get; set; }
    }
}
