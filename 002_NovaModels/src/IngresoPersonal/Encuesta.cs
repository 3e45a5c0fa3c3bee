namespace Nova.Models.IngresoPersonal
{
    /// <summary>
    /// Encuestas del proceso de contratación (IdKardexEncuesta de Kardex_KardexEncuesta).
    /// </summary>
    public enum Encuesta
    {
        // Supuesto: el código solo fija el 3 (la de satisfacción).
        AdicionalesContrato = 1,
        SatisfaccionContratacion = 3
    }
}
