/*
 * A row that links a worker-category id and an IdEstructuraOrganica to a month and year. It also
 * records who performed it, by another category id, and when.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_ctTrabajadorGafetes
    {
        public int IdeGafetes { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdEstructuraOrganica { get; set; }
        /// <summary>
        /// Mes is free text while Año is an int, so month values are not checked or ordered
        /// numerically by this type.
        /// </summary>
        public string Mes { get; set; }
        public int Año { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRealizo { get; set; }
        public System.DateTime FechaRealizo { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
