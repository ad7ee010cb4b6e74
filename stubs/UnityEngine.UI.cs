// Stand-in for Unity's UI and event system, not Unity: a Button stays pressed from pointer down to
// pointer up; submit clicks it.
using System;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		/// <summary>
		/// A plain field set by hand here; in Unity, current is a property that the active
		/// EventSystem sets itself.
		/// </summary>
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
	}
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
	}
	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T>(T handler, BaseEventData eventData);
		public static EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, e) => h.OnPointerEnter((PointerEventData)e);
		public static EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown((PointerEventData)e);
		public static EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp((PointerEventData)e);
		public static EventFunction<ISubmitHandler> submitHandler = (h, e) => h.OnSubmit(e);
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			// Only the first matching component is called here; Unity's Execute calls every
			// handler on the object.
			var handler = target.GetComponent<T>();
			if (handler == null)
				return false;
			functor(handler, eventData);
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Image : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}
	public class Button : Component, IPointerDownHandler, IPointerUpHandler, ISubmitHandler
	{
		bool pressed;
		public Action onClick;
		public bool IsPressed() => pressed;
		public void OnPointerDown(PointerEventData eventData) => pressed = true;
		public void OnPointerUp(PointerEventData eventData) => pressed = false;
		public void OnSubmit(BaseEventData eventData) => onClick?.Invoke();
	}
}
