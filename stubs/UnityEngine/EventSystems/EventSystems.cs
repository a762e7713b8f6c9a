// Stand-in for Unity's UI event system (com.unity.ugui, UnityEngine.EventSystems): the event
// system with its selection, the pointer event data and the pointer handler interfaces. No
// raycasting: the start's "click" command (HostInput.Click) names the object clicked.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();

        /// <summary>The first enabled event system, or null when there is none.</summary>
        public static EventSystem current => systems.Count > 0 ? systems[0] : null;

        /// <summary>
        /// Does nothing in this stub; Unity's EventSystem stores the object as the current
        /// selection and sends deselect and select events to the old and new objects.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected)
        {
        }

        void OnEnable()
        {
            if (!systems.Contains(this)) systems.Add(this);
        }

        void OnDisable()
        {
            systems.Remove(this);
        }
    }

    public class BaseEventData
    {
        readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        internal EventSystem eventSystem => m_EventSystem;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left,
            Right,
            Middle
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerClick { get; set; }
        public bool eligibleForClick { get; set; }
        public int clickCount { get; set; }
        public float clickTime { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
