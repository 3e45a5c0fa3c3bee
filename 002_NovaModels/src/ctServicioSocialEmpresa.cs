/*
 * Row of name, address and responsible-person strings, plus an optional link to a
 * ctTipoDependencia. The reverse collection of these rows lives on ctTipoDependencia.
 */
namespace Nova.Models
{
    using System;
    
    public partial class ctServicioSocialEmpresa
    {
        public short IdServicioSocialEmpresa { get; set; }
        public string Nombre { get; set; }
        public string Calle { get; set; }
        public string Numero { get; set; }
        public string Colonia { get; set; }
        public string NombreResponsable { get; set; }
        public string ApPaternoResponsable { get; set; }
        public string ApMaternoResponsable { get; set; }
        /// <summary>
        /// IdTipoDependencia is nullable, so a row may exist with no ctTipoDependencia attached.
        /// </summary>
        public Nullable<short> IdTipoDependencia { get; set; }
        public string Estado { get; set; }
        public string Municipio { get; set; }
        public string Localidad { get; set; }
    
        public virtual ctTipoDependencia ctTipoDependencia { get; set; }
    }
}
