/*
 * Stores one value of a catalog property, as the string Valor, for a specific device model by
 * joining MstctPropiedadTI and MstMarcaModeloDispositivo.
 */
namespace Nova.Models
{
    public partial class MstPropiedadDispositivo
    {
        public int IdPropiedadDispositivo { get; set; }
        public int IdPropiedadTI { get; set; }
        public string Valor { get; set; }
        public int IdMarcaModeloDispositivo { get; set; }
    
        public virtual MstctPropiedadTI MstctPropiedadTI { get; set; }
        public virtual MstMarcaModeloDispositivo MstMarcaModeloDispositivo { get; set; }
    }
}
