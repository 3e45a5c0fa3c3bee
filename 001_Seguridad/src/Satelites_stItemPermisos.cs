namespace Seguridad
{
    using System;
    
    /// <summary>
    /// States through AccesoPermitido whether one IdRole may reach one IdItem, with an optional
    /// IdPermiso.
    /// </summary>
    public class Satelites_stItemPermisos
    {
        public int ItemPermiso { get; set; }
        public short IdItem { get; set; }
        public Nullable<short> IdPermiso { get; set; }
        public short IdRole { get; set; }
        public bool AccesoPermitido { get; set; }

        public virtual Satelites_ctItems Satelites_ctItems { get; set; }
    }
}
