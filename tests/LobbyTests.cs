using System.Net.Sockets;
using Xunit;

/// <summary>Jobs 6 to 10: the lobby, with two or three player processes on this machine.</summary>
public class LobbyTests
{
	static Jogador NoLobby(string nome, string portasBloqueadas = "")
	{
		return new Jogador(nome, CenaInicialTests.DeckCompleto, portasBloqueadas).Fazer("click Start Game").Ver("Enter your Name:");
	}

	/// <summary>A host and a client that met through the local screens; both are in the match.</summary>
	internal static (Jogador, Jogador) Partida(string host = "", string cliente = "")
	{
		// An empty name still sends "type " and leaves the default Player 1 and Player 2 names.
		Jogador servidor = NoLobby("host").Fazer("type " + host, "click Done!", "click Server", "click Local").Ver("Server IP: 127.0.0.1");
		// The click at 960 540 must focus the IP field, because the check is on the field's text.
		Jogador outro = NoLobby("cliente").Fazer("type " + cliente, "click Done!", "click Client", "click Local", "click 960 540", "type 127.0.0.1").Ver("textfield \"127.0.0.1\"");
		// The client reaches the duel first, and then the host is awaited.
		outro.Fazer("click Connect!").Ver("scene Duelo");
		servidor.Ver("scene Duelo");
		return (servidor, outro);
	}

	static Jogador SalaOnline(string portasBloqueadas = "", string sala = "Sala Um")
	{
		return NoLobby("host", portasBloqueadas).Fazer("click Done!", "click Server", "click Online", "type " + sala, "click Create!").Ver("Waiting players...", "Server Name: " + sala);
	}

	static Jogador Procurando(string nome)
	{
		// Return submits the name prompt without typing a name.
		return NoLobby(nome).Fazer("key Return", "click Client", "click Online");
	}

	[Fact]
	public void NomeServidorOuClienteRestartEVoltarAoInicio()
	{
		using (Jogador jogador = NoLobby("nome"))
		{
			jogador.Fazer("type Ana", "click Done!").Ver("button \"Server\"", "button \"Client\"");
			jogador.Fazer("click Server").Ver("button \"Local\"", "button \"Online\"", "Restart");
			jogador.Fazer("click Restart").Ver("Enter your Name:");
			jogador.Fazer("key Return", "click Client", "click Local").Ver("Enter the Server IP:");
			jogador.Fazer("click Back to Start Screen").Ver("scene Cena Inicial", "Deck OK!");
		}
	}

	[Fact]
	public void ServidorOnlineCriaASalaEEspera()
	{
		using (Jogador host = SalaOnline())
		{
			host.Fazer("click Restart").Ver("Enter your Name:");
		}
	}

	[Fact]
	public void VoltarAoInicioFechaOServidorETiraASalaDaLista()
	{
		using (Jogador host = SalaOnline())
		{
			host.Fazer("click Back to Start Screen").Ver("scene Cena Inicial");
			using (Jogador cliente = Procurando("cliente").Ver("Rooms Found: 0"))
			{
				// Nothing must accept a TCP connection on port 25000 any more; a refused
				// connection makes the TcpClient constructor throw SocketException.
				Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 25000));
			}
		}
	}

	[Fact]
	public void CadaJoinFicaNaLinhaDoNomeDaSuaSala()
	{
		// The first host finds 25000 blocked and moves to 25100, which leaves 25000 to the second.
		using (Jogador primeiro = SalaOnline("25000"))
		using (Jogador segundo = SalaOnline("", "Sala Dois"))
		using (Jogador cliente = Procurando("cliente"))
		{
			// Each room's name item sits at x 848 on the same y as its Join button at x 970, with
			// rows at 450 and 500.
			cliente.Ver("Rooms Found: 2", "\" 848 450 120 50", "button \"Join!\" 970 450", "\" 848 500 120 50", "button \"Join!\" 970 500");
		}
	}

	[Fact]
	public void ClienteOnlineEncontraASalaEntraEUmTerceiroAVeCheia()
	{
		using (Jogador host = SalaOnline())
		using (Jogador cliente = Procurando("cliente").Ver("Rooms Found: 1", "label \"Sala Um\""))
		{
			cliente.Fazer("click Join!").Ver("scene Duelo");
			host.Ver("scene Duelo");
			using (Jogador terceiro = Procurando("terceiro"))
			{
				terceiro.Ver("label \"Sala Um\"", "label \"Full\"");
				// A full room lists no Join button.
				Assert.DoesNotContain("Join!", terceiro.Tela());
			}
		}
	}

	[Fact]
	public void PortaBloqueadaLevaOServidorCemPortasAcima()
	{
		using (Jogador host = SalaOnline("25000"))
		using (Jogador cliente = Procurando("cliente").Ver("Rooms Found: 1", "label \"Sala Um\""))
		{
			// The blocked port refuses connections, yet the listed room still lets the client
			// join.
			Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 25000));
			cliente.Fazer("click Join!").Ver("scene Duelo");
			host.Ver("scene Duelo");
		}
	}

	[Fact]
	public void ServidorLocalMostraOIpEOClienteConecta()
	{
		(Jogador host, Jogador cliente) = Partida();
		// Partida has already waited for both players to reach the duel, so the test only ends
		// both processes.
		host.Dispose();
		cliente.Dispose();
	}

	[Fact]
	public void OsDoisNomesSeTrocamNaConexao()
	{
		(Jogador host, Jogador cliente) = Partida("Ana", "Bia");
		using (host)
		using (cliente)
		{
			// Each side sees the other's name at the top and its own at the bottom.
			host.Ver("label \"Bia\" 391 346", "label \"Ana\" 391 666.5");
			cliente.Ver("label \"Ana\" 391 346", "label \"Bia\" 391 666.5");
		}
	}
}
