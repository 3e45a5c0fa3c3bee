/*
 * Three icon kinds, numbered 0 to 2 in declared order.
 */
using System.Web;

namespace Nova.Libraries
{
    public enum TipoIcono
    {
        aviso,
        campana,
        descarga
    }
}
