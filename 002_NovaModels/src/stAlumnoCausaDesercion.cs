/*
 * Records a student's dropout by CURP: a cause id, free-text observations, and an optional cycle,
 * cycle value, date and received flag.
 */
namespace Nova.Models
{
    using System;
    
    public class stAlumnoCausaDesercion
    {
        public string Curp { get; set; }
        public short IdCausaDesercion { get; set; }
        public string Observaciones { get; set; }
        public Nullable<short> IdCicloEscolar { get; set; }
        public Nullable<System.DateTime> FechaDesercion { get; set; }
        public Nullable<short> IdValorCiclo { get; set; }
        public Nullable<bool> Recibido { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
