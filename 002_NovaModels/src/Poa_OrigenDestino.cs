/*
 * A travel origin-destination entry with a name, an integer tariff and an optional year. Its
 * travel rows link back to it, and validation attributes come from the class named in
 * MetadataType.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(Poa_OrigenDestinoMetaData))]
    public class Poa_OrigenDestino
    {
        public Poa_OrigenDestino()
        {
            this.Poa_ViaticosPasajes = new HashSet<Poa_ViaticosPasajes>();
        }

        public short IdOrigenDestino { get; set; }
        public string OrigenDestino { get; set; }
        public int Tarifa { get; set; }
        /// <summary>
        /// Nullable, so an entry can exist without a year.
        /// </summary>
        public Nullable<short> Año { get; set; }

        public virtual ICollection<Poa_ViaticosPasajes> Poa_ViaticosPasajes { get; set; }
    }
}
