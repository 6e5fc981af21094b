using UnityEngine;

/// <summary>
/// Every card of the game, by index, and the deck chosen in the start scene (card indexes, read by
/// the match). The first cards cost nothing and fill their own colour; the costly ones swing the
/// meter harder or take the enemy's resources; the last four are signature cards.
/// </summary>
public static class AllCards {

	public static int[] currentDeck;

	public static Carta[] carta = {
		new Carta { image = new Texture2D(105, 170) { name = "Brasa" }, selfVermelho = 3, turnosRefreshMinimo = 1, turnosRefreshMaximo = 1, influenciaMaxima = 1 },
		new Carta { image = new Texture2D(105, 170) { name = "Broto" }, selfVerde = 2, turnosRefreshMinimo = 1, turnosRefreshMaximo = 2, influenciaMaxima = 1 },
		new Carta { image = new Texture2D(105, 170) { name = "Gota" }, selfAzul = 2, turnosRefreshMinimo = 1, turnosRefreshMaximo = 2, influenciaMaxima = 1 },
		new Carta { image = new Texture2D(105, 170) { name = "Faisca" }, selfAmarelo = 2, turnosRefreshMinimo = 1, turnosRefreshMaximo = 2, influenciaMaxima = 1 },
		new Carta { image = new Texture2D(105, 170) { name = "Fagulha" }, selfVermelho = 1, selfAmarelo = 1, turnosRefreshMinimo = 1, turnosRefreshMaximo = 1, influenciaMinima = 2, influenciaMaxima = 2 },
		new Carta { image = new Texture2D(105, 170) { name = "Orvalho" }, selfVerde = 1, selfAzul = 1, turnosRefreshMinimo = 1, turnosRefreshMaximo = 1, influenciaMinima = 1, influenciaMaxima = 1 },
		new Carta { image = new Texture2D(105, 170) { name = "Chama" }, custaVermelho = 2, turnosRefreshMinimo = 2, turnosRefreshMaximo = 3, influenciaMinima = 2, influenciaMaxima = 3 },
		new Carta { image = new Texture2D(105, 170) { name = "Raiz" }, custaVerde = 2, enemyVerde = -2, turnosRefreshMinimo = 2, turnosRefreshMaximo = 3, influenciaMinima = 1, influenciaMaxima = 2 },
		new Carta { image = new Texture2D(105, 170) { name = "Onda" }, custaAzul = 2, turnosRefreshMinimo = 2, turnosRefreshMaximo = 3, influenciaMinima = 2, influenciaMaxima = 3 },
		new Carta { image = new Texture2D(105, 170) { name = "Relampago" }, custaAmarelo = 2, enemyAmarelo = -2, turnosRefreshMinimo = 2, turnosRefreshMaximo = 3, influenciaMinima = 1, influenciaMaxima = 2 },
		new Carta { image = new Texture2D(105, 170) { name = "Incendio" }, custaVermelho = 3, custaAmarelo = 1, turnosRefreshMinimo = 3, turnosRefreshMaximo = 4, influenciaMinima = 3, influenciaMaxima = 4 },
		new Carta { image = new Texture2D(105, 170) { name = "Floresta" }, custaVerde = 3, custaAzul = 1, selfVerde = 1, turnosRefreshMinimo = 3, turnosRefreshMaximo = 4, influenciaMinima = 2, influenciaMaxima = 4 },
		new Carta { image = new Texture2D(105, 170) { name = "Mare" }, custaAzul = 3, enemyAzul = -3, turnosRefreshMinimo = 3, turnosRefreshMaximo = 4, influenciaMinima = 2, influenciaMaxima = 3 },
		new Carta { image = new Texture2D(105, 170) { name = "Tempestade" }, custaAmarelo = 3, custaAzul = 1, enemyVermelho = -2, enemyAmarelo = -2, turnosRefreshMinimo = 3, turnosRefreshMaximo = 4, influenciaMinima = 2, influenciaMaxima = 3 },
		new Carta { image = new Texture2D(105, 170) { name = "Eclipse" }, custaVermelho = 2, custaVerde = 2, turnosRefreshMinimo = 3, turnosRefreshMaximo = 4, influenciaMinima = 3, influenciaMaxima = 5 },
		new Carta { image = new Texture2D(105, 170) { name = "Aurora" }, custaAzul = 2, custaAmarelo = 2, selfVermelho = 2, selfVerde = 2, turnosRefreshMinimo = 2, turnosRefreshMaximo = 3, influenciaMinima = 1, influenciaMaxima = 2 },
		new Carta { image = new Texture2D(105, 170) { name = "Fenix" }, signature = true, custaVermelho = 4, custaAmarelo = 2, turnosRefreshMinimo = 4, turnosRefreshMaximo = 5, influenciaMinima = 5, influenciaMaxima = 6 },
		new Carta { image = new Texture2D(105, 170) { name = "Hidra" }, signature = true, custaVerde = 4, custaAzul = 2, enemyVerde = -3, enemyAzul = -3, turnosRefreshMinimo = 4, turnosRefreshMaximo = 5, influenciaMinima = 4, influenciaMaxima = 5 },
		new Carta { image = new Texture2D(105, 170) { name = "Leviata" }, signature = true, custaAzul = 5, turnosRefreshMinimo = 5, turnosRefreshMaximo = 5, influenciaMinima = 6, influenciaMaxima = 6 },
		new Carta { image = new Texture2D(105, 170) { name = "Tita" }, signature = true, custaVermelho = 2, custaVerde = 2, custaAzul = 2, custaAmarelo = 2, enemyVermelho = -2, enemyVerde = -2, enemyAzul = -2, enemyAmarelo = -2, turnosRefreshMinimo = 4, turnosRefreshMaximo = 6, influenciaMinima = 5, influenciaMaxima = 7 },
	};
}
