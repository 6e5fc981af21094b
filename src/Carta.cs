using UnityEngine;

/// <summary>
/// One card: its cost in the four resources, what it adds to or takes from each side's resources,
/// the turns its deck slot waits after a play and how far it swings the meter.
/// </summary>
public class Carta {

	public Texture2D image;
	public bool signature;

	public int custaVermelho, custaVerde, custaAzul, custaAmarelo;
	public int selfVermelho, selfVerde, selfAzul, selfAmarelo;
	public int enemyVermelho, enemyVerde, enemyAzul, enemyAmarelo;

	public int turnosRefreshMinimo, turnosRefreshMaximo;
	public int influenciaMinima, influenciaMaxima;
}
