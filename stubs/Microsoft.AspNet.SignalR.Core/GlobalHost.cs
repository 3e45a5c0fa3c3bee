// Marcador de Microsoft.AspNet.SignalR.GlobalHost: da el administrador de conexiones.
using Microsoft.AspNet.SignalR.Infrastructure;

namespace Microsoft.AspNet.SignalR
{
    public static class GlobalHost
    {
        private static readonly ConnectionManager administrador = new ConnectionManager();

        public static ConnectionManager ConnectionManager
        {
            get { return administrador; }
        }
    }
}
