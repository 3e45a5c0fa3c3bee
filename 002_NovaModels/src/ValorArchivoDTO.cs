/*
 * Plain pair of 32-bit integers, Id and Valor, with no behavior.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class ValorArchivoDTO
    {
        public Int32 Id { get; set; }
        public Int32 Valor { get; set; }
    }
}
