using System.Collections.Generic;

namespace Nova.Models
{
    /// <summary>
    /// Horario de un docente en el ciclo vigente y en el anterior.
    /// </summary>
    public class HorariosVigentes
    {
        public List<HorarioVigente> Vigente { get; set; } = new List<HorarioVigente>();
        public List<HorarioVigente> Anterior { get; set; } = new List<HorarioVigente>();
    }
}
