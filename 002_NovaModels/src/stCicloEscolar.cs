/*
 * Sets the start and end dates of a school cycle for a study modality, with rptInicio and
 * rptTermino as text forms of them.
 */
namespace Nova.Models
{
    using System;
    
    public class stCicloEscolar
    {
        public short IdModalidadEstudio { get; set; }
        public short IdCicloEscolar { get; set; }
        public System.DateTime Inicio { get; set; }
        public System.DateTime Termino { get; set; }
        public string rptInicio { get; set; }
        public string rptTermino { get; set; }
    
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        /// <summary>
        /// Two ctCicloescolar references exist, and which key each follows is configured outside
        /// this class.
        /// </summary>
        public virtual ctCicloescolar ctCicloescolar1 { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
    }
}
