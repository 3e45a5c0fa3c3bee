/*
 * Holds a short key, the Percepcion text and bool flags. EsVariable is the only nullable flag, so
 * it can be true, false or unset.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_ctPercepcion
    {
        public short IdPercepcion { get; set; }
        public bool EsGravable { get; set; }
        public bool EsImprimible { get; set; }
        public bool EsPrevisionSocial { get; set; }
        public Nullable<bool> EsVariable { get; set; }
        public bool EsVigente { get; set; }
        public string Percepcion { get; set; }
        public bool TratamientoEspecialIncapacidadesSueldoIsr { get; set; }
    }
}
