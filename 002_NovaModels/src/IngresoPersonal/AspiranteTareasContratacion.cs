/*
 * Applicant hiring tasks, numbered 0 to 5 in declared order, from personal data through the
 * appointment.
 */
using System.Web;

namespace Nova.Models.IngresoPersonal
{
    public enum AspiranteTareasContratacion
    {
        DatosPersonales = 0,
        DatosAcademicos = 1,
        ExpedienteDigital = 2,
        InformacionAdicional = 3,
        NotificarTareasCompletadas = 4,
        Cita = 5
    }
}
