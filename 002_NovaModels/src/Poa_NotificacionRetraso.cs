/*
 * Records the month and year for which a delay notice exists.
 */
namespace Nova.Models
{
    public class Poa_NotificacionRetraso
    {
        public int IdNotificacionRetraso { get; set; }
        public int IdMes { get; set; }
        public short Año { get; set; }
    }
}
