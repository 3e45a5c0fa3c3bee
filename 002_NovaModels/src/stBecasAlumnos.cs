/*
 * Records a scholarship type for a student, by CURP, in one school cycle. It carries a required
 * Unico flag, optional Autorizado and Validado flags, and optional campus, cycle value, campus
 * group and IdBimestre ids.
 */
namespace Nova.Models
{
    using System;
    
    public class stBecasAlumnos
    {
        public string Curp { get; set; }
        public short IdTipoBeca { get; set; }
        public short idCicloEscolar { get; set; }
        public bool Unico { get; set; }
        public Nullable<bool> Autorizado { get; set; }
        public Nullable<bool> Validado { get; set; }
        public Nullable<short> IdCampus { get; set; }
        public Nullable<short> IdValorCiclo { get; set; }
        public Nullable<short> IdGrupoCampus { get; set; }
        public Nullable<int> IdBimestre { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
