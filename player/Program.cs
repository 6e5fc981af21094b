// The player: the engine's part of the game and no more. It registers the three scenes (the
// engine's scene data, written as code, with blank placeholder art and silent clips), runs frames
// at about 30 a second and applies one command from standard input a frame.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program
{
	static GUISkin skin = new GUISkin { customStyles = new[] { "botao", "texto", "turnos", "nomes", "seuTurno", "turnoInimigo" }.Select(n => new GUIStyle { name = n }).ToArray() };

	static Texture2D Imagem(string nome, int largura, int altura)
	{
		return new Texture2D(largura, altura) { name = nome };
	}

	static Texture2D[] Imagens(string campo, int quantidade, int largura, int altura)
	{
		return Enumerable.Range(0, quantidade).Select(i => Imagem(campo + " " + i, largura, altura)).ToArray();
	}

	static AudioClip Som(string nome)
	{
		return new AudioClip(nome, 0.5f);
	}

	static void CenaInicial()
	{
		StartScreen tela = new GameObject("StartScreen").AddComponent<StartScreen>();
		tela.somBotao = Som("somBotao");
		tela.somBotaoErrado = Som("somBotaoErrado");
		tela.skinEspecial = skin;
		tela.nomeBotao = "botao";
		tela.nomeLabel = "texto";
		tela.cenaACarregar = "Lobby";
		tela.imagemFundo = Imagens("imagemFundo", 1, 1920, 1080);
		tela.logo = Imagem("logo", 300, 150);
		tela.remedio = Imagem("remedio", 300, 500);
		tela.remedioKi = Imagem("remedioKi", 300, 500);
		tela.molduraCartas = Imagem("molduraCartas", 105, 170);
		tela.molduraCartasBloqueadas = Imagem("molduraCartasBloqueadas", 105, 170);
		BotaoDeSom();
		new GameObject("MusicaDeFundo").AddComponent<MusicaDeFundo>().musicas = new[] { new AudioClip("musicas 0", 2), new AudioClip("musicas 1", 1.5f) };
	}

	static void Lobby()
	{
		GameObject objeto = new GameObject("MultiplayerGames");
		objeto.AddComponent<NetworkView>();
		MultiplayerGames lobby = objeto.AddComponent<MultiplayerGames>();
		lobby.imagemFundo = Imagens("imagemFundo", 1, 1920, 1080);
		lobby.logo = Imagem("logo", 300, 150);
		lobby.somBotao = Som("somBotao");
		lobby.nomeDeRegistro = "DueloDeCartas";
		lobby.cenaAposConexao = "Duelo";
		lobby.skinEspecial = skin;
		lobby.CustomBotaoStyleName = "botao";
		lobby.CustomLabelStyleName = "texto";
		BotaoDeSom();
	}

	static void Duelo()
	{
		GameObject objeto = new GameObject("Duel");
		objeto.AddComponent<NetworkView>();
		Duel duelo = objeto.AddComponent<Duel>();
		duelo.somBotao = Som("somBotao");
		duelo.somBotaoErrado = Som("somBotaoErrado");
		duelo.somPerdeuPartida = Som("somPerdeuPartida");
		duelo.somGanhouPartida = Som("somGanhouPartida");
		duelo.fundoDeTela = Imagens("fundoDeTela", 1, 1920, 1080);
		duelo.imagemFundo = Imagem("imagemFundo", 338, 428);
		duelo.imagemSombraCarta = Imagem("imagemSombraCarta", 105, 170);
		duelo.imagemBordas = Imagem("imagemBordas", 105, 170);
		duelo.logo = Imagem("logo", 300, 150);
		duelo.inimigoVermelho = Imagens("inimigoVermelho", 11, 338, 428);
		duelo.inimigoVerde = Imagens("inimigoVerde", 11, 338, 428);
		duelo.inimigoAzul = Imagens("inimigoAzul", 11, 338, 428);
		duelo.inimigoAmarelo = Imagens("inimigoAmarelo", 11, 338, 428);
		duelo.aliadoVermelho = Imagens("aliadoVermelho", 11, 338, 428);
		duelo.aliadoVerde = Imagens("aliadoVerde", 11, 338, 428);
		duelo.aliadoAzul = Imagens("aliadoAzul", 11, 338, 428);
		duelo.aliadoAmarelo = Imagens("aliadoAmarelo", 11, 338, 428);
		duelo.influencias = Imagens("influencias", 21, 338, 428);
		duelo.skinEspecial = skin;
		duelo.nomeEspecialTextoTurnos = "turnos";
		duelo.nomeEspecialBotaoPassarTurnos = "botao";
		duelo.nomeEspecialNomes = "nomes";
		duelo.nomeEspecialSeuTurno = "seuTurno";
		duelo.nomeEspecialTurnoInimigo = "turnoInimigo";
		BotaoDeSom();
	}

	static void BotaoDeSom()
	{
		SomOnOff som = new GameObject("SomOnOff").AddComponent<SomOnOff>();
		som.somOn = Imagem("somOn", 80, 80);
		som.somOff = Imagem("somOff", 80, 80);
		som.posicaoRelativa = true;
	}

	/// <summary>click X Y, click TEXT, type TEXT, key NAME; wait SECONDS is handled by the loop.</summary>
	static void Aplicar(string comando)
	{
		string[] partes = comando.Split(' ', 2);
		string resto = partes.Length > 1 ? partes[1] : string.Empty;
		string[] xy = resto.Split(' ');
		if (partes[0] == "click" && xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			Motor.Clicar(x, y);
		}
		else if (partes[0] == "click" && Motor.Centro(resto) is Vector2 centro)
		{
			Motor.Clicar(centro.x, centro.y);
		}
		else if (partes[0] == "type")
		{
			Motor.Digitar(resto);
		}
		else if (partes[0] == "key" && Enum.TryParse(resto, out KeyCode tecla))
		{
			Motor.Apertar(tecla);
		}
		else
		{
			Motor.Saida("not done: " + comando);
		}
	}

	static void Main()
	{
		Motor.RegistrarCena("Cena Inicial", CenaInicial);
		Motor.RegistrarCena("Lobby", Lobby);
		Motor.RegistrarCena("Duelo", Duelo);

		ConcurrentQueue<string> comandos = new ConcurrentQueue<string>();
		bool entradaAcabou = false;
		new Thread(() =>
		{
			for (string linha = Console.ReadLine(); linha != null; linha = Console.ReadLine())
			{
				comandos.Enqueue(linha.Trim());
			}
			entradaAcabou = true;
		}) { IsBackground = true }.Start();

		Motor.CarregarCena(0);
		Stopwatch relogio = Stopwatch.StartNew();
		double esperaAte = 0;
		for (long quadro = 1; ; quadro++)
		{
			if (relogio.Elapsed.TotalSeconds >= esperaAte)
			{
				bool acabou = entradaAcabou;
				if (comandos.TryDequeue(out string comando))
				{
					if (comando.StartsWith("wait "))
					{
						esperaAte = relogio.Elapsed.TotalSeconds + double.Parse(comando.Substring(5), CultureInfo.InvariantCulture);
					}
					else if (comando != string.Empty)
					{
						Aplicar(comando);
					}
				}
				else if (acabou)
				{
					break;
				}
			}
			Motor.Quadro();
			int falta = (int)(quadro * 1000 * Motor.passo - relogio.ElapsedMilliseconds);
			if (falta > 0)
			{
				Thread.Sleep(falta);
			}
		}
		Network.Disconnect();
	}
}
