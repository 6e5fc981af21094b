// Stand-in for the game engine: immediate-mode GUI, recorded as a list of drawn items.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static List<(string tipo, string texto, Rect rect)> itens = new List<(string, string, Rect)>();
		internal static List<(string tipo, string texto, Rect rect)> impressos = new List<(string, string, Rect)>();
		internal static string focado;
		static string proximoNome;
		static bool cliqueUsado;
		static Vector2 deslocamento;
		static Stack<Vector2> deslocamentos = new Stack<Vector2>();

		public static int depth { get; set; }

		internal static void Comecar()
		{
			itens.Clear();
			cliqueUsado = false;
			deslocamento = Vector2.zero;
		}

		/// <summary>The rect on the screen: inside a scroll view, moved by the view's offset.</summary>
		static Rect NaTela(Rect r)
		{
			return new Rect(r.x + deslocamento.x, r.y + deslocamento.y, r.width, r.height);
		}

		static Rect Registrar(string tipo, string texto, Rect r)
		{
			r = NaTela(r);
			itens.Add((tipo, texto ?? string.Empty, r));
			return r;
		}

		public static bool Button(Rect posicao, string texto)
		{
			return Button(posicao, texto, null);
		}

		public static bool Button(Rect posicao, string texto, GUIStyle estilo)
		{
			posicao = Registrar("button", texto, posicao);
			if (Input.clique && !cliqueUsado && posicao.Contains(Input.pontoGUI))
			{
				cliqueUsado = true;
				return true;
			}
			return false;
		}

		public static void Label(Rect posicao, string texto, GUIStyle estilo)
		{
			Registrar("label", texto, posicao);
		}

		public static void Box(Rect posicao, string texto)
		{
			Registrar("box", texto, posicao);
		}

		public static void DrawTexture(Rect posicao, Texture2D textura)
		{
			if (textura != null)
			{
				Registrar("texture", textura.name, posicao);
			}
		}

		public static string TextField(Rect posicao, string texto)
		{
			string id = proximoNome ?? "#" + itens.Count;
			proximoNome = null;
			if (Input.clique && NaTela(posicao).Contains(Input.pontoGUI))
			{
				focado = id;
			}
			if (focado == id && Input.digitado != null)
			{
				texto += Input.digitado;
				Input.digitado = null;
			}
			Registrar("textfield", texto, posicao);
			return texto;
		}

		public static void SetNextControlName(string nome)
		{
			proximoNome = nome;
		}

		public static void FocusControl(string nome)
		{
			focado = nome;
		}

		public static Vector2 BeginScrollView(Rect posicao, Vector2 rolagem, Rect conteudo)
		{
			deslocamentos.Push(deslocamento);
			deslocamento = new Vector2(deslocamento.x + posicao.x - rolagem.x, deslocamento.y + posicao.y - rolagem.y);
			return rolagem;
		}

		public static void EndScrollView()
		{
			deslocamento = deslocamentos.Pop();
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 ponto)
		{
			return ponto.x >= x && ponto.x < x + width && ponto.y >= y && ponto.y < y + height;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red = new Color { r = 1, a = 1 };
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : IEnumerable
	{
		public GUIStyle[] customStyles = new GUIStyle[0];

		public IEnumerator GetEnumerator()
		{
			return customStyles.GetEnumerator();
		}
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}
}
