/*
 * Each time the item is enabled, it tweens its local Y to targetPosition.y over TimeDelay seconds,
 * and when the move ends, items that are not messages deactivate themselves.
 */
using UnityEngine;

public class CreditsItem : MonoBehaviour
{
    public float TimeDelay = 3f;
    public bool isMessage;

    public Vector3 targetPosition;

    private void OnEnable()
    {
        LeanTween.moveLocalY(gameObject, targetPosition.y, TimeDelay).setOnComplete(OnComplete);
    }

    public void CancelItemTween()
    {
        // Stops the move where it is, so OnComplete does not run.
        LeanTween.cancel(gameObject);
    }

    void OnComplete()
    {
        if (!isMessage)
        {
            gameObject.SetActive(false);
        }
    }
}
