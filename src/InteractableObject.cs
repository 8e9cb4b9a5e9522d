/*
 * A mouse press invokes the start-interaction event of the current state held by the
 * StateController on the same object.
 */
using UnityEngine;

namespace Interactable
{
    public class InteractableObject : MonoBehaviour
    {
        public string NameTitle;

        public StateController StatesApi => GetComponent<StateController>();

        void OnMouseDown()
        {
            StatesApi.CurrentState.Interaction.StartInteraction.Invoke();
        }
    }
}
