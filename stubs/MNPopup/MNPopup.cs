// Stand-in for the native popup plugin's MNPopup (a native OS dialog): there is no OS dialog here,
// so Show prints the dialog (title, message and its buttons) to the output. Nobody presses a button
// or dismisses it, so the actions and the dismiss listener are never called.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A native dialog with a title, a message and buttons, each button with its action.
/// </summary>
public class MNPopup
{
    public delegate void MNPopupAction();

    string title;
    string message;
    List<string> actionTitles = new List<string>();

    public MNPopup(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void AddAction(string title, MNPopupAction action)
    {
        actionTitles.Add(title);
    }

    public void AddDismissListener(MNPopupAction listener)
    {
    }

    public void Show()
    {
        string line = "Popup: " + title + " | " + message;
        foreach (string actionTitle in actionTitles)
        {
            line += " [" + actionTitle + "]";
        }
        Host.Print(line);
    }
}
