/*
 * Links a convocatoria to a kardex record by their int ids and exposes a Kardex_ctDatosPersonales
 * reference beside them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Nova.Models
{
    public class spd_stConvocatoriaKardex
    {
        public int IdConvocatoriaKardex { get; set; }
        public int IdConvocatoria { get; set; }
        public int IdKardex { get; set; }
    
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
