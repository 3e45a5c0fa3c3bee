namespace Nova.Models
{
    /// <summary>
    /// Base for model checks. Any overload a subclass doesn't override returns parenresult, which
    /// reports valid.
    /// </summary>
    public class ValidacionModelos
    {
        /// <summary>
        /// All three base overloads return this same instance, so a change one caller makes is seen
        /// by the next.
        /// </summary>
        public ResultadoValidacion parenresult = new ResultadoValidacion();

        /// <summary>
        /// Clase que se usara para regresar al valor del metodo.
        /// </summary>
        public class ResultadoValidacion
        {
            public bool IsValid { get; set; }

            public string Mensaje { get; set; }

            public ResultadoValidacion()
            {
                IsValid = true;
                Mensaje = "METHOD NOT IMPLEMENTED";
            }
        }

        public virtual ResultadoValidacion ValidaModelo()
        {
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

    }
}
