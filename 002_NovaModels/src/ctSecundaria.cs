/*
 * Plain row keyed by the string CveSecundaria, with location ids and several nullable int columns.
 * It has no constructor and no navigation properties.
 */
namespace Nova.Models
{
    using System;
    
    public partial class ctSecundaria
    {
        public string CveSecundaria { get; set; }
        public string Nombre { get; set; }
        public int Turno { get; set; }
        public int IdEstado { get; set; }
        public int IdMpio { get; set; }
        public int IdLocalidad { get; set; }
        /// <summary>
        /// IdRegion and the V columns below are nullable. Turno and the other ids are plain ints
        /// that default to 0 when unset.
        /// </summary>
        public Nullable<int> IdRegion { get; set; }
        public string NRenglon { get; set; }
        public Nullable<int> V43 { get; set; }
        public Nullable<int> V84 { get; set; }
        public Nullable<int> V120 { get; set; }
        public Nullable<int> V164 { get; set; }
    }
}
