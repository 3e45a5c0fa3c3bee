/*
 * Tracks a student's NSS registration per campus, cycle and cycle value, with a date, an Alta
 * flag, optional capture and print flags, and a UMF string.
 */
namespace Nova.Models
{
    using System;
    
    public class stAlumnosImss
    {
        public string Curp { get; set; }
        public int IdCampus { get; set; }
        public int IdCicloEscolar { get; set; }
        public int IdValorCiclo { get; set; }
        public string Nss { get; set; }
        public System.DateTime Fecha { get; set; }
        public bool Alta { get; set; }
        /// <summary>
        /// Stays null while no cycle of removal has been set.
        /// </summary>
        public Nullable<int> IdCicloEscolarBaja { get; set; }
        public Nullable<bool> Capturado { get; set; }
        public Nullable<bool> Impreso { get; set; }
        public string UMF { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
