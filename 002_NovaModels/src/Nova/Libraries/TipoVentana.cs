/*
 * Three window kinds: modal dialog, normal dialog or embedded HTML, numbered 0 to 2.
 */
using System.Web;

namespace Nova.Libraries
{
    public enum TipoVentana
    {
        DialogoModal,
        DialogoNormal,
        EmbebidaHTML
    }
}
