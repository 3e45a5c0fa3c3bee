/*
 * Nests two enums in the partial RelojChecador class for incidence and justification kinds.
 */
using Nova.Controllers;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    public partial class RelojChecador
    {
        public enum TiposdeIncidencia
        {
           /// <summary>
           /// Values count from zero in this order, so Retardo is 0 and FaltaHoraClub is 9;
           /// reordering shifts every later value.
           /// </summary>
           Retardo, Falta, FaltaPorRetardo, OmisionSalida,FaltaPorHora,RetardoPorHora, PrimaDominical, DiasDescanso , FaltaPorExcederPases,FaltaHoraClub                 
        }

        public enum TiposdeJustificacion
        {
            Suspension,Vacaciones
        }
    }
}
