/*
 * Drives one player process at a time through the start scene by sending commands and waiting for
 * screen text, sounds and the saved settings file. Each test names its own player, so each gets
 * its own settings file. Tests that seed DeckCompleto start with a saved full deck, and the others
 * start with none. Two tests reopen a player under the same name to check what survives a restart.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Jobs 1 to 5: the start scene, driven through the player's commands.</summary>
public class CenaInicialTests
{
	/// <summary>
	/// Sixteen card indices, written after "deck4=" into the settings file when a player is created
	/// with a deck. The lobby and duel tests also use it, since only a full saved deck lets Start
	/// Game leave the menu.
	/// </summary>
	public const string DeckCompleto = "0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15";

	[Fact]
	public void MenuSoCarregaOLobbyComUmDeckCompletoSalvo()
	{
		using (Jogador jogador = new Jogador("sem-deck"))
		{
			// Without a deck the click still plays its sound, but the screen stays on the start
			// scene.
			jogador.Ver("Please Set Up a Deck!").Fazer("click Start Game").Ouvir("sound somBotao");
			Assert.StartsWith("scene Cena Inicial", jogador.Tela());
		}
		using (Jogador jogador = new Jogador("com-deck", DeckCompleto))
		{
			jogador.Ver("Deck OK!").Fazer("click Start Game").Ver("scene Lobby", "Enter your Name:");
		}
	}

	[Fact]
	public void DezesseisCartasSalvasDeixamODeckProntoEVoltamAoMenu()
	{
		using (Jogador jogador = new Jogador("montando"))
		{
			jogador.Fazer("click Set Up Your Deck").Ver("Save Deck");
			// The first ten picks fill the first page in order, so the saved indices come out as 0
			// to 9.
			jogador.Fazer("click Brasa", "click Broto", "click Gota", "click Faisca", "click Fagulha", "click Orvalho", "click Chama", "click Raiz", "click Onda", "click Relampago", "click Next");
			jogador.Fazer("click Incendio", "click Floresta", "click Mare", "click Tempestade", "click Eclipse", "click Aurora", "click Save Deck").Ver("Deck OK!", "Start Game");
			// Picking the sixteen cards in grid order must save exactly the same line that
			// DeckCompleto seeds.
			Assert.Equal("deck4=0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15", File.ReadAllText(jogador.Prefs).Trim());
		}
	}

	[Fact]
	public void PaginasVaoAteAUltimaCartaEVoltamAPrimeira()
	{
		using (Jogador jogador = new Jogador("paginas"))
		{
			// Two Next clicks must land on a page with Incendio in the top-left grid cell, the
			// cell that Brasa fills on the first page.
			jogador.Fazer("click Set Up Your Deck", "click Next", "click Next").Ver("\"Tita\" 1122.5 340", "\"Incendio\" 662.5 160");
			jogador.Fazer("click Previous", "click Previous").Ver("\"Brasa\" 662.5 160", "\"Relampago\" 1122.5 340");
		}
	}

	[Fact]
	public void CartaRepetidaERecusadaERemoverLiberaOEspaco()
	{
		using (Jogador jogador = new Jogador("repetida"))
		{
			// Deck slots sit 100 pixels apart on y 570: 560, 660, 760, 860.
			jogador.Fazer("click Set Up Your Deck", "click Brasa").Ver("\"Brasa\" 560 570");
			// This point falls inside Brasa's grid cell, whose item starts at 662.5 160, so it
			// picks Brasa a second time.
			jogador.Fazer("click 700 200").Ouvir("sound somBotaoErrado");
			// Only the first slot's x, 560, starts with 5 for Brasa, so exactly one such line
			// means no copy was added.
			Assert.Single(jogador.Tela().Split('\n'), l => l.Contains("\"Brasa\" 5"));
			// A click inside the first slot empties it, leaving a blank box.
			jogador.Fazer("click 600 600").Ver("box \"\" 560 570");
			jogador.Fazer("click Broto").Ver("\"Broto\" 560 570");
		}
	}

	[Fact]
	public void QuartaCartaSignatureERecusadaEAsOutrasFicamBloqueadas()
	{
		using (Jogador jogador = new Jogador("signature"))
		{
			// These three picks fill the first three slots, up to 760.
			jogador.Fazer("click Set Up Your Deck", "click Next", "click Fenix", "click Hidra", "click Leviata").Ver("\"Leviata\" 760 570");
			// The fourth pick is refused: slot 860 stays empty, and Tita's cell gets the blocked
			// frame.
			jogador.Fazer("click Tita").Ouvir("sound somBotaoErrado").Ver("box \"\" 860 570", "texture \"molduraCartasBloqueadas\" 1122.5 340");
			// Removing Leviata from slot 760 must lift the block.
			jogador.Fazer("click 800 600").Ver("box \"\" 760 570");
			Assert.DoesNotContain("molduraCartasBloqueadas\" 1122.5 340", jogador.Tela());
			// Tita takes the freed slot 760, not 860.
			jogador.Fazer("click Tita").Ver("\"Tita\" 760 570");
		}
	}

	[Fact]
	public void DeckCheioRecusaMaisUmaCarta()
	{
		using (Jogador jogador = new Jogador("cheio", DeckCompleto))
		{
			jogador.Fazer("click Set Up Your Deck", "click Next", "click Fenix").Ouvir("sound somBotaoErrado");
			Assert.DoesNotContain("\"Fenix\" 1", jogador.Tela().Split('\n').Where(l => l.Contains(" 570 ") || l.Contains(" 730 ")));
		}
	}

	[Fact]
	public void DeckIncompletoSalvoVoltaQuandoOJogadorReinicia()
	{
		using (Jogador jogador = new Jogador("incompleto"))
		{
			// Broto lands in the second slot, at 660 570.
			jogador.Fazer("click Set Up Your Deck", "click Brasa", "click Broto").Ver("\"Broto\" 660 570");
			// Saving two cards plays the normal click, not the error sound, and the player stays
			// on the deck screen.
			jogador.Fazer("click Save Deck").Ouvir("sound somBotao");
			Assert.Contains("Save Deck", jogador.Tela());
			// Closing input ends the process, so the next player with the same name reads the file
			// it left.
			jogador.Fechar();
		}
		using (Jogador jogador = new Jogador("incompleto"))
		{
			// No deck is passed, so the settings file is not rewritten: the menu still asks for a
			// deck, but the editor restores both cards.
			jogador.Ver("Please Set Up a Deck!").Fazer("click Set Up Your Deck").Ver("\"Brasa\" 560 570", "\"Broto\" 660 570", "box \"\" 760 570");
		}
	}

	[Fact]
	public void CreditosEVoltar()
	{
		using (Jogador jogador = new Jogador("creditos"))
		{
			jogador.Fazer("click Credits").Ver("Game made by", "texture \"remedio\"", "button \"Back\"");
			jogador.Fazer("click Back").Ver("Start Game", "Credits");
		}
	}

	[Fact]
	public void IconeDeSomSilenciaTudoEContinuaNaProximaCena()
	{
		using (Jogador jogador = new Jogador("som", DeckCompleto))
		{
			jogador.Fazer("click somOn").Ver("texture \"somOff\" 10 990 80 80");
			jogador.Fazer("click Credits").Ver("Game made by");
			// Desde only holds lines since the Credits click, so a muted click must add no sound
			// line.
			Assert.DoesNotContain("sound somBotao", jogador.Desde());
			// The mute carries into the lobby scene.
			jogador.Fazer("click Back", "click Start Game").Ver("scene Lobby", "texture \"somOff\"");
			jogador.Fazer("click somOff", "click Done!").Ver("Server", "texture \"somOn\"").Ouvir("sound somBotao");
		}
	}

	[Fact]
	public void MusicaPassaParaAProximaEVoltaAPrimeiraUmaSoVez()
	{
		using (Jogador jogador = new Jogador("musica", DeckCompleto))
		{
			// The extra four-second wait gives the music time to move from track 1 back to track
			// 0.
			jogador.Fazer("click Start Game", "click Back to Start Screen", "wait 4").Ouvir("music musicas 1").Ouvir("music musicas 0");
			string[] musicas = jogador.Desde().Where(l => l.StartsWith("music")).ToArray();
			// Only the first two music lines since the commands are compared, so no track may
			// repeat in between.
			Assert.Equal(new[] { "music musicas 1", "music musicas 0" }, musicas.Take(2));
		}
	}
}
