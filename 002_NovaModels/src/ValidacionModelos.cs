/*
 * Base class for model validators. Each ValidaModelo overload is virtual and, unless a subclass
 * overrides it, returns the shared parenresult. ResultadoValidacion carries an IsValid flag and a
 * message.
 */
using System.Web;

namespace Nova.Models
{
    public class ValidacionModelos
    {
        #region Propiedades
        /// <summary>
        /// The single object returned by every overload that is not overridden.
        /// </summary>
        public ResultadoValidacion parenresult = new ResultadoValidacion();
        // Resultado que llenan las subclases en sus ValidaModelo
        public ResultadoValidacion resultado = new ResultadoValidacion();
        #endregion

        #region Metodos
        public virtual ResultadoValidacion ValidaModelo()
        {
            // Returns the same instance on every call, so a caller that changes it changes what
            // later calls see.
            return parenresult;
        }
        public virtual ResultadoValidacion ValidaModelo(int id)
        {
            return parenresult;
        }
        public virtual ResultadoValidacion ValidaModelo(System.DateTime fecha,int id)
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
            /// Defaults to valid, so a result that nothing has set still passes. The message shows
            /// that no check filled it in.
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
