/*
 * Sends ticket and maintenance notification emails over SMTP. Each public method builds a
 * MailMessage from the shared sender fields and uses the given HTML as the body. The three methods
 * that take a byte array attach it as a PDF named after the ticket or report number, and every
 * method then sends on port 587 with SSL. The work runs in a Task started with
 * Task.Factory.StartNew, so the call returns at once and any send failure surfaces only through
 * the returned Task.
 */
using Nova.Models;
using System;
using System.IO;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Web;

namespace Nova.Models
{
    public class MstSoporteClass
    {
        /// <summary>
        /// Sender address, also used as the SMTP user name in every method.
        /// </summary>
        string CorreoEmisor = "soporte.tickets@soporte-escolar.example";
        /// <summary>
        /// Password passed together with CorreoEmisor to NetworkCredential.
        /// </summary>
        string KerCorreoEmisor = "<smtp-password>";

        bdNovaEntities db = new bdNovaEntities();

        /// <summary>
        /// Sends the closed-ticket notice with the PDF attached. For NumeroTicket "15", the subject
        /// ends in "Ticket:15" and the file is Reporte_Ticket_15.pdf. An invalid CorreoTo makes
        /// MailAddress throw inside the task, so the returned Task faults rather than the caller.
        /// </summary>
        public Task EnviarMail(byte[] binaryPdf, String NumeroTicket ,String CorreoTo,String HtmlBodyOfView)
        {

            return Task.Factory.StartNew(() => {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(CorreoEmisor);
                mail.To.Add(new MailAddress(CorreoTo));
                mail.Subject = "Servicio concluido, Ticket:"+NumeroTicket;

                mail.IsBodyHtml = true;
                mail.Body = HtmlBodyOfView;

                // The MemoryStream wraps binaryPdf directly, so a null array throws inside the
                // task.
                MemoryStream ms = new MemoryStream(binaryPdf);
                mail.Attachments.Add(new Attachment(ms, "Reporte_Ticket_" + NumeroTicket + ".pdf"));

                // A new SmtpClient is made for each message, and its credentials are set before
                // Send because Send authenticates with them.
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Credentials = new System.Net.NetworkCredential(CorreoEmisor, KerCorreoEmisor);
                smtp.Host = ("smtp.gmail.com");
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                // EnableSsl makes the client switch to TLS on port 587 before it sends the
                // credentials.
                smtp.EnableSsl = true;

                // Send blocks the worker thread until the server accepts or rejects the message,
                // and an SmtpException faults the returned Task.
                smtp.Send(mail);
            });
        }
        /// <summary>
        /// Same flow as EnviarMail but without an attachment, using the ticket-assignment subject.
        /// </summary>
        public Task EnviarMailUsuarioAsignado( String NumeroTicket, String CorreoTo, String HtmlBodyOfView)
        {

            return Task.Factory.StartNew(() => {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(CorreoEmisor);
                mail.To.Add(new MailAddress(CorreoTo));
                mail.Subject = "Asignación de Ticket número:" + NumeroTicket;

                mail.IsBodyHtml = true;
                mail.Body = HtmlBodyOfView;
       
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Credentials = new System.Net.NetworkCredential(CorreoEmisor, KerCorreoEmisor);
                smtp.Host = ("smtp.gmail.com");
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = true;

                smtp.Send(mail);
            });
        }
        /// <summary>
        /// Like EnviarMail but for a completed maintenance report; the attachment is named
        /// Reporte_Mantenimiento_ plus the report number.
        /// </summary>
        public Task EnviarMailMantenimientoOut(byte[] binaryPdf, String NumeroReporte, String CorreoTo, String HtmlBodyOfView)
        {

            return Task.Factory.StartNew(() => {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(CorreoEmisor);
                mail.To.Add(new MailAddress(CorreoTo));
                mail.Subject = "Servicio concluido, Reporte:" + NumeroReporte;

                mail.IsBodyHtml = true;
                mail.Body = HtmlBodyOfView;

                MemoryStream ms = new MemoryStream(binaryPdf);
                mail.Attachments.Add(new Attachment(ms, "Reporte_Mantenimiento_" + NumeroReporte + ".pdf"));

                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Credentials = new System.Net.NetworkCredential(CorreoEmisor, KerCorreoEmisor);
                smtp.Host = ("smtp.gmail.com");
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = true;

                smtp.Send(mail);
            });
        }
        /// <summary>
        /// Same as EnviarMailMantenimientoOut except that the subject marks entry to service and
        /// the file is Reporte_Entrada_Mantenimiento_ plus the number and .pdf.
        /// </summary>
        public Task EnviarMailMantenimientoIn(byte[] binaryPdf, String NumeroReporte, String CorreoTo, String HtmlBodyOfView)
        {

            return Task.Factory.StartNew(() => {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(CorreoEmisor);
                mail.To.Add(new MailAddress(CorreoTo));
                mail.Subject = "Entrada a Servicio, Reporte:" + NumeroReporte;

                mail.IsBodyHtml = true;
                mail.Body = HtmlBodyOfView;

                MemoryStream ms = new MemoryStream(binaryPdf);
                mail.Attachments.Add(new Attachment(ms, "Reporte_Entrada_Mantenimiento_" + NumeroReporte + ".pdf"));

                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Credentials = new System.Net.NetworkCredential(CorreoEmisor, KerCorreoEmisor);
                smtp.Host = ("smtp.gmail.com");
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = true;

                smtp.Send(mail);
            });
        }
        /// <summary>
        /// Repaired-equipment notice that sends only the HTML body, with no PDF.
        /// </summary>
        public Task EnviarMailMantenimientoReparado( String NumeroReporte, String CorreoTo, String HtmlBodyOfView)
        {

            return Task.Factory.StartNew(() => {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(CorreoEmisor);
                mail.To.Add(new MailAddress(CorreoTo));
                mail.Subject = "Equipo Reparado, Reporte:" + NumeroReporte;

                mail.IsBodyHtml = true;
                mail.Body = HtmlBodyOfView;
       
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Credentials = new System.Net.NetworkCredential(CorreoEmisor, KerCorreoEmisor);
                smtp.Host = ("smtp.gmail.com");
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.EnableSsl = true;

                smtp.Send(mail);
            });
        }


    }
}
