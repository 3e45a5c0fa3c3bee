/*
 * Keyed by the same long IdHorarioNominaDocente that the in-memory schedule rows use.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stNominaHorariosDocentes
    {
        public long IdHorarioNominaDocente { get; set; }
    }
}
