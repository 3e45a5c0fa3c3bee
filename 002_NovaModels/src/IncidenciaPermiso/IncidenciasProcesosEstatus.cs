/*
 * Status values for incidence processes, numbered from 1: reviewed, authorized, closed.
 */
namespace Nova.Models.IncidenciaPermiso
{
    public enum IncidenciasProcesosEstatus
    {
        REVISADO = 1,
        AUTORIZADO = 2,
        CERRADO = 3
    }
}
