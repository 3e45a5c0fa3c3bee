// Marcador de los clientes de un concentrador de SignalR. Sin punto de conexión no hay navegadores
// conectados: cualquier llamada a All (p. ej. All.ReceiveChartData(...)) no envía nada.
using System.Dynamic;
using System.Threading.Tasks;

namespace Microsoft.AspNet.SignalR.Infrastructure
{
    public class HubClients
    {
        private readonly dynamic todos = new SinConexiones();

        public dynamic All
        {
            get { return todos; }
        }

        private class SinConexiones : DynamicObject
        {
            public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
            {
                result = Task.FromResult<object>(null);
                return true;
            }
        }
    }
}
