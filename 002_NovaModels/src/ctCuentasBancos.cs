/*
 * Holds an account number string with the key of its ctBanco and a reference to that record.
 */
namespace Nova.Models
{
    public class ctCuentasBancos
    {
        public short IdCuenta { get; set; }
        public short IdBanco { get; set; }
        public string Numero { get; set; }

        public virtual ctBanco ctBanco { get; set; }
    }
}
