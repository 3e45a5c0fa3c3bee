/*
 * Maps a payment method row with a byte key and a name, and links it to worker accounts and
 * payroll templates that use it. A second partial declaration applies a metadata class through
 * MetadataType.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
    public partial class Catalogos_ctFormaDePago
    {

        public Catalogos_ctFormaDePago()
        {

            // Both collections start empty so new instances never expose null.
            this.Kardex_stTrabajadorCuentas = new HashSet<Kardex_stTrabajadorCuentas>();
            this.Nomina_ctPlantillaNomina = new HashSet<Nomina_ctPlantillaNomina>();

        }


        /// <summary>
        /// A byte key, so only the values 0 to 255 are possible, which allows at most 256 payment
        /// methods.
        /// </summary>
        public byte IdFormaDePago { get; set; }

        public string FormaDePago { get; set; }



        public virtual ICollection<Kardex_stTrabajadorCuentas> Kardex_stTrabajadorCuentas { get; set; }

        public virtual ICollection<Nomina_ctPlantillaNomina> Nomina_ctPlantillaNomina { get; set; }
    }

    [MetadataType(typeof(Catalogos_ctFormaDePagoMetaData))]
    public partial class Catalogos_ctFormaDePago
    {

    }
}
