// Stand-in for the game engine: application, saved settings, random numbers and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static bool runInBackground;

		public static int loadedLevel
		{
			get { return Motor.cenaAtual; }
		}

		public static void LoadLevel(string nome)
		{
			Motor.cenaPendente = Motor.IndiceDaCena(nome);
		}

		public static void LoadLevel(int indice)
		{
			Motor.cenaPendente = indice;
		}
	}

	/// <summary>Kept in a file, one "key=value" a line: DUELO_PREFS names it.</summary>
	public static class PlayerPrefs
	{
		static string Arquivo
		{
			get
			{
				return Environment.GetEnvironmentVariable("DUELO_PREFS")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "duelo", "playerprefs.txt");
			}
		}

		static Dictionary<string, string> Ler()
		{
			if (!File.Exists(Arquivo))
			{
				return new Dictionary<string, string>();
			}
			return File.ReadAllLines(Arquivo).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));
		}

		public static string GetString(string chave)
		{
			return Ler().TryGetValue(chave, out string valor) ? valor : string.Empty;
		}

		public static void SetString(string chave, string valor)
		{
			Dictionary<string, string> prefs = Ler();
			prefs[chave] = valor;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Arquivo)));
			File.WriteAllLines(Arquivo, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Random
	{
		static System.Random gerador = new System.Random();

		public static int Range(int min, int max)
		{
			return gerador.Next(min, max);
		}
	}

	public enum KeyCode
	{
		Return
	}

	public static class Input
	{
		internal static bool clique, soltou;
		internal static Vector2 pontoGUI;
		internal static KeyCode? tecla;
		internal static string digitado;

		public static Vector2 mousePosition
		{
			get { return new Vector2(pontoGUI.x, Screen.height - pontoGUI.y); }
		}

		public static bool GetButtonDown(string botao)
		{
			return clique;
		}

		public static bool GetButtonUp(string botao)
		{
			return soltou;
		}

		public static bool GetKeyDown(KeyCode codigo)
		{
			return tecla == codigo;
		}

		internal static void Avancar()
		{
			soltou = clique;
			clique = false;
			tecla = null;
			digitado = null;
		}
	}
}
