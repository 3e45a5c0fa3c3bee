/*
 * Contract for an evaluation that computes a double result from a ReglamentoEvaluacion.
 */
using System.Web;
using Nova.Libraries;


namespace Nova.Models
{
    internal interface IEvaluar
    {
        double Evaluar(ReglamentoEvaluacion c);
    }

}
