/*
 * Plays full duels between two player processes that LobbyTests.Partida connects. The host is
 * Player 1 and moves first. Each side's screen is read as mirrored: a side's own total is at 604
 * 669 and its played card at 336 544, while the opponent's total is at 604 338 and its card at 336
 * 359. Medidor reads the influence meter. JogarAteOFim alternates host plays and client passes
 * until one side's screen shows the result. The worked totals run 40, 39 after Fagulha, then one
 * less for each pass.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Jobs 11 to 16: a match between a host and a client, each in its own player process, with the
/// deck 0 to 15 (Brasa, Broto, Gota, Faisca, Fagulha, Orvalho, Chama, Raiz, ... in slots 0 to 15).
/// </summary>
public class DuelTests
{
	/// <summary>
	/// Reads the first "influencias N" on the screen. With no match the group is empty, and
	/// int.Parse throws.
	/// </summary>
	static int Medidor(Jogador jogador)
	{
		return int.Parse(Regex.Match(jogador.Tela(), "influencias (\\d+)").Groups[1].Value);
	}

	/// <summary>The host plays Brasa and Fagulha in turn and the client passes, until a side has won.</summary>
	static void JogarAteOFim(Jogador host, Jogador cliente)
	{
		// The loop has no condition: it ends through the breaks, or through the assertion once
		// turno reaches 40.
		for (int turno = 0; ; turno++)
		{
			// Checks a midway state before the fifteenth host play: the host's meter is at 20 and
			// the client's at 0. The two meters always sum to 20 in the tests here.
			if (turno == 14)
			{
				host.Ver("\"influencias 20\"", "\"aliadoVermelho 10\"");
				cliente.Ver("\"influencias 0\"", "\"inimigoVermelho 10\"");
			}
			// Even rounds play Brasa and odd rounds play Fagulha. VerUm waits for either the turn
			// handover or a win.
			host.Fazer(turno % 2 == 0 ? "click Brasa" : "click Fagulha").VerUm("Player 2's Turn", "You Win!");
			// The client's loss label is "Player 1 Won :(", so matching " Won :(" ends the loop.
			if (cliente.VerUm("It's your turn!", " Won :(") != "It's your turn!")
			{
				break;
			}
			cliente.Fazer("click Pass").VerUm("Player 1's Turn", " Won :(");
			if (host.VerUm("It's your turn!", "You Win!") != "It's your turn!")
			{
				break;
			}
			// Caps the match at 40 rounds, failing the test instead of looping forever.
			Assert.True(turno < 40);
		}
	}

	[Fact]
	public void OHostComecaEOsNomesETotaisAparecem()
	{
		(Jogador host, Jogador cliente) = LobbyTests.Partida();
		using (host)
		using (cliente)
		{
			// The host owns the first turn and sees itself as Player 1 at the bottom.
			host.Ver("It's your turn!", "label \"40\" 604 338", "label \"40\" 604 669", "label \"Player 2\" 391 346", "label \"Player 1\" 391 666.5", "button \"Pass\"");
			// On the client the names swap places, and the host's turn is shown as a label.
			cliente.Ver("label \"Player 1's Turn\"", "label \"40\" 604 338", "label \"40\" 604 669", "label \"Player 1\" 391 346", "label \"Player 2\" 391 666.5");
			// Only the side whose turn it is gets a Pass button.
			Assert.DoesNotContain("Pass", cliente.Tela());
		}
	}

	[Fact]
	public void CartaSemRecursosERecusadaEUmaJogadaPagaPassaOTurno()
	{
		(Jogador host, Jogador cliente) = LobbyTests.Partida();
		using (host)
		using (cliente)
		{
			// Chama is refused at the opening, and the turn does not move.
			host.Fazer("click Chama").Ouvir("sound somBotaoErrado");
			Assert.Contains("It's your turn!", host.Tela());
			host.Fazer("click Fagulha").Ouvir("rpc sent RecebendoAtaqueDoInimigo 4").Ouvir("rpc sent QualDanoTomou -2");
			// Fagulha lifts the meter from its start of 10 to 12 and costs one from the total, 40
			// to 39. The card shadow is labelled with a count of 1.
			host.Ver("Player 2's Turn", "\"aliadoVermelho 1\"", "\"aliadoAmarelo 1\"", "\"aliadoVerde 0\"", "\"influencias 12\"", "label \"39\" 604 669",
				"texture \"Fagulha\" 336 544", "texture \"imagemSombraCarta\" 1144 360", "label \"1\" 1186.5 385");
			// The client sees the same state mirrored: the meter is 20 - 12 = 8, and the host's 39
			// shows in the opponent position.
			cliente.Ver("It's your turn!", "texture \"Fagulha\" 336 359", "\"inimigoVermelho 1\"", "\"inimigoAmarelo 1\"", "\"influencias 8\"", "label \"39\" 604 338", "label \"40\" 604 669");
		}
	}

	[Fact]
	public void PassarDrenaOsTotaisEContaOsTurnosDasCartas()
	{
		(Jogador host, Jogador cliente) = LobbyTests.Partida();
		using (host)
		using (cliente)
		{
			host.Fazer("click Fagulha").Ver("Player 2's Turn");
			cliente.Ver("It's your turn!").Fazer("click Pass").Ouvir("rpc sent InimigoPassouTurno");
			// The client's pass drains the host's total from 39 to 38 at the start of its turn,
			// and the shadow is still there.
			host.Ver("It's your turn!", "label \"38\" 604 669", "texture \"imagemSombraCarta\" 1144 360");
			// The host's own pass drains it to 37.
			host.Fazer("click Pass").Ver("Player 2's Turn", "label \"37\" 604 669");
			// After the pass the card shadow is gone.
			Assert.DoesNotContain("imagemSombraCarta", host.Tela());
			cliente.Ver("It's your turn!", "label \"37\" 604 338", "label \"40\" 604 669");
		}
	}

	[Fact]
	public void AJogadaDoOutroLadoApareceEspelhada()
	{
		(Jogador host, Jogador cliente) = LobbyTests.Partida();
		using (host)
		using (cliente)
		{
			host.Fazer("click Broto").Ver("Player 2's Turn");
			cliente.Ver("It's your turn!", "\"inimigoVerde 2\"").Fazer("click Pass");
			host.Ver("It's your turn!").Fazer("click Raiz");
			cliente.Ver("It's your turn!", "texture \"Raiz\" 336 359", "\"inimigoVerde 0\"", "\"aliadoVerde 0\"");
			host.Ver("texture \"Raiz\" 336 544", "\"aliadoVerde 0\"", "\"inimigoVerde 0\"");
			// The two meters are mirror halves of one 20-point scale.
			Assert.Equal(20, Medidor(host) + Medidor(cliente));
			string totalDoHost = Regex.Match(host.Tela(), "label \"(\\d+)\" 604 669").Groups[1].Value;
			// The host's own total must equal what the client shows as its opponent's total.
			Assert.Contains("label \"" + totalDoHost + "\" 604 338", cliente.Tela());
		}
	}

	[Fact]
	public void QuemChegaAZeroGanhaEOHostRecomecaOuTodosVoltamAoInicio()
	{
		(Jogador host, Jogador cliente) = LobbyTests.Partida();
		using (host)
		using (cliente)
		{
			JogarAteOFim(host, cliente);
			host.Ver("label \"You Win!\"", "Restart Match", "Back to Start Screen").Ouvir("sound somGanhouPartida");
			cliente.Ver("label \"Player 1 Won :(\"", "Back to Start Screen").Ouvir("sound somPerdeuPartida");
			Assert.DoesNotContain("Restart Match", cliente.Tela());

			// Restart resets the host to 40 with the meter back at 10, and the host still moves
			// first.
			host.Fazer("click Restart Match").Ver("It's your turn!", "label \"40\" 604 669", "\"influencias 10\"");
			cliente.Ver("Player 1's Turn", "label \"40\" 604 338");

			JogarAteOFim(host, cliente);
			// In the second match, leaving from the client's result screen brings both players
			// back to the start scene.
			cliente.Ver(" Won :(").Fazer("click Back to Start Screen").Ver("scene Cena Inicial");
			host.Ver("scene Cena Inicial");
		}
	}

	[Fact]
	public void DesistirSaiEOOutroVoltaQuandoOJogadorTermina()
	{
		(Jogador host, Jogador cliente) = LobbyTests.Partida();
		using (host)
		using (cliente)
		{
			cliente.Fazer("click Give Up").Ver("scene Cena Inicial");
			// After the client gives up, the host stays in the duel until the client's process
			// ends.
			Assert.StartsWith("scene Duelo", host.Tela());
			cliente.Fechar();
			host.Ver("scene Cena Inicial");
		}
	}
}
