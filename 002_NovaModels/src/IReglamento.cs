using System.Data.SqlClient;
using Nova.Libraries;


namespace Nova.Models
{
    internal interface IReglamento
    {
        // Cada implementación de la Evaluación,
        // debe sobre escribir los métodos para aplicar reglas
        void Evaluar(ReglamentoEvaluacion c);
        /// <summary>
        /// Builds the rules an implementation later applies in Evaluar.
        /// </summary>
        void CrearReglas(ReglamentoEvaluacion c);
        /// <summary>
        /// rptdecimales is optional and defaults to 0.
        /// </summary>
        decimal FormatearPromedio(decimal promedio,TipoPromedio tipo, int rptdecimales=0);
        decimal Truncate(decimal pImporte, int pNumDecimales);
    }
}
