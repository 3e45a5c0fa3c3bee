/*
 * Sends HTML email through the Gmail SMTP server, signing in with an OAuth 2.0 access token rather
 * than a password. Each message takes its recipient, display name and subject from a
 * CorreoPersonalizado. The body is either filled in from an HTML template file or passed in
 * ready-made. ObtenerCredencialOAuthAsync loads the client secrets and a stored token from
 * App_Data, and refreshes or reauthorizes when the token has expired. Each send opens its own SMTP
 * connection, and every failure surfaces as a plain Exception whose message carries the Spanish
 * error prefixes.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Util.Store;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using Nova.Models.Correo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Hosting;

public class CorreoService
{
    private const string SMTP_HOST = "smtp.gmail.com";
    private const int SMTP_PORT = 587;
    private const string SMTP_USERNAME = "notificaciones@escuela.example";
    /// <summary>
    /// The full mail scope, which Gmail requires before it accepts an OAuth token for SMTP sign-in.
    /// </summary>
    private static readonly string[] Scopes = { "https://mail.google.com/" };
    private static readonly string ApplicationName = "Sistema MVC Correo";
    /// <summary>
    /// Both paths are resolved once, under the application's App_Data folder, when the class is
    /// first initialized.
    /// </summary>
    private static readonly string CredentialsPath = HostingEnvironment.MapPath("~/App_Data/credentials.json");
    private static readonly string TokenPath = HostingEnvironment.MapPath("~/App_Data/token/");

    public static void EnviarCorreoPersonalizado(CorreoPersonalizado correoPersonalizado, string rutaHtml)
    {
        try
        {
            // Blocks the caller until the send finishes; running the work on a thread pool thread
            // means its awaits do not need to resume on the request context that this call is
            // holding.
            System.Threading.Tasks.Task.Run(() => EnviarCorreoPersonalizadoAsync(correoPersonalizado, rutaHtml)).GetAwaiter().GetResult();

        }
        catch (Exception ex)
        {
            throw new Exception("Error al enviar correo: " + ex.Message, ex);
        }
    }
    public static async System.Threading.Tasks.Task EnviarCorreoPersonalizadoAsync(CorreoPersonalizado correoPersonalizado, string rutaHtml)
    {
        try
        {
            MimeMessage message = new MimeMessage();
            message.From.Add(new MailboxAddress("Sistema", SMTP_USERNAME));
            message.To.Add(new MailboxAddress(correoPersonalizado.Nombre, correoPersonalizado.DestinatarioEmail));
            message.Subject = correoPersonalizado.TituloCorreo;

            // The template is read before any credential work, so a missing template file fails
            // without touching the OAuth files.
            string body = ObtenerPlantillaHTML(correoPersonalizado, rutaHtml);
            var bodyBuilder = new BodyBuilder { HtmlBody = body };
            message.Body = bodyBuilder.ToMessageBody();

            UserCredential credential = await ObtenerCredencialOAuthAsync();

            using (var client = new SmtpClient())
            {
                try
                {
                    // Limits the TLS handshake that STARTTLS performs to TLS 1.2.
                    client.SslProtocols = SslProtocols.Tls12;

                    // Port 587 starts in plain text; StartTls upgrades the connection before
                    // authentication and makes Connect fail if the server does not offer the
                    // upgrade.
                    client.Connect(SMTP_HOST, SMTP_PORT, SecureSocketOptions.StartTls);

                    // The token is used as is, because ObtenerCredencialOAuthAsync has already
                    // refreshed it if its lifetime had run out.
                    var oauth2 = new SaslMechanismOAuth2(SMTP_USERNAME, credential.Token.AccessToken);
                    client.Authenticate(oauth2);

                    client.Send(message);
                    // Disconnect(true) sends QUIT so the session ends cleanly before the client is
                    // disposed.
                    client.Disconnect(true);
                }
                catch (Exception ex)
                {
                    // Flattens the SMTP failure and its inner detail into one message; the new
                    // exception has no inner exception, so the outer catch adds only its prefix.
                    throw new Exception("Error de conexión: " + ex.Message + (ex.InnerException != null ? " - Detalle: " + ex.InnerException.Message : ""));
                }
            }
        }
        catch (Exception ex)
        {
            // Failures from the credential step keep an inner exception, so their detail is
            // appended here; the rethrown exception carries only this text.
            string msg = "Error al enviar correo: " + ex.Message;
            if (ex.InnerException != null)
            {
                msg += " Detalle: " + ex.InnerException.Message;
            }
            throw new Exception(msg);
        }
    }

    private static async System.Threading.Tasks.Task<UserCredential> ObtenerCredencialOAuthAsync()
    {
        try
        {
            // Verificar que las credenciales existen
            if (!File.Exists(CredentialsPath))
                throw new FileNotFoundException("No se encontró el archivo de credenciales.", CredentialsPath);

            // Asegurarnos de que el directorio de token existe
            if (!Directory.Exists(TokenPath))
            {
                Directory.CreateDirectory(TokenPath);
            }

            // Ruta para verificar si el token ya existe
            string tokenFilePath = Path.Combine(TokenPath, "Google.Apis.Auth.OAuth2.Responses.TokenResponse-" + SMTP_USERNAME);

            // Si el token no existe, lo migramos de su ubicación anterior
            if (!File.Exists(tokenFilePath))
            {
                // Comprobar si hay un token en la ubicación antigua y migrarlo
                if (File.Exists("token.json"))
                {
                    // token.json is resolved against the process's current directory and is copied
                    // only when the App_Data token is missing.
                    File.Copy("token.json", tokenFilePath);
                }
                else
                {
                    // Si no hay token ni en la ubicación antigua ni en la nueva, no podemos autenticarnos sin interacción del usuario
                    throw new FileNotFoundException("No se encontró el archivo de token necesario para autenticación OAuth.", tokenFilePath);
                }
            }

            UserCredential credential;
            using (var stream = new FileStream(CredentialsPath, FileMode.Open, FileAccess.Read))
            {
                var clientSecrets = Google.Apis.Auth.OAuth2.GoogleClientSecrets.FromStream(stream).Secrets;

                // The true flag makes TokenPath a full folder path instead of one under the user's
                // application data folder.
                var dataStore = new Google.Apis.Util.Store.FileDataStore(TokenPath, true);

                // With a token already stored under the same user key, the broker builds the
                // credential from that token.
                credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                    clientSecrets,
                    Scopes,
                    SMTP_USERNAME,
                    System.Threading.CancellationToken.None,
                    dataStore
                );
            }

            // A token issued at time T with 3600 seconds expires at T plus one hour; when
            // ExpiresInSeconds is null the default of 0 makes it count as expired at once.
            DateTime vencimiento = credential.Token.IssuedUtc.AddSeconds(credential.Token.ExpiresInSeconds.GetValueOrDefault());
            if (DateTime.UtcNow >= vencimiento)
            {
                // RefreshTokenAsync returns false when the refresh fails; the stale token file is
                // then deleted and authorization is repeated against the emptied store.
                if (!await credential.RefreshTokenAsync(System.Threading.CancellationToken.None))
                {
                    // Eliminar el token actual
                    if (File.Exists(tokenFilePath)) File.Delete(tokenFilePath);

                    // Intentar obtener un nuevo token
                    using (var refreshStream = new FileStream(CredentialsPath, FileMode.Open, FileAccess.Read))
                    {
                        var refreshedClientSecrets = Google.Apis.Auth.OAuth2.GoogleClientSecrets.FromStream(refreshStream).Secrets;

                        var dataStore = new Google.Apis.Util.Store.FileDataStore(TokenPath, true);

                        credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                            refreshedClientSecrets,
                            Scopes,
                            SMTP_USERNAME,
                            System.Threading.CancellationToken.None,
                            dataStore);
                    }
                }
            }

            return credential;
        }
        catch (Exception ex)
        {
            throw new Exception("Error al obtener credenciales OAuth: " + ex.Message, ex);
        }
    }

    /// <summary>
    /// Resolves the app-relative path with MapPath and replaces each literal placeholder, so "Hola
    /// {{Nombre}}" with Nombre "Ana" becomes "Hola Ana"; a null value removes its placeholder, and
    /// a placeholder absent from the file changes nothing.
    /// </summary>
    private static string ObtenerPlantillaHTML(CorreoPersonalizado correoPersonalizado, string rutaPlantilla)
    {
        // Obtener ruta completa
        string rutaCompleta = System.Web.Hosting.HostingEnvironment.MapPath(rutaPlantilla);

        // Leer plantilla original
        string plantilla = System.IO.File.ReadAllText(rutaCompleta);

        // Reemplazar variables en la plantilla
        plantilla = plantilla
            .Replace("{{Nombre}}", correoPersonalizado.Nombre)
            .Replace("{{LugarTrabajo}}", correoPersonalizado.LugarTrabajo)
            .Replace("{{Firma}}", correoPersonalizado.Firma)
            .Replace("{{DirigidoA}}", correoPersonalizado.DirigidoA)
            .Replace("{{DireccionFirma}}", correoPersonalizado.DireccionFirma)
            .Replace("{{Fecha}}", correoPersonalizado.Fecha)
            .Replace("{{Hora}}", correoPersonalizado.Hora)
            .Replace("{{LinkUrl}}", correoPersonalizado.LinkUrl);

        return plantilla;
    }


    /// <summary>
    /// Same message and SMTP steps as the template path, but the caller supplies the finished HTML
    /// and the work runs synchronously, with failures wrapped once and their inner exception kept.
    /// </summary>
    public static void EnviarCorreoPersonalizadoConCuerpoDirecto(CorreoPersonalizado correoPersonalizado, string cuerpoHtml)
    {
        try
        {
            MimeMessage message = new MimeMessage();
            message.From.Add(new MailboxAddress("Sistema", SMTP_USERNAME));
            message.To.Add(new MailboxAddress(correoPersonalizado.Nombre, correoPersonalizado.DestinatarioEmail));
            message.Subject = correoPersonalizado.TituloCorreo;

            var bodyBuilder = new BodyBuilder { HtmlBody = cuerpoHtml };
            message.Body = bodyBuilder.ToMessageBody();

            // Blocks on the credential lookup the same way the synchronous template sender blocks
            // on the whole send.
            UserCredential credential = System.Threading.Tasks.Task.Run(() => ObtenerCredencialOAuthAsync()).GetAwaiter().GetResult();

            using (var client = new SmtpClient())
            {
                client.SslProtocols = SslProtocols.Tls12;

                client.Connect(SMTP_HOST, SMTP_PORT, SecureSocketOptions.StartTls);

                var oauth2 = new SaslMechanismOAuth2(SMTP_USERNAME, credential.Token.AccessToken);
                client.Authenticate(oauth2);

                client.Send(message);
                client.Disconnect(true);
            }
        }
        catch (Exception ex)
        {
            throw new Exception("Error al enviar correo: " + ex.Message, ex);
        }
    }
}
