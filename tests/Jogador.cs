using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player process, started as the README says, with its own saved settings and master server
/// folder: commands go to its standard input, its screen and sounds are read from its output.
/// </summary>
sealed class Jogador : IDisposable
{
	public static readonly string Pasta = Path.Combine(Path.GetTempPath(), "duelo-testes-" + Environment.ProcessId);
	public readonly string Prefs;
	readonly Process processo;
	readonly List<string> linhas = new List<string>();
	int marca;

	public Jogador(string nome, string deck = null, string portasBloqueadas = "")
	{
		Prefs = Path.Combine(Pasta, nome + ".txt");
		Directory.CreateDirectory(Pasta);
		if (deck != null)
		{
			File.WriteAllText(Prefs, "deck4=" + deck);
		}
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		info.Environment["DUELO_PREFS"] = Prefs;
		info.Environment["DUELO_MASTER_SERVER"] = Path.Combine(Pasta, "master");
		info.Environment["DUELO_PORTAS_BLOQUEADAS"] = portasBloqueadas;
		processo = Process.Start(info);
		processo.OutputDataReceived += (s, e) =>
		{
			lock (linhas)
			{
				linhas.Add(e.Data ?? "(end)");
			}
		};
		processo.BeginOutputReadLine();
		Ver("Start Game");
	}

	/// <summary>Sends the commands, each after the last one's screen has been drawn.</summary>
	public Jogador Fazer(params string[] comandos)
	{
		lock (linhas)
		{
			marca = linhas.Count;
		}
		foreach (string comando in comandos)
		{
			processo.StandardInput.WriteLine(comando);
			processo.StandardInput.WriteLine("wait 0.15");
		}
		return this;
	}

	/// <summary>The screen printed last: its scene line and items.</summary>
	public string Tela()
	{
		lock (linhas)
		{
			int inicio = linhas.FindLastIndex(l => l.StartsWith("scene "));
			return string.Join("\n", linhas.Skip(Math.Max(inicio, 0)).TakeWhile((l, i) => i == 0 || l.StartsWith("  ")));
		}
	}

	/// <summary>The lines printed since the last commands were sent.</summary>
	public string[] Desde()
	{
		lock (linhas)
		{
			return linhas.Skip(marca).ToArray();
		}
	}

	/// <summary>Waits until the screen shows every text.</summary>
	public Jogador Ver(params string[] textos)
	{
		Esperar(() => textos.All(Tela().Contains), () => "screen without " + string.Join(", ", textos) + ":\n" + Tela());
		return this;
	}

	/// <summary>Waits until the screen shows one of the texts, and gives it.</summary>
	public string VerUm(params string[] textos)
	{
		Esperar(() => textos.Any(Tela().Contains), () => "screen without any of " + string.Join(", ", textos) + ":\n" + Tela());
		return textos.First(Tela().Contains);
	}

	/// <summary>Waits until a line printed since the last commands is this one.</summary>
	public Jogador Ouvir(string linha)
	{
		Esperar(() => Desde().Contains(linha), () => "no line " + linha + " in:\n" + string.Join("\n", Desde().Where(l => !l.StartsWith("  "))));
		return this;
	}

	static void Esperar(Func<bool> condicao, Func<string> falha)
	{
		Stopwatch relogio = Stopwatch.StartNew();
		while (!condicao())
		{
			Assert.True(relogio.Elapsed.TotalSeconds < 20, falha());
			Thread.Sleep(30);
		}
	}

	/// <summary>Ends the input, as a user closing it, and waits for the player to end.</summary>
	public void Fechar()
	{
		processo.StandardInput.Close();
		Assert.True(processo.WaitForExit(20000));
	}

	public void Dispose()
	{
		if (!processo.HasExited)
		{
			processo.Kill();
			processo.WaitForExit();
		}
	}
}
