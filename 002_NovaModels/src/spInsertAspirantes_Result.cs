/*
 * Holds one row returned by an applicant insert: labor-agreement, plaza-distribution and
 * organic-structure ids, a commission flag, then eight unnamed members Column1 to Column8.
 */
namespace Nova.Models
{
    using System;
    
    public class spInsertAspirantes_Result
    {
        public Nullable<short> IdConvenioLaboralTrabajador { get; set; }
        public Nullable<int> IdDistribucionPlazaCategoria { get; set; }
        public Nullable<short> IdEstructuraOrganicalabora { get; set; }
        public Nullable<bool> Escomisionado { get; set; }
        public Nullable<System.DateTime> Column1 { get; set; }
        public Nullable<int> Column2 { get; set; }
        /// <summary>
        /// Column3, Column4 and Column7 are non-nullable ints, so a null in those positions has no
        /// value here.
        /// </summary>
        public int Column3 { get; set; }
        public int Column4 { get; set; }
        public Nullable<System.DateTime> Column5 { get; set; }
        public string Column6 { get; set; }
        public int Column7 { get; set; }
        public Nullable<int> Column8 { get; set; }
    }
}
