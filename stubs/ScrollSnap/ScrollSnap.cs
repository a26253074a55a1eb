// Stand-in for the UI ScrollSnap component (a scroll view that snaps to whole pages): there is no
// dragging here, so a page is turned by GoToScreen, which sets CurrentIndex and raises
// onPanelChanged with the new page.
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Pages of a scroll view; CurrentIndex is the page in view, starting at 0.
/// </summary>
public class ScrollSnap : MonoBehaviour
{
    [Serializable]
    public class PanelChangedEvent : UnityEvent<int> { }

    public int CurrentIndex;
    public PanelChangedEvent onPanelChanged = new PanelChangedEvent();

    public void GoToScreen(int screenIndex)
    {
        if (screenIndex == CurrentIndex)
        {
            return;
        }
        CurrentIndex = screenIndex;
        onPanelChanged.Invoke(CurrentIndex);
    }
}
