// Stand-in for the game engine: the object model (objects, GameObjects, components, scripts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		public static void DontDestroyOnLoad(Object alvo)
		{
			GameObject go = alvo as GameObject ?? (alvo as Component).gameObject;
			go.manter = true;
		}

		public static Object[] FindObjectsOfType(Type tipo)
		{
			Object[] achados = Motor.objetos.SelectMany(o => o.componentes).Where(tipo.IsInstanceOfType).ToArray();
			Array resultado = Array.CreateInstance(tipo, achados.Length);
			Array.Copy(achados, resultado, achados.Length);
			return (Object[])resultado;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		internal bool manter;

		public GameObject(string nome)
		{
			name = nome;
			Motor.objetos.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T componente = new T();
			componente.gameObject = this;
			componentes.Add(componente);
			return componente;
		}

		public T GetComponent<T>() where T : Component
		{
			return componentes.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool iniciado;

		public void Invoke(string metodo, float segundos)
		{
			Motor.invokes.Add((this, metodo, Motor.tempo + segundos));
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute
	{
	}
}
