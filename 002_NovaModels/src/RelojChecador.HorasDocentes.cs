/*
 * Computes a teacher's hour total and club-hour total for a date, summing the detail rows of the
 * schedule in force on that date or, when there is none, dividing the paid hours for the worker's
 * agreement category by five.
 */
using Nova.Areas.Nomina.Controllers;
using Nova.Controllers;
using Nova.Models;
using NovaAcademicoEntidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models{
    public partial class RelojChecador{

        private HorarioTipoHoras HorasDocentes(vwDatosAspirantesTrabajadoresHistorial trabajador, DateTime fecha)
        {
            int TotalHoras = 0;
            int TotalHorasClub = 0;
            HorarioTipoHoras TotalHorasDocente = new HorarioTipoHoras();
            var detallesHorarios = new List<NominaHorariosDocentesDetalle>();
            var horario = NominaTrabajador.getHorarioActualDocente(trabajador.IdKardex, 0, fecha.ToString("yyyy-MM-dd"), false);
            if (!horario.TieneHorario)
            {
                // Takes the first pay-hours row for the worker's category; with no match both
                // totals stay zero.
                var HorasTiempo = NominaTrabajador.ListaNomina_DocentesHorasPago
                    .Where(x => x.IdConvenioLaboralTrabajadorCategoria == trabajador.IdConvenioLaboralTrabajadorCategoria)
                    .FirstOrDefault();
                if (HorasTiempo != null)
                {
                    TotalHoras = HorasTiempo.TotalHorasPago.Value;
                    // Integer division drops the remainder, so 42 paid hours become 8; club hours
                    // stay zero on this path.
                    TotalHoras = TotalHoras / 5;
                    // de acuedo a oficio ENE 272/2020 solo se mostraran de lunes a viernes homologando campo ColumnaHorario (horaTrabajador) solo en estos dias del circulo grafico
                }
            }
            else {
                foreach (var Detalle in horario.NominaHorariosDocentesDetalle)
                {
                    // Every row, club rows included, adds to the total, so club hours are a subset
                    // of it; a row with null Horas throws.
                    TotalHoras += Detalle.Horas.Value;
                    if (Detalle.TipoHoras == "HORAS CLUB")
                       TotalHorasClub += Detalle.Horas.Value;
                }
            }
            TotalHorasDocente.TotalHoras = TotalHoras;
            TotalHorasDocente.TotalHorasClub = TotalHorasClub;
            return TotalHorasDocente;
        }

    }
}
