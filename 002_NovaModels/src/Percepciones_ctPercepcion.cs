namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_ctPercepcion
    {
        public short IdPercepcion { get; set; }
        public bool EsGravable { get; set; }
        public bool EsPrevisionSocial { get; set; }
        public string Percepcion { get; set; }
    }
}
