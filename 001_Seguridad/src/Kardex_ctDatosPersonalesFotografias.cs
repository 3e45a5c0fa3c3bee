namespace Seguridad
{
    /// <summary>
    /// One photograph stored as raw bytes and tied to a person record by IdKardex.
    /// </summary>
    public class Kardex_ctDatosPersonalesFotografias
    {
        public int IdKardexFotografia { get; set; }
        public int IdKardex { get; set; }
        public byte[] Fotografia { get; set; }

        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
