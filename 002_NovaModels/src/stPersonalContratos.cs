/*
 * Holds one row keyed by IdPersonalContratos for the person IdPersonal. Every other Id is nullable
 * and has no navigation property, so each related record is reached only through its number.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPersonalContratos
    {
        public int IdPersonalContratos { get; set; }
        public int IdPersonal { get; set; }
        /// <summary>
        /// FechaIngreso and FechaTermino are both nullable, and nothing here checks that one comes
        /// before the other.
        /// </summary>
        public Nullable<System.DateTime> FechaIngreso { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public Nullable<int> IdModalidadEstudioContratado { get; set; }
        public Nullable<int> IdCampusContratado { get; set; }
        public Nullable<int> IdModalidadEstudioAsignado { get; set; }
        public Nullable<int> IdCampusAsignado { get; set; }
        public Nullable<short> IdAreaAsignada { get; set; }
        public Nullable<short> IdPersonalCategoria { get; set; }
        public Nullable<short> IdPersonalTipoContrato { get; set; }
        public Nullable<short> IdPersonalJornada { get; set; }
        public Nullable<bool> Homologado { get; set; }
        /// <summary>
        /// AnioHomologado is a string rather than a number, so any text is accepted as given.
        /// </summary>
        public string AnioHomologado { get; set; }
        public Nullable<int> HorasExcedentes { get; set; }
        public Nullable<bool> Convenio { get; set; }
        public Nullable<int> HorasConvenio { get; set; }
        public string Observaciones { get; set; }
        public Nullable<int> IdUsuario { get; set; }
    }
}
