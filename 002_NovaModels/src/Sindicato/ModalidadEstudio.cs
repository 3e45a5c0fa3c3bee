namespace Nova.Models.Sindicato
{
    /// <summary>
    /// IdModalidadEstudio del catálogo Catalogos_ctModalidadEstudio.
    /// </summary>
    public enum ModalidadEstudio
    {
        // Las consultas fijan 0 oficinas centrales, 1 plantel, 2 EMSAD; tutorías es supuesto.
        Tutorias = 3
    }
}
