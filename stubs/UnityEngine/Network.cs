// Stand-in for the game engine: its networking between player processes of this machine, over TCP
// on the loopback address, and the maker's master server as a registry kept in a folder.
// Messages are lines: "ola" from a joining client, else an RPC name and its tab-separated arguments.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All }

	public enum NetworkDisconnection { LostConnection, Disconnected }

	public enum ConnectionTesterStatus { Undetermined, PublicIPIsConnectable, PublicIPPortBlocked }

	public struct NetworkPlayer
	{
		public string ipAddress;
	}

	public class HostData
	{
		public string gameName;
		public int connectedPlayers;
		public int port;
	}

	public static class Network
	{
		static TcpListener servidor;
		internal static int porta;
		static List<TcpClient> conexoes = new List<TcpClient>();

		public static NetworkPlayer player
		{
			get { return new NetworkPlayer { ipAddress = IPAddress.Loopback.ToString() }; }
		}

		internal static bool isServer
		{
			get { return servidor != null; }
		}

		internal static int jogadores
		{
			get { return conexoes.Count + 1; }
		}

		public static void InitializeServer(int conexoesMaximas, int portaEscutada)
		{
			InitializeServer(conexoesMaximas, portaEscutada, false);
		}

		public static void InitializeServer(int conexoesMaximas, int portaEscutada, bool usarNat)
		{
			TcpListener escuta = new TcpListener(IPAddress.Loopback, portaEscutada);
			try
			{
				escuta.Start();
			}
			catch (SocketException)
			{
				Motor.Saida("server not started: port " + portaEscutada + " is taken");
				return;
			}
			porta = portaEscutada;
			servidor = escuta;
			Executar(() =>
			{
				while (true)
				{
					TcpClient cliente = escuta.AcceptTcpClient();
					Executar(() => Ler(cliente));
				}
			});
			Motor.eventos.Enqueue(() => Motor.Mensagem("OnServerInitialized"));
		}

		public static void Connect(HostData host)
		{
			Connect(IPAddress.Loopback.ToString(), host.port);
		}

		public static void Connect(string ip, int portaServidor)
		{
			if (!IPAddress.TryParse(ip, out IPAddress endereco) || !IPAddress.IsLoopback(endereco))
			{
				return;
			}
			Executar(() =>
			{
				TcpClient cliente = new TcpClient();
				cliente.Connect(endereco, portaServidor);
				Escrever(cliente, "ola");
				Motor.eventos.Enqueue(() =>
				{
					conexoes.Add(cliente);
					Motor.Mensagem("OnConnectedToServer");
				});
				Ler(cliente);
			});
		}

		public static void Disconnect()
		{
			servidor?.Stop();
			servidor = null;
			conexoes.ForEach(c => c.Close());
			conexoes.Clear();
			MasterServer.Remover();
		}

		public static bool HavePublicAddress()
		{
			return NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses)
				.Select(u => u.Address.GetAddressBytes())
				.Any(b => b.Length == 4 && b[0] != 127 && b[0] != 10 && !(b[0] == 172 && b[1] >= 16 && b[1] < 32) && !(b[0] == 192 && b[1] == 168) && !(b[0] == 169 && b[1] == 254));
		}

		/// <summary>A port named in DUELO_PORTAS_BLOQUEADAS (comma-separated) counts as blocked, as a firewall would.</summary>
		public static ConnectionTesterStatus TestConnection()
		{
			string bloqueadas = Environment.GetEnvironmentVariable("DUELO_PORTAS_BLOQUEADAS") ?? string.Empty;
			if (bloqueadas.Split(',').Contains(porta.ToString()))
			{
				return ConnectionTesterStatus.PublicIPPortBlocked;
			}
			try
			{
				using (TcpClient teste = new TcpClient())
				{
					teste.Connect(IPAddress.Loopback, porta);
				}
				return ConnectionTesterStatus.PublicIPIsConnectable;
			}
			catch (SocketException)
			{
				return ConnectionTesterStatus.PublicIPPortBlocked;
			}
		}

		static void Executar(Action acao)
		{
			new Thread(() =>
			{
				try
				{
					acao();
				}
				catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
				{
				}
			}) { IsBackground = true }.Start();
		}

		static void Escrever(TcpClient conexao, string linha)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(linha + "\n");
			conexao.GetStream().Write(bytes, 0, bytes.Length);
		}

		/// <summary>Reads one connection until it ends; every message and the end become events of the frame loop.</summary>
		static void Ler(TcpClient conexao)
		{
			StreamReader leitor = new StreamReader(conexao.GetStream());
			try
			{
				for (string linha = leitor.ReadLine(); linha != null; linha = leitor.ReadLine())
				{
					string[] partes = linha.Split('\t');
					Motor.eventos.Enqueue(() => Receber(conexao, partes));
				}
			}
			catch (IOException)
			{
			}
			Motor.eventos.Enqueue(() =>
			{
				if (!conexoes.Remove(conexao))
				{
					return;
				}
				if (isServer)
				{
					MasterServer.Atualizar();
					Motor.Mensagem("OnPlayerDisconnected", player);
				}
				else
				{
					Motor.Mensagem("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
				}
			});
		}

		static void Receber(TcpClient conexao, string[] partes)
		{
			if (partes[0] == "ola")
			{
				conexoes.Add(conexao);
				MasterServer.Atualizar();
				Motor.Mensagem("OnPlayerConnected", player);
				return;
			}
			object[] args = partes.Skip(1).Select(p => p[0] == 'i' ? (object)int.Parse(p.Substring(1)) : Uri.UnescapeDataString(p.Substring(1))).ToArray();
			Motor.Saida("rpc received " + partes[0] + Argumentos(args));
			ChamarRPC(partes[0], args);
		}

		static string Argumentos(object[] args)
		{
			return string.Concat(args.Select(a => a is int ? " " + a : " \"" + a + "\""));
		}

		static void ChamarRPC(string nome, object[] args)
		{
			foreach (MonoBehaviour s in Motor.Scripts().Where(s => s.GetComponent<NetworkView>() != null))
			{
				Motor.Chamar(s, nome, args);
			}
		}

		internal static void EnviarRPC(string nome, RPCMode modo, object[] args)
		{
			Motor.Saida("rpc sent " + nome + Argumentos(args));
			if (modo == RPCMode.All || (modo == RPCMode.Server && isServer))
			{
				ChamarRPC(nome, args);
			}
			if (modo != RPCMode.Server || !isServer)
			{
				string linha = nome + string.Concat(args.Select(a => "\t" + (a is int ? "i" + a : "s" + Uri.EscapeDataString((string)a))));
				conexoes.ForEach(c => Escrever(c, linha));
			}
		}
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string nome, RPCMode modo, params object[] args)
		{
			Network.EnviarRPC(nome, modo, args);
		}
	}

	/// <summary>A registry shared by the player processes of this machine: a file per server, in the folder DUELO_MASTER_SERVER.</summary>
	public static class MasterServer
	{
		static HostData[] lista = new HostData[0];
		static string registro;

		static string Pasta
		{
			get { return Environment.GetEnvironmentVariable("DUELO_MASTER_SERVER") ?? Path.Combine(Path.GetTempPath(), "duelo-master-server"); }
		}

		public static void RegisterHost(string tipo, string nome, string comentario)
		{
			registro = tipo + "\n" + nome + "\n" + Network.porta;
			Atualizar();
		}

		internal static void Atualizar()
		{
			if (registro != null)
			{
				Directory.CreateDirectory(Pasta);
				File.WriteAllText(Path.Combine(Pasta, Environment.ProcessId + ".txt"), registro + "\n" + Network.jogadores);
			}
		}

		internal static void Remover()
		{
			if (registro != null)
			{
				File.Delete(Path.Combine(Pasta, Environment.ProcessId + ".txt"));
				registro = null;
			}
		}

		public static void RequestHostList(string tipo)
		{
			List<HostData> achados = new List<HostData>();
			foreach (string arquivo in Directory.Exists(Pasta) ? Directory.GetFiles(Pasta, "*.txt") : new string[0])
			{
				string[] linhas = File.ReadAllLines(arquivo);
				if (Vivo(Path.GetFileNameWithoutExtension(arquivo)) && linhas.Length == 4 && linhas[0] == tipo)
				{
					achados.Add(new HostData { gameName = linhas[1], port = int.Parse(linhas[2]), connectedPlayers = int.Parse(linhas[3]) });
				}
			}
			lista = achados.ToArray();
		}

		static bool Vivo(string pid)
		{
			try
			{
				return !Process.GetProcessById(int.Parse(pid)).HasExited;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		public static HostData[] PollHostList()
		{
			return lista;
		}

		public static void ClearHostList()
		{
			lista = new HostData[0];
		}
	}
}
