// Marcador del contexto de un concentrador de SignalR: sus clientes.
namespace Microsoft.AspNet.SignalR.Infrastructure
{
    public class HubContext
    {
        private readonly HubClients clientes = new HubClients();

        public HubClients Clients
        {
            get { return clientes; }
        }
    }
}
