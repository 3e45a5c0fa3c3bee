/*
 * Four message kinds (error, information, warning, success), numbered 0 to 3.
 */
using System.Web;

namespace Nova.Libraries
{
    public enum TipoMensaje
    {
        Error,
        Information,
        Warning,
        Success,
    };
}
