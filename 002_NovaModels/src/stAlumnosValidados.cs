/*
 * Records whether a student's information, by curp, was validated and when; both values may be
 * null.
 */
namespace Nova.Models
{
    using System;
    
    public class stAlumnosValidados
    {
        public string curp { get; set; }
        public Nullable<bool> InformacionValidada { get; set; }
        public Nullable<System.DateTime> FechaValidacion { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
