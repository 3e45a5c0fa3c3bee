/*
 * Account record for a trabajador, holding the institution, forma de pago, tipo de cuenta,
 * NumeroCuenta and an EsVigente flag, with the dispersion rows that reference it.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Validation and display attributes for these properties come from
    /// Kardex_stTrabajadorCuentasMetaData through MetadataType.
    /// </summary>
    [MetadataType(typeof(Kardex_stTrabajadorCuentasMetaData))]
    public class Kardex_stTrabajadorCuentas
    {
        public Kardex_stTrabajadorCuentas()
        {
            // The dispersion collection starts empty, so rows can be attached before the account
            // is saved.
            this.Nomina_DispersionTrabajador = new HashSet<Nomina_DispersionTrabajador>();
        }
    
        /// <summary>
        /// The key is a short, which caps positive ids at 32,767.
        /// </summary>
        public short IdTrabajadorCuentas { get; set; }
        public short IdInstitucionFinanciera { get; set; }
        public int IdTrabajador { get; set; }
        public byte IdFormaDePago { get; set; }
        public bool EsVigente { get; set; }
        /// <summary>
        /// NumeroCuenta is held as a string, so leading zeros and long account numbers keep their
        /// digits as typed.
        /// </summary>
        public string NumeroCuenta { get; set; }
        public int IdTipoCuentaPago { get; set; }
    
        public virtual Catalogos_ctFormaDePago Catalogos_ctFormaDePago { get; set; }
        public virtual Catalogos_ctInstitucionFinanciera Catalogos_ctInstitucionFinanciera { get; set; }
        public virtual Catalogos_ctInstitucionFinanciera Catalogos_ctInstitucionFinanciera1 { get; set; }
        public virtual Catalogos_ctTipoCuentaPago Catalogos_ctTipoCuentaPago { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual ICollection<Nomina_DispersionTrabajador> Nomina_DispersionTrabajador { get; set; }
    }
}
