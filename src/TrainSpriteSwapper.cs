/*
 * Sets the broken and repaired sprites from the entry at the index of the selected train part
 * type, and names the interactable after that type. OnValidate calls this only when both renderers
 * and the interactable are present, so editor changes refresh the visuals.
 */
using Interactable;
using System.Collections.Generic;
using UnityEngine;

public class TrainSpriteSwapper : MonoBehaviour
{
    [SerializeField]
    private List<TrainSprite> _trainSprites = new List<TrainSprite>();
    [SerializeField]
    private TrainPartType _type;
    [SerializeField]
    private SpriteRenderer _breakState;
    [SerializeField]
    private SpriteRenderer _repairState;

    private InteractableObject interactableObject;

    private void OnValidate()
    {
        interactableObject = GetComponent<InteractableObject>();
        if (_breakState != null && _repairState != null && interactableObject != null)
        {
            SetSprite();
        }
    }

    public virtual void SetSprite()
    {
        var sprites = _trainSprites[(int)_type];
        _breakState.sprite = sprites._destroy;
        _repairState.sprite = sprites._repair;
        interactableObject.name = $"{_type}";
        if (interactableObject != null)
        {
            interactableObject.NameTitle = $"{_type}";
        }
    }
}
