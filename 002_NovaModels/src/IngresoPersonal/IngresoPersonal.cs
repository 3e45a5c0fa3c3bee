/*
 * Sends the hiring-process emails and checks and records an applicant's progress. Each method
 * opens its own bdNovaEntities context and loads the evaluation request by id. The mail methods
 * copy the applicant's name and email, and sometimes the appointment, into a CorreoPersonalizado
 * and render it with an HTML template. ObtenKardexSolicitudEvaluaciones turns an encrypted link
 * token into the request and raises HttpException 403 when the link may not be used.
 * guardaTareaTerminada records that a hiring task is done, once per request and task.
 */
namespace Nova.Models.IngresoPersonal
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Web;

    public static class IngresoPersonal
    {
        ///<summary>
        /// Envia url para contestar encuesta al finalizar agendado.
        /// </summary>
        /// <returns>void.</returns>
        public static void enviaMailEncuesta(string baseUrl, long idkardsolicitudevaluacion)
        {
            // The id must match a request that has personal data with an email. The following
            // lines read these directly, so a missing record throws.
            bdNovaEntities db = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones solicitud = new Kardex_SolicitudEvaluaciones();

            solicitud = db.Kardex_SolicitudEvaluaciones.Find(idkardsolicitudevaluacion);

            Nova.Models.Correo.CorreoPersonalizado correo = new Nova.Models.Correo.CorreoPersonalizado();
            correo.TituloCorreo = "Encuesta";
            correo.Nombre = solicitud.Kardex_ctDatosPersonales.Nombre + " " + solicitud.Kardex_ctDatosPersonales.ApellidoPaterno + " " + solicitud.Kardex_ctDatosPersonales.ApellidoMaterno + " ";
            correo.LinkUrl = baseUrl;
            // The address is trimmed and lowercased before sending. The same is done in the other
            // applicant mails.
            correo.DestinatarioEmail = solicitud.Kardex_ctDatosPersonales.CorreoElectronico.Trim().ToLower();

            CorreoService.EnviarCorreoPersonalizado(correo, "~/Views/Correo/PlantillaEncuestaSatisfaccion.html");
        }

        ///<summary>
        /// Envía correo de notificación de nuevo ingreso
        /// </summary>
        public static void enviaMailNuevoIngreso(string baseUrl, long idkardsolicitudevaluacion)
        {
            bdNovaEntities db = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones solicitud = new Kardex_SolicitudEvaluaciones();

            solicitud = db.Kardex_SolicitudEvaluaciones.Find(idkardsolicitudevaluacion);

            Nova.Models.Correo.CorreoPersonalizado correo = new Nova.Models.Correo.CorreoPersonalizado();
            correo.TituloCorreo = "Nuevo Ingreso";
            // The name field carries the applicant's name, phone and email as one string for the
            // template.
            correo.Nombre = "Nombre: " + solicitud.Kardex_ctDatosPersonales.Nombre + " " + solicitud.Kardex_ctDatosPersonales.ApellidoPaterno + " " + solicitud.Kardex_ctDatosPersonales.ApellidoMaterno +
                            ".Telefono:" + solicitud.Kardex_ctDatosPersonales.TelefonoCelular + "," + solicitud.Kardex_ctDatosPersonales.TelefonoCelular +
                            ", correo:" + solicitud.Kardex_ctDatosPersonales.CorreoElectronico + " ";
            correo.LinkUrl = baseUrl;
            correo.DestinatarioEmail = solicitud.Kardex_ctDatosPersonales.CorreoElectronico.Trim().ToLower();
            // The signature comes from getJefeRecursosHumanos, the same as in the confirmation and
            // welcome mails.
            correo.Firma = Kardex_ctDatosPersonales.getJefeRecursosHumanos();

            CorreoService.EnviarCorreoPersonalizado(correo, "~/Views/Correo/PlantillaNuevoIngreso.html");
        }

        ///<summary>
        /// Envía correo de confirmación de cita para contratación
        /// </summary>
        public static void enviaMailConfirmacionCita(long idkardsolicitudevaluacion)
        {
            bdNovaEntities db = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones solicitud = new Kardex_SolicitudEvaluaciones();
            solicitud = db.Kardex_SolicitudEvaluaciones.Find(idkardsolicitudevaluacion);
            // The first appointment row linked to the request is used. If there is none, reading
            // FechaCita below throws.
            var citasolicitud = db.Kardex_CitasContratacion
                           .FirstOrDefault(q => q.IdKardexSolicitudEvaluacion == solicitud.IdKardexSolicitudEvaluacion);

            Nova.Models.Correo.CorreoPersonalizado correo = new Nova.Models.Correo.CorreoPersonalizado();
            correo.TituloCorreo = "Confirmación de cita";
            correo.Nombre = solicitud.Kardex_ctDatosPersonales.Nombre + " " + solicitud.Kardex_ctDatosPersonales.ApellidoPaterno + " " + solicitud.Kardex_ctDatosPersonales.ApellidoMaterno + " ";
            correo.DireccionFirma = " Avenida Principal 100, Colonia Centro, Ciudad Ejemplo, México. C.P. 00000";
            correo.Fecha = citasolicitud.FechaCita.ToString("dd/MM/yyyy");
            // The colon is escaped in the custom format, so a time of 9:05 renders as "9:05".
            correo.Hora = citasolicitud.HoraCita.ToString(@"h\:mm");
            correo.DestinatarioEmail = solicitud.Kardex_ctDatosPersonales.CorreoElectronico.Trim().ToLower();
            correo.Firma = Kardex_ctDatosPersonales.getJefeRecursosHumanos();

            CorreoService.EnviarCorreoPersonalizado(correo, "~/Views/Correo/PlantillaConfirmacionCita.html");

        }

        ///<summary>
        /// Envía correo de bienvenida para el ingreso del personal
        /// </summary>
        public static void enviaMailIngresoPersonal(string baseUrl, long idkardsolicitudevaluacion)
        {
            bdNovaEntities db = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones solicitud = new Kardex_SolicitudEvaluaciones();

            solicitud = db.Kardex_SolicitudEvaluaciones.Find(idkardsolicitudevaluacion);

            Nova.Models.Correo.CorreoPersonalizado correo = new Nova.Models.Correo.CorreoPersonalizado();
            correo.TituloCorreo = "Bienvenido(a)";
            correo.Nombre = solicitud.Kardex_ctDatosPersonales.Nombre + " " + solicitud.Kardex_ctDatosPersonales.ApellidoPaterno + " " + solicitud.Kardex_ctDatosPersonales.ApellidoMaterno + " ";
            correo.LinkUrl = baseUrl;
            correo.DestinatarioEmail = solicitud.Kardex_ctDatosPersonales.CorreoElectronico.Trim().ToLower();
            correo.Firma = Kardex_ctDatosPersonales.getJefeRecursosHumanos();

            CorreoService.EnviarCorreoPersonalizado(correo, "~/Views/Correo/PlantillaBienvenidaContrato.html");

        }

        ///<summary>
        /// Obtiene la información de un postulante.
        /// </summary>
        /// <param name="token">Token cifrado de la url solicitada.</param>
        /// <returns>Kardex_SolicitudEvaluaciones.</returns>
        /// <remarks>
        /// Este método obtiene la información de una postulante (Kardex_SolicitudEvaluaciones).
        /// </remarks>
        public static Kardex_SolicitudEvaluaciones ObtenKardexSolicitudEvaluaciones(string token)
        {
            bdNovaEntities db = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones model;

            try
            {
                // The token is an encrypted query string; after decryption it must carry the
                // IdKardexSolicitudEvaluacion parameter that UrlEncryptor writes, e.g.
                // "IdKardexSolicitudEvaluacion=42". An empty or unreadable token ends in the 403 below.
                string decryptedToken = UrlEncryptor.DecryptQueryString(token);
                NameValueCollection decryptedParams = HttpUtility.ParseQueryString(decryptedToken);

                // Parsed as int and then widened to long, so ids above Int32.MaxValue fail here.
                long id = int.Parse(decryptedParams["IdKardexSolicitudEvaluacion"]);
                model = db.Kardex_SolicitudEvaluaciones.Find(id);

                // Checks run in order: the request must exist, then a payroll configuration for
                // its school cycle, then the two-month window, each with its own message.
                if (model == null)
                    throw new HttpException(403, "No es valida la url solicitada");

                //Se busca configuracion de nominas
                var confignomina = db.Nomina_ContratosConfiguracion.FirstOrDefault(q => q.CicloEscolar == model.CicloEscolar);

                if (confignomina == null)
                    throw new HttpException(403, "No hay fechas aun configuradas para iniciar el proceso");

                // The link is valid for two calendar months from the request date. A request dated
                // January 10 is refused after March 10.
                if (model.FechaSolicitud.AddMonths(2) < DateTime.Now)
                    throw new HttpException(403, "El Proceso de selección ha finalizado");
            }
            catch (HttpException)
            {
                // Rethrown as is, so the specific 403 messages above are not wrapped by the
                // generic handler below.
                throw;
            }
            catch (Exception error)
            {
                // Any other failure, such as an unreadable token or a database error, is reported
                // as a generic 403 that keeps the cause.
                throw new HttpException(403, "No estas autorizado para realizar esta acción", error);
            }

            return model;
        }

        ///<summary>
        /// Guarda el status de la tarea terminada
        /// </summary>
        /// <returns>bool Resultado.</returns>
        /// <remarks>
        /// Este método guarda el proceso de la tarea.
        /// </remarks>
        public static bool guardaTareaTerminada(long idkardexevaluacion, AspiranteTareasContratacion tarea)
        {
            // Stays true in every path; a failure in SaveChanges surfaces as an exception, not as
            // false.
            bool resultado = true;
            bdNovaEntities db = new bdNovaEntities();
            // The enum is converted to its integer value, which is what the Tarea column stores.
            int ntarea = Convert.ToInt32(tarea);
            var existe = db.Kardex_stAspiranteProceso
                           .FirstOrDefault(q => q.Tarea == ntarea && q.IdKardexSolicitudEvaluacion == idkardexevaluacion);
            // A task already recorded for this request is left alone, so repeated calls add no
            // second row and keep the first FechaMovimiento.
            if (existe == null)
            {
                var tareatermianda = new Kardex_stAspiranteProceso();
                tareatermianda.IdKardexSolicitudEvaluacion = idkardexevaluacion;
                tareatermianda.Tarea = Convert.ToInt32(tarea);
                tareatermianda.FechaMovimiento = DateTime.Now;
                db.Kardex_stAspiranteProceso.Add(tareatermianda);
                db.SaveChanges();
            }
            return resultado;
        }
        /// <summary>
        /// Reports an unfavourable evaluation to a fixed list of internal recipients rather than to
        /// the applicant. The applicant's name goes in the body and the signature and addressee are
        /// set text.
        /// </summary>
        public static void enviaResultadoEvaluacionNegativo(long idkardsolicitudevaluacion)
        {
            bdNovaEntities db = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones solicitud = new Kardex_SolicitudEvaluaciones();
            solicitud = db.Kardex_SolicitudEvaluaciones.Find(idkardsolicitudevaluacion);
            var citasolicitud = db.Kardex_CitasContratacion
                           .FirstOrDefault(q => q.IdKardexSolicitudEvaluacion == solicitud.IdKardexSolicitudEvaluacion);

            Nova.Models.Correo.CorreoPersonalizado correo = new Nova.Models.Correo.CorreoPersonalizado();
            correo.TituloCorreo = "Resultado de la evaluación";
            correo.Nombre = solicitud.Kardex_ctDatosPersonales.Nombre + " " + solicitud.Kardex_ctDatosPersonales.ApellidoPaterno + " " + solicitud.Kardex_ctDatosPersonales.ApellidoMaterno + " ";
            // Several addresses are passed as one comma-separated string for CorreoService to
            // handle.
            correo.DestinatarioEmail = "secretaria.general@institucion.example,recursos.humanos@institucion.example,direccion.rh@institucion.example";
            correo.Firma = "JUAN PÉREZ LÓPEZ";
            correo.DirigidoA = "MARÍA GÓMEZ RUIZ";

            CorreoService.EnviarCorreoPersonalizado(correo, "~/Views/Correo/PlantillaResultadoEvaluacion.html");
        }
    }
}
