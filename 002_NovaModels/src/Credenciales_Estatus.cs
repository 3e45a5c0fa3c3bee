/*
 * Lookup entity pairing a short status id with its status text.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Estatus
    {
        public short IdCredencialesEstatus { get; set; }
        public string Estatus { get; set; }
    }
}
