// Stand-in for UnityEngine.EventSystems' EventSystem: the current one and its selected object (the engine can't be had here).
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        private bool selecting;

        public GameObject currentSelectedGameObject { get; private set; }

        public GameObject firstSelectedGameObject { get; set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A nested call made while a selection change is under way is dropped silently here,
            // where Unity logs an error before returning.
            if (selecting || selected == currentSelectedGameObject)
            {
                return;
            }
            selecting = true;
            ExecuteEvents.Execute(currentSelectedGameObject, pointer, ExecuteEvents.deselectHandler);
            currentSelectedGameObject = selected;
            ExecuteEvents.Execute(currentSelectedGameObject, pointer, ExecuteEvents.selectHandler);
            selecting = false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            current = this;
        }

        protected override void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
            base.OnDisable();
        }
    }
}
