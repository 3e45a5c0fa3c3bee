namespace Nova.Models
{
    using System.Collections.Generic;
    
    /// <summary>
    /// Catalog entry with an IdConfiguracion key and a Fondo text, linked to organic-structure
    /// section-responsible entries. The constructor starts that collection as an empty HashSet, so
    /// it can be used immediately.
    /// </summary>
    public class ArchivoConcentracion_ctConfiguracion
    {
        public ArchivoConcentracion_ctConfiguracion()
        {
            this.ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable = new HashSet<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable>();
        }
    
        public int IdConfiguracion { get; set; }
        public string Fondo { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable> ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable { get; set; }
    }
}
