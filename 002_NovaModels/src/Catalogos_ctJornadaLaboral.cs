/*
 * Maps a work shift row with a short key, a name, maximum and minimum hours as shorts, and a
 * report order. It links to hourly cost rows and to categories. A second partial declaration
 * applies a metadata class through MetadataType.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
    public partial class Catalogos_ctJornadaLaboral
    {

        public Catalogos_ctJornadaLaboral()
        {

            this.Plazas_ctCostoHoraJornada = new HashSet<Plazas_ctCostoHoraJornada>();
            this.Plazas_ctCategoria = new HashSet<Plazas_ctCategoria>();
        }


        public short IdJornadaLaboral { get; set; }

        public string JornadaLaboral { get; set; }

        /// <summary>
        /// HorasMaximo and HorasMinimo are both plain shorts; this class does not check how they
        /// compare.
        /// </summary>
        public short HorasMaximo { get; set; }

        public short HorasMinimo { get; set; }

        /// <summary>
        /// A non-nullable short, so every row carries an order value.
        /// </summary>
        public short OrdenReporte { get; set; }



        public virtual ICollection<Plazas_ctCostoHoraJornada> Plazas_ctCostoHoraJornada { get; set; }

        public virtual ICollection<Plazas_ctCategoria> Plazas_ctCategoria { get; set; }
    }

    [MetadataType(typeof(Catalogos_ctJornadaLaboralMetaData))]
    public partial class Catalogos_ctJornadaLaboral
    {

    }
}
