/*
 * Record for one ctPersonal that also points to ctPersonalNivelEstudio and
 * ctPersonalSituacionAcademica through nullable short Ids, each paired with a navigation property.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPersonalFormacionAcademica
    {
        public int IdPersonalFormacionAcademica { get; set; }
        public int IdPersonal { get; set; }
        public Nullable<short> IdPersonalNivelEstudio { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// IdPersonalInstitucion and IdPersonalDocumentoAval have no navigation property here, so
        /// they stay plain numbers on this class.
        /// </summary>
        public Nullable<short> IdPersonalInstitucion { get; set; }
        public Nullable<System.DateTime> FechaTitulacion { get; set; }
        public Nullable<short> IdPersonalSituacionAcademica { get; set; }
        public Nullable<short> IdPersonalDocumentoAval { get; set; }
        public string NoCedula { get; set; }
    
        public virtual ctPersonal ctPersonal { get; set; }
        public virtual ctPersonalNivelEstudio ctPersonalNivelEstudio { get; set; }
        public virtual ctPersonalSituacionAcademica ctPersonalSituacionAcademica { get; set; }
    }
}
