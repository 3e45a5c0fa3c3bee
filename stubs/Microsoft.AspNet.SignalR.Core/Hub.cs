// Marcador de Microsoft.AspNet.SignalR.Hub: base de los concentradores de la aplicación.
// El paquete real no arranca en Mono sin OWIN (no disponible); aquí no hay punto de conexión.
namespace Microsoft.AspNet.SignalR
{
    public abstract class Hub
    {
    }
}
