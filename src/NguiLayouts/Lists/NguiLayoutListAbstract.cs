using UnityEngine;

namespace NguiLayouts.Lists
{
    /// <summary>
    /// Base of the NGUI lists: its NguiLayoutListsElement children are filled from the data provider
    /// and a tapped element selects its index there.
    /// </summary>
    public abstract class NguiLayoutListAbstract : MonoBehaviour
    {
        public enum ListOrientationValue
        {
            Horizontal,
            Vertical
        }

        [SerializeField]
        private ListOrientationValue orientation = ListOrientationValue.Vertical;
        [SerializeField]
        private bool allowSelectWhenAnimate = false;

        private INguiLayoutListDataProvider dataProvider;
        private bool updating;

        public ListOrientationValue Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        public bool AllowSelectWhenAnimate
        {
            get { return allowSelectWhenAnimate; }
        }

        public bool ElementAnimating { get; private set; }

        /// <summary>
        /// Found on the list's own object unless set from outside.
        /// </summary>
        public INguiLayoutListDataProvider DataProvider
        {
            get
            {
                if (dataProvider == null)
                {
                    dataProvider = GetComponent<INguiLayoutListDataProvider>();
                }
                return dataProvider;
            }
            set
            {
                dataProvider = value;
                SetElementsDataInvalidAndUpdate();
            }
        }

        /// <summary>
        /// Sets every element up again; an element past the data or refused by the provider is hidden.
        /// </summary>
        public virtual void SetElementsDataInvalidAndUpdate()
        {
            // An element given its index asks for this update again; the update in progress covers it.
            if (updating)
            {
                return;
            }
            updating = true;
            var provider = DataProvider;
            var elements = GetComponentsInChildren<NguiLayoutListsElement>(true);
            for (int i = 0; i < elements.Length; i++)
            {
                // The elements stand for the data in their order under the list.
                var element = elements[i];
                element.Index = i;
                bool shown = provider != null && provider.Ready && element.Index < provider.Count
                    && provider.SetUpElement(element);
                element.gameObject.SetActive(shown);
            }
            updating = false;
        }

        public void SetElementAnimating()
        {
            ElementAnimating = true;
        }

        public virtual void SelectElementInCollection(NguiLayoutListsElement element)
        {
            ElementAnimating = false;
            if (DataProvider != null)
            {
                DataProvider.SelectIndex(element.Index);
            }
        }
    }
}
