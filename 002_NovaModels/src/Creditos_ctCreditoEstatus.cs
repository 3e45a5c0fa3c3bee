/*
 * Lookup entity pairing an int credit status id with its text.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Creditos_ctCreditoEstatus
    {
        public int IdCreditoEstatus { get; set; }
        public string CreditoEstatus { get; set; }
    }
}
