/*
 * A flat record of one entry: user id and timestamp, process and description, earlier and new
 * values as text, IP address, host name, transaction, cycle and text ids.
 */
using System;
namespace Nova.Models
{
    public class bitUsuarios
    {
        public int IdUsuario { get; set; }
        public DateTime Fecha { get; set; }
        public string Proceso { get; set; }
        public string Descripcion { get; set; }
        public string ValoresAnteriores { get; set; }
        public string ValoresNuevos { get; set; }
        public string IPAddress { get; set; }
        public string HostName { get; set; }
        public string Transaccion { get; set; }
        public short IdCicloEscolar { get; set; }
        /// <summary>
        /// CampoId and Id are strings, so keys of any type must be turned into text before they are
        /// stored.
        /// </summary>
        public string CampoId { get; set; }
        public string Id { get; set; }
    }
}
