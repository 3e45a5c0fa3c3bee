/*
 * Sends e-mail reports about credential cards through an SMTP server on port 587 with SSL, and
 * logs each sent report as a Credenciales_Reporte row. ReportarRecoleccion takes one study
 * modality's cards that are ready for delivery but not picked up. It groups them by campus and
 * mails one report per campus that has a matching staff member. ReportarImpresion mails one report
 * about unprinted cards for the current user's campus, and VerReportarImpresion builds that same
 * body for display without sending or saving. Each log row is written only after Send returns,
 * inside the same try block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using Nova.Libraries;
using Nova.Models;
using System.Net.Mail;
using System.Data.Entity;

namespace Nova.Controllers.Credenciales
{
    public partial class CredencialesController : Controller
    {
        [HttpPost]
        public ActionResult ReportarRecoleccion()
        {
            Models.Credenciales credenciales = new Models.Credenciales();

            // The modality id comes from the posted hfidreportar field; it is later cast to short
            // for the log row, so it must fit that range.
            long idmodalidad = Libraries.ConvertToInt.ConvertToInt64(Request["hfidreportar"]);

            // All campuses are read once into memory so each loop pass can find its campus without
            // another query; xcampus collects only the campuses that were mailed, for the view.
            List<vwCampus> icampus = bdnova.vwCampus.ToList();
            List<vwCampus> xcampus = new List<vwCampus>();

            // A card qualifies only when ParaEntrega is true and DiasSinRecorgerCredencial is
            // above 12: a value of 13 is reported, 12 is not.
            List<OrdenesCredenciales> dicredenciales = credenciales
                                                                .getCredencialesParaImpresion(idmodalidad)
                                                                .Where(q =>  q.ParaEntrega && q.DiasSinRecorgerCredencial > 12).ToList();
            // One e-mail goes out per campus that has at least one qualifying card and a sender. With no
            // qualifying cards nothing is sent or recorded, and the view still renders.
            foreach(short idcampus in dicredenciales.GroupBy(o=>o.IdCampus).Select(p=>p.Key).ToList())
            {
                // The first staff assignment whose category contains one of the listed titles and
                // whose structure maps to this campus becomes the named person; with no OrderBy,
                // which match wins is left to the database.
                Models.Convenios_stConvenioLaboralTrabajadorCategoria personaRemitente = 
                         bdnova.Convenios_stConvenioLaboralTrabajadorCategoria
                         .Where(q => (q.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.Contains("DIRECTOR")
                                || q.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.Contains("SUBDIRECTOR DE CENTRO EMSAD") 
                                || q.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.Contains("AUXILIAR DE RESPONSABLE DE CENTRO")
                                || q.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.Contains("RESPONSABLE DE CENTRO")
                            ) && q.Catalogos_ctEstructuraOrganica.IdCampusEquivalencia == idcampus).FirstOrDefault();
                // Campuses with no such person are skipped entirely, so their cards still appear
                // in ViewBag.credes while the campus is absent from ViewBag.campus.
                if (personaRemitente == null)
                    continue;
                xcampus.Add(icampus.Where(q=>q.IdCampus == idcampus).FirstOrDefault());

                Models.Credenciales credencial = new Models.Credenciales();

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress("notificaciones@escuela.example");
                credencial.getEmailAdministradores(ref mail);

                mail.Subject = 
                    "Reporte de Credenciales sin recolectar " + personaRemitente.Catalogos_ctEstructuraOrganica.EstructuraOrganica;

                mail.IsBodyHtml = true;
                Models.CredencialesEmailReporte CM = new CredencialesEmailReporte();
                // Only this campus's cards go into the body, and the TotalReporte of the result is
                // what the log row stores as the count.
                CM = credencial.EmailReporteSinRecoleccion(dicredenciales.Where(w=>w.IdCampus == idcampus).ToList(), Seguridad.Identidad.Usuario(), personaRemitente, 1);
                mail.Body = CM.Email;
                // ViewBag.Correo is overwritten on every pass, so the view sees the body of the
                // last campus mailed.
                ViewBag.Correo = CM.Email;
                SmtpClient smtp = new SmtpClient();
                smtp.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["CorreoCredencialesUsuario"], System.Configuration.ConfigurationManager.AppSettings["CorreoCredencialesPassword"]);
                smtp.Host = "smtp.gmail.com";
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = true;
                try
                {
                    smtp.Send(mail);
                    Models.Credenciales_Reporte rep = new Models.Credenciales_Reporte();
                    // The current user is stored as the one who reported and the campus person as
                    // the one reported on; IdTipoReporte 2 separates this kind from the value 1
                    // written by ReportarImpresion.
                    rep.IdConvenioLaboralTrabajadorCategoriaReporto = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                    rep.IdConvenioLaboralTrabajadorCategoria = personaRemitente.IdConvenioLaboralTrabajadorCategoria;
                    rep.FechaReporte = DateTime.Now;
                    rep.IdTipoReporte = 2;
                    rep.TotalReportadas = CM.TotalReporte;
                    rep.IdModalidadEstudio = (short)idmodalidad;
                    bdnova.Entry(rep).State = System.Data.Entity.EntityState.Added;
                    bdnova.SaveChanges();

                }catch(Exception)
                {
                    // Any failure in sending or saving is replaced by this message. Because it is
                    // thrown inside the loop, campuses handled in earlier passes keep their sent
                    // mail and saved rows while later ones are never processed.
                    throw new Exception(" El mail no ha podido ser enviado , intente más tarde");
                }
            }

            ViewBag.campus = xcampus;
            ViewBag.credes = dicredenciales;
            return View("ReportarRecoleccion");
        }


        [HttpPost]
        public ActionResult VerReportarImpresion()
        {
            Models.Credenciales credenciales = new Models.Credenciales();
            Models.CredencialesEmailReporte CM = new CredencialesEmailReporte();
            // Same call as in ReportarImpresion, so the preview matches the body that would be
            // mailed.
            CM = credenciales.EmailReporteSinImpresion(Seguridad.Identidad.Usuario(), Seguridad.Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdCampusEquivalencia.Value);
            ViewBag.Email = CM.Email;
            return View("_VerReportarImpresion");
        }

        [HttpPost]
        public ActionResult ReportarImpresion()
        {
            Models.Credenciales credenciales = new Models.Credenciales();
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress("notificaciones@escuela.example");
            credenciales.getEmailAdministradores(ref mail);

            mail.Subject ="Reporte de Credenciales sin imprimir";

            mail.IsBodyHtml = true;

            Models.CredencialesEmailReporte CM = new Models.CredencialesEmailReporte();
            // A campus equivalence of 0 stops the action before any report body is built or mail
            // sent.
            if (Seguridad.Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdCampusEquivalencia == 0)
                throw new Exception(" Para poder enviar un reporte de recordatorio de impresión se debe de estar asignado a un centro educativo");
            CM = credenciales.EmailReporteSinImpresion(Seguridad.Identidad.Usuario(), Seguridad.Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdCampusEquivalencia.Value);
            mail.Body = CM.Email;

            ViewBag.Correo = CM.Email;
            SmtpClient smtp = new SmtpClient();
            smtp.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["CorreoCredencialesUsuario"], System.Configuration.ConfigurationManager.AppSettings["CorreoCredencialesPassword"]);
            smtp.Host = "smtp.gmail.com";
            smtp.Port = 587;
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtp.EnableSsl = true;
            try
            {
                smtp.Send(mail);
                Models.Credenciales_Reporte rep = new Models.Credenciales_Reporte();
                // Both person fields hold the current user, because this report concerns the
                // sender's own campus.
                rep.IdConvenioLaboralTrabajadorCategoria = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                rep.IdConvenioLaboralTrabajadorCategoriaReporto = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                rep.FechaReporte = DateTime.Now;
                rep.IdTipoReporte = 1;
                rep.TotalReportadas = CM.TotalReporte;
                int idstructuraorganica = Seguridad.Identidad.Usuario().Catalogos_ctEstructuraOrganica.IdEstructuraOrganica;
                // The modality is read from the organizational structure row matching the user's
                // structure id, rather than from a posted field as in ReportarRecoleccion.
                rep.IdModalidadEstudio = bdnova.Catalogos_ctEstructuraOrganica.Where(q=>q.IdEstructuraOrganica == idstructuraorganica).FirstOrDefault().IdModalidadEstudio;
                bdnova.Entry(rep).State = System.Data.Entity.EntityState.Added;
                bdnova.SaveChanges();

            }
            catch (Exception)
            {
                // As in ReportarRecoleccion, a failure after Send succeeded, such as in
                // SaveChanges, still surfaces as this message even though the mail has gone out.
                throw new Exception(" El mail no ha podido ser enviado , intente más tarde");
            }

            return View();
        }
    }


}
