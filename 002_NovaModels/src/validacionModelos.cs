using System.Web;

namespace Nova.Models
{
    /// <summary>
    /// Base for model validators; each overload returns a shared result until a subclass overrides
    /// it.
    /// </summary>
    public class validacionModelos
    {
        #region Propiedades
        public ResultadoValidacion parenresult = new ResultadoValidacion();
        #endregion

        #region Metodos
        public virtual ResultadoValidacion ValidaModelo()
        {
            return parenresult;
        }
        public virtual ResultadoValidacion ValidaModelo(int id)
        {
            return parenresult;
        }
        public virtual ResultadoValidacion ValidaModelo(object objeto)
        {
            return parenresult;
        }
        public virtual ResultadoValidacion ValidaModelo(string cadena)
        {
            return parenresult;
        }
        public virtual ResultadoValidacion ValidaModelo(HttpPostedFileBase img , string path)
        {
            return parenresult;
        }
        #endregion

        #region Clases
        public class ResultadoValidacion
        {
            #region Constructores
            /// <summary>
            /// Defaults to valid, so an override that never sets IsValid lets the model pass.
            /// </summary>
            public ResultadoValidacion()
            {
                IsValid = true;
                Mensaje = "METHOD NOT IMPLEMENTED";
            }
            #endregion
            #region Propiedades  
            public bool IsValid { get; set; }
            public string Mensaje { get; set; }
            #endregion
        }
        #endregion
    }
}
