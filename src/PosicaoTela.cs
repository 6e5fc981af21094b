/// <summary>
/// Enum of four named values; unset fields default to the first.
/// </summary>
public enum PosicaoTela
{
    /// <summary>
    /// Listed first, so it is 0.
    /// </summary>
    inferiorDireito,
    inferiorEsquerdo,
    superiorDireito,
    superiorEsquerdo
}
