// Stand-in for the "simple drag and drop" asset's DragAndDropCell and DragAndDropItem (global namespace).
using UnityEngine;

public class DragAndDropCell : MonoBehaviour
{
    /// <summary>Places the item in this cell: it becomes a child of the cell at the cell's origin.</summary>
    public void AddItem(DragAndDropItem newItem)
    {
        newItem.transform.SetParent(transform, false);
        newItem.transform.localPosition = Vector3.zero;
    }
}

public class DragAndDropItem : MonoBehaviour
{
}
