/*
 * An entity that stores raw photo bytes for one IdKardex, with a loadable reference to that
 * personal-data record.
 */
namespace Nova.Models
{
    public class Kardex_ctDatosPersonalesFotografias
    {
        public int IdKardexFotografia { get; set; }
        public int IdKardex { get; set; }
        public byte[] Fotografia { get; set; }
    
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
