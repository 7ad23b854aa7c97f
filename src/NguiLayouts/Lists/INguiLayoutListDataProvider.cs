using System;

namespace NguiLayouts.Lists
{
    /// <summary>
    /// INguiLayoutListDataProvider is responsible of providing 
    /// both item count and item contents for a NguiLayoutsList.
    /// Since it is an Interface it is very easy to implement 
    /// any custom data source for your list.
    /// </summary>
    public interface INguiLayoutListDataProvider
    {
        /// <summary>
        /// Raised when the selection changes, for example after SelectIndex.
        /// </summary>
        event Action OnSelectionChange;

        /// <summary>
        /// Ready indicates if the DataProvider is ready to provide data to display.
        /// This is useful for lists which need to retrieve data from network etc.
        /// before they are safe to be displayed. A simple bool flag is not enough 
        /// since you probably want to retrieve the data and then display it AFTER 
        /// you have set the ready flag to true.
        /// For this purpose you migh want to make the DataProvider dispatch events 
        /// when it is ready or its data has been changed. You can then just subscribe 
        /// to such event from your view controller and act accordingly.
        /// </summary>
        bool Ready { get; }

        /// <summary>
        /// Count indicates the number of items in the list. 
        /// It doesn't have to be related to the number of 
        /// items displayed in the list view.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// SetUpElement is responsible of setting up the NguiLayoutListsElement.
        /// The NguiLayoutsList will call this method as many time as required 
        /// to fit the list view without empty spaces, usually this number is
        /// higher than the Count number of the view. When you implement this method
        /// you need to understand that the passed Element is a reusable object since 
        /// the NguiLayoutsList is heavily based on this | object pooling | programming
        /// technique. When you know a reused element is passed you can act accordingly.
        /// A simple way to say that the passed element is reused could be comparing its 
        /// Id field with the dataIndex one. So you can just return early and spare time 
        /// if it is true.
        /// </summary>
        /// <returns>A boolean telling if the passed element has been set up or should be hidden / disabled.</returns>
        /// <param name="element">NguiLayoutsListsElement which represents a single item in the view list.</param>
        bool SetUpElement(NguiLayoutListsElement element);

        /// <summary>
        /// Index of the focused item in the data, counted the same way as Count.
        /// </summary>
        int FocusIndex { get; }

        /// <summary>
        /// Sets the selected data index, which is expected to be within 0 to Count minus 1.
        /// </summary>
        void SelectIndex(int index);
    }
}
