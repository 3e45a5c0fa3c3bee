/*
 * A flat record keyed by IdPersonalCiclo. Every other Id is a nullable int, and there are no
 * navigation properties, so related rows are reached only by looking these Ids up elsewhere.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPersonalCiclo
    {
        public int IdPersonalCiclo { get; set; }
        public Nullable<int> IdCicloEscolar { get; set; }
        public Nullable<int> IdPersonal { get; set; }
        public Nullable<int> IdCampus { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Nombre { get; set; }
        public string Curp { get; set; }
        public Nullable<System.DateTime> FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public Nullable<int> IdPersonalFuncion { get; set; }
        public Nullable<int> IdPuesto { get; set; }
        public Nullable<int> IdNivelEstudio { get; set; }
        public string NombreCarreraMaestria { get; set; }
        public Nullable<int> IdCampoFormacionAcademica { get; set; }
        public Nullable<int> IdEstatusEstudios { get; set; }
        public string Cedula { get; set; }
        public string ActividadesComplementarias { get; set; }
        public Nullable<bool> SinAntecendenteEscolar { get; set; }
        public string Observaciones { get; set; }
        /// <summary>
        /// TipoInicioFin is a nullable int with no enumeration type behind it, so this class places
        /// no limit on its values.
        /// </summary>
        public Nullable<int> TipoInicioFin { get; set; }
        public Nullable<bool> Provicional { get; set; }
        public Nullable<bool> Vigente { get; set; }
        /// <summary>
        /// FechaModificacion is nullable, so a row may carry no modification time. The class never
        /// sets it itself.
        /// </summary>
        public Nullable<System.DateTime> FechaModificacion { get; set; }
    }
}
