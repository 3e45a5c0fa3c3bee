/*
 * A special work schedule for one day number, with entry and exit times and two tolerances,
 * classified by IdHorarioEspecialTipo and optionally tied to a worker, since IdTrabajador is
 * nullable. It carries an optional start and end date, the VigentePorCicloEscolar flag, and the id
 * of the user who last updated it and when.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_HorariosEspeciales
    {
        public int IdHorariosEspeciales { get; set; }
        public Nullable<System.DateTime> FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public int IdUsuario { get; set; }
        public System.DateTime FechaActualizacion { get; set; }
        public bool VigentePorCicloEscolar { get; set; }
        public short IdHorarioEspecialTipo { get; set; }
        public System.TimeSpan Entrada { get; set; }
        public System.TimeSpan Salida { get; set; }
        public int ToleranciaEntrada { get; set; }
        public int ToleranciaRetardo { get; set; }
        public int Dia { get; set; }
        public Nullable<int> IdTrabajador { get; set; }
    
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Nomina_HorarioEspecialTipo Nomina_HorarioEspecialTipo { get; set; }
    }
}
