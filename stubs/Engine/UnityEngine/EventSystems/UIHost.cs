// Host side of the engine UI package's event system (no engine counterpart): lets the player program and tests click objects, drag them onto others, type into input fields and move sliders.
using System;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Simulates one touch (pointerId 0) on an object the way the event system delivers it: pointer enter to the object and
	/// its parents, pointer down to the nearest object (itself or a parent) with a down handler, pointer up to the pressed
	/// object, click to the nearest object with a click handler (Button.onClick, Toggle, EventTrigger, project handlers),
	/// then pointer exit. Handlers run on every enabled component of the receiving object; an exception is logged and the
	/// rest still run.
	/// </summary>
	public static class UIHost
	{
		/// <summary>Clicks <paramref name="go"/>. False when it is inactive, under a CanvasGroup that does not block raycasts, or nothing handled the click.</summary>
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy || Blocked(go)) return false;
			Vector3 p = go.transform.position;
			var data = new PointerEventData { pointerId = 0, position = new Vector2(p.x, p.y), pointerEnter = go, selectedObject = go };
			bool handled = false;
			for (Transform t = go.transform; t != null; t = t.parent)
				handled |= Send<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(data));
			GameObject down = Receiver<IPointerDownHandler>(go), click = Receiver<IPointerClickHandler>(go);
			GameObject up = down ?? click ?? Receiver<IPointerUpHandler>(go);
			if (down != null) handled |= Send<IPointerDownHandler>(down, h => h.OnPointerDown(data));
			if (up != null) handled |= Send<IPointerUpHandler>(up, h => h.OnPointerUp(data));
			if (click != null) handled |= Send<IPointerClickHandler>(click, h => h.OnPointerClick(data));
			for (Transform t = go.transform; t != null; t = t.parent)
				handled |= Send<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(data));
			return handled;
		}

		/// <summary>Types <paramref name="text"/> into the InputField on <paramref name="go"/>: replaces its text (onValueChanged on a change), then ends the edit (onEndEdit). On a Slider instead, the number is the value its handle is moved to. False when there is no active, interactable field or slider.</summary>
		public static bool Type(GameObject go, string text)
		{
			if (go == null || !go.activeInHierarchy || Blocked(go)) return false;
			InputField field = null;
			foreach (var c in go.GetComponents<Component>())
				if (c is InputField f && f.IsInteractable()) { field = f; break; }
			if (field == null)
			{
				foreach (var c in go.GetComponents<Component>())
					if (c is Slider slider && slider.IsInteractable() && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value)) { Run(() => slider.value = value); return true; }
				return false;
			}
			Run(() => field.text = text);
			Run(() => field.onEndEdit.Invoke(field.text));
			return true;
		}

		/// <summary>Drags <paramref name="from"/> onto <paramref name="to"/> with one touch: begin drag and drag on the nearest drag handler of from (itself or a parent, the event's pointerDrag), pointer enter to to and its parents, drop on the nearest drop handler of to, end drag. False when either is inactive or blocked, or nothing can be dragged.</summary>
		public static bool Drag(GameObject from, GameObject to)
		{
			if (from == null || to == null || !from.activeInHierarchy || !to.activeInHierarchy || Blocked(from) || Blocked(to)) return false;
			GameObject dragged = Receiver<IBeginDragHandler>(from) ?? Receiver<IDragHandler>(from);
			if (dragged == null) return false;
			Vector3 a = from.transform.position, b = to.transform.position;
			var data = new PointerEventData { pointerId = 0, position = new Vector2(a.x, a.y), pointerDrag = dragged, selectedObject = dragged };
			Send<IBeginDragHandler>(dragged, h => h.OnBeginDrag(data));
			data.position = new Vector2(b.x, b.y);
			data.pointerEnter = to;
			Send<IDragHandler>(dragged, h => h.OnDrag(data));
			for (Transform t = to.transform; t != null; t = t.parent)
				Send<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(data));
			GameObject drop = Receiver<IDropHandler>(to);
			if (drop != null) Send<IDropHandler>(drop, h => h.OnDrop(data));
			Send<IEndDragHandler>(dragged, h => h.OnEndDrag(data));
			return true;
		}

		/// <summary>Drags <paramref name="from"/> with one touch to the screen point <paramref name="to"/>: begin drag where it is and drag to the point on its nearest drag handler, end drag. False when it is inactive or blocked, or nothing can be dragged.</summary>
		public static bool Drag(GameObject from, Vector2 to)
		{
			if (from == null || !from.activeInHierarchy || Blocked(from)) return false;
			GameObject dragged = Receiver<IBeginDragHandler>(from) ?? Receiver<IDragHandler>(from);
			if (dragged == null) return false;
			Vector3 a = from.transform.position;
			var data = new PointerEventData { pointerId = 0, position = new Vector2(a.x, a.y), pointerDrag = dragged, selectedObject = dragged };
			Send<IBeginDragHandler>(dragged, h => h.OnBeginDrag(data));
			data.position = to;
			Send<IDragHandler>(dragged, h => h.OnDrag(data));
			Send<IEndDragHandler>(dragged, h => h.OnEndDrag(data));
			return true;
		}

		static bool Blocked(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				foreach (var c in t.GetComponents<Component>())
					if (c is CanvasGroup g && g.enabled && !g.blocksRaycasts) return true;
			return false;
		}

		static bool Live(Component c) { return c != null && (!(c is Behaviour b) || b.isActiveAndEnabled); }

		/// <summary>The nearest of the object and its parents with a live component implementing T.</summary>
		static GameObject Receiver<T>(GameObject go) where T : class
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				foreach (var c in t.GetComponents<Component>())
					if (c is T && Live(c)) return t.gameObject;
			return null;
		}

		static bool Send<T>(GameObject go, Action<T> call) where T : class
		{
			bool any = false;
			foreach (var c in go.GetComponents<Component>())
				if (c is T h && Live(c)) { any = true; Run(() => call(h)); }
			return any;
		}

		static void Run(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}
}
