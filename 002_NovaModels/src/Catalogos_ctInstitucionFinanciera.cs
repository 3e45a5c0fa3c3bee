/*
 * Maps a financial institution row with a short key, a name, a required group key and a
 * ClaveSatBancos string. It links to one Catalogos_ctInstitucionFinancieraGrupo and to three
 * collections of dependent rows, which the constructor creates empty. A second partial declaration
 * applies a metadata class through MetadataType.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
    public partial class Catalogos_ctInstitucionFinanciera
    {

        public Catalogos_ctInstitucionFinanciera()
        {

            this.Kardex_stTrabajadorCuentas = new HashSet<Kardex_stTrabajadorCuentas>();
            // A second set of Kardex_stTrabajadorCuentas; the two sets hold separate relationships
            // to the same entity type, told apart only by the suffix.
            this.Kardex_stTrabajadorCuentas1 = new HashSet<Kardex_stTrabajadorCuentas>();
            this.Pensiones_stPensionesTrabajador = new HashSet<Pensiones_stPensionesTrabajador>();

        }


        public short IdInstitucionFinanciera { get; set; }

        public string InstitucionFinanciera { get; set; }

        /// <summary>
        /// Required, so every institution belongs to a group; the group's
        /// Catalogos_ctInstitucionFinanciera collection holds the reverse side.
        /// </summary>
        public short IdInstitucionFinancieraGrupo { get; set; }

        public string ClaveSatBancos { get; set; }



        public virtual Catalogos_ctInstitucionFinancieraGrupo Catalogos_ctInstitucionFinancieraGrupo { get; set; }

        public virtual ICollection<Kardex_stTrabajadorCuentas> Kardex_stTrabajadorCuentas { get; set; }

        public virtual ICollection<Kardex_stTrabajadorCuentas> Kardex_stTrabajadorCuentas1 { get; set; }

        public virtual ICollection<Pensiones_stPensionesTrabajador> Pensiones_stPensionesTrabajador { get; set; }
    }

    [MetadataType(typeof(Catalogos_ctInstitucionFinancieraMetaData))]
    public partial class Catalogos_ctInstitucionFinanciera
    {
    }
}
