/*
 * Exposes one UnityEvent, OnPlayerHitWrongObstacle, through a MonoBehaviourSingleton so other code
 * can raise it or listen to it.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventManager : MonoBehaviourSingleton<EventManager>
{
    public UnityEvent OnPlayerHitWrongObstacle;
}
