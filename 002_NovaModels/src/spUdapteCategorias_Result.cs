/*
 * Holds one row returned by a category update. Its layout matches spInsertAspirantes_Result except
 * that the first member is IdConvenioLaboralTrabajadorCategoria.
 */
namespace Nova.Models
{
    using System;
    
    public class spUdapteCategorias_Result
    {
        public Nullable<short> IdConvenioLaboralTrabajadorCategoria { get; set; }
        public Nullable<int> IdDistribucionPlazaCategoria { get; set; }
        public Nullable<short> IdEstructuraOrganicalabora { get; set; }
        public Nullable<bool> Escomisionado { get; set; }
        public Nullable<System.DateTime> Column1 { get; set; }
        public Nullable<int> Column2 { get; set; }
        /// <summary>
        /// Column3, Column4 and Column7 cannot hold null, while the other numbered columns can.
        /// </summary>
        public int Column3 { get; set; }
        public int Column4 { get; set; }
        public Nullable<System.DateTime> Column5 { get; set; }
        public string Column6 { get; set; }
        public int Column7 { get; set; }
        public Nullable<int> Column8 { get; set; }
    }
}
