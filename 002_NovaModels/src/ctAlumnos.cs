/*
 * Student entity with a CURP and a name split into given name and two surnames.
 */
namespace Nova.Models
{
    using System;
    
    public partial class ctAlumnos
    {
        public string Curp { get; set; }
        public string Nombre { get; set; }
        public string ApPaterno { get; set; }
        public string ApMaterno { get; set; }
    }
}
