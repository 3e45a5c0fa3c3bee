// Marcador del cliente del servicio estatal de pagos "Siox" (no se reconstruye): responde siempre
// "sin pago". La dirección del servicio se lee de appSettings "SioxEndpoint".
using System;
using System.Configuration;

namespace Siox
{
    public class NorrolioClient
    {
        private string direccion;

        public void Open()
        {
            direccion = ConfigurationManager.AppSettings["SioxEndpoint"] ?? "http://localhost/siox";
        }

        // Sin presupuesto: cadena vacía, que el llamador trata como "ningún servicio cotizado".
        public string presupuesto(string[] servicios)
        {
            return "";
        }

        // Sin línea de captura: el servicio no está, como un cliente que no lo alcanza.
        public string genera_linea(string nombre, string domicilio, string curp, string campos, string extra1, string extra2, string[] servicios)
        {
            throw new InvalidOperationException("El servicio de pagos no está disponible en " + (direccion ?? "(sin abrir)") + "; no se generó línea de captura.");
        }
    }
}
