/*
 * Time clock area with an integer key, tied to a short organic-structure id.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorAreas
    {
        public int IdRelojChecadorAreas { get; set; }
        public short IdEstructuraOrganica { get; set; }
    }
}
