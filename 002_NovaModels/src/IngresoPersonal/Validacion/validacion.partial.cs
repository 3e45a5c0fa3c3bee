/*
 * Attaches the empty Kardex_CitasContratacionMetaData class as data-annotation metadata for
 * Kardex_CitasContratacion, which adds no validation rules yet.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models.IngresoPersonal.Validacion
{
    [MetadataType(typeof(Kardex_CitasContratacionMetaData))]
    public class Kardex_CitasContratacion
    {
    }

    public class Kardex_CitasContratacionMetaData
    {
    }
}
