/*
 * Counts AddCounter calls and, once the target is reached, enables the collider and raises
 * OnComplete.
 */
using UnityEngine;
using UnityEngine.Events;

public class CompleteTaskController : MonoBehaviour
{
    [SerializeField]
    private int _counterToComplete;
    [SerializeField]
    private Collider2D _collider;
    private int currentCounter;
    public UnityEvent OnComplete;

    public void AddCounter()
    {
        currentCounter++;
        // The check is at-least, not equal, so every call past the target repeats both actions.
        if (_counterToComplete <= currentCounter)
        {
            _collider.enabled = true;
            OnComplete.Invoke();
        }
    }
}
