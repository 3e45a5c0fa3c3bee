namespace Seguridad
{
    using System;
    
    /// <summary>
    /// A role within one application, with a name and description, optional PeriodoPrueba,
    /// FechaCaducidad and Privado values, a required short IdRolePadre and a Grupo text.
    /// </summary>
    public class Satelites_ctRole
    {
        public short IdRole { get; set; }
        public short IdAplicacion { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public Nullable<bool> PeriodoPrueba { get; set; }
        public Nullable<System.DateTime> FechaCaducidad { get; set; }
        public Nullable<bool> Privado { get; set; }
        public short IdRolePadre { get; set; }
        public string Grupo { get; set; }

        public virtual Satelites_ctAplicacion Satelites_ctAplicacion { get; set; }
    }
}
