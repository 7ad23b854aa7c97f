// Stand-in for UnityEngine.EventSystems' BaseEventData and PointerEventData (the engine can't be had here).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        private readonly EventSystem eventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }

        public bool used { get; private set; }

        public void Use()
        {
            used = true;
        }

        /// <summary>
        /// A null event system gives null and ignores sets in this stub; Unity's BaseEventData
        /// reads its event system unchecked and throws.
        /// </summary>
        public GameObject selectedObject
        {
            get { return eventSystem != null ? eventSystem.currentSelectedGameObject : null; }
            set { if (eventSystem != null) eventSystem.SetSelectedGameObject(value, this); }
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 pressPosition { get; set; }

        public Vector2 delta { get; set; }

        public GameObject pointerPress { get; set; }
    }
}
