/*
 * Rolls credits. On enable it hides every CreditsItem, then every Delay seconds moves the next one
 * to StartingPosition and activates it, which starts that item's own tween. Once the last entry is
 * shown the repeat stops, and OnBackButton stops both the schedule and every item's tween.
 */
using UnityEngine;

public class CreditsScreen : MonoBehaviour
{
    public CreditsItem[] TextsList;
    public Vector3 StartingPosition;
    int index;
    public float Delay = 2f;

    private void OnEnable()
    {
        for (int i = 0; i < TextsList.Length; i++)
        {
            TextsList[i].gameObject.SetActive(false);
            index = 0;
        }
        InvokeRepeating("ActivateText", 0f, Delay);
    }

    void ActivateText()
    {
        TextsList[index].transform.localPosition = StartingPosition;
        TextsList[index].gameObject.SetActive(true);
        // The index stops at the last entry, so the next call after this one would not run past
        // the array.
        if (index < TextsList.Length - 1)
        {
            index++;
        }
        else
        {
            CancelInvoke("ActivateText");
        }
    }

    public void OnBackButton()
    {
        for (int i = 0; i < TextsList.Length; i++)
        {
            TextsList[i].CancelItemTween();

        }
        CancelInvoke("ActivateText");
    }
}
