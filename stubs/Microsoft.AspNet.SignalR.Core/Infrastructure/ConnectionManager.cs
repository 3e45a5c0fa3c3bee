// Marcador del administrador de conexiones de SignalR: contexto de un concentrador por su tipo.
namespace Microsoft.AspNet.SignalR.Infrastructure
{
    public class ConnectionManager
    {
        public HubContext GetHubContext<T>() where T : Hub
        {
            return new HubContext();
        }
    }
}
