// Stand-in for Unity's UI, event system and scene manager: the members the scripts call, and a
// click event that the host wires as a scene file would.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	/// <summary>A call set up in the scene: a method of target by name, with one optional argument.
	/// Cloned with its object, so a prefab's call points at the clone.</summary>
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
	}

	public class UnityEvent
	{
		public List<PersistentCall> calls = new List<PersistentCall>();

		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
		}

		public void Invoke()
		{
			foreach (PersistentCall call in calls.ToArray()) {
				System.Reflection.MethodInfo m = null;
				foreach (System.Reflection.MethodInfo candidate in call.target.GetType().GetMethods())
					if (candidate.Name == call.methodName && candidate.GetParameters().Length == (call.argument == null ? 0 : 1)) m = candidate;
				try {
					m.Invoke(call.target, call.argument == null ? null : new object[] { call.argument });
				} catch (System.Reflection.TargetInvocationException e) {
					Debug.LogError(e.InnerException.ToString());
				}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";
		public string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		[SerializeField] float m_FillAmount = 1f;
		/// <summary>Kept between 0 and 1, as the engine keeps it.</summary>
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		/// <summary>Whether the first touch is over an active UI object that covers a screen area;
		/// taps on buttons come through the host's tap command.</summary>
		public bool IsPointerOverGameObject(int pointerId)
		{
			if (Input.touchCount == 0) return false;
			return Engine.Active<RectTransform>().Exists(t => t.screenArea.Contains(Input.GetTouch(0).position));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
