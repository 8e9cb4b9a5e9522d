/*
 * Shows the pool sprite at the index of the chosen color and records it as the previous color, so
 * the pool must follow the ColorObject order. It runs when inspector values change and can be
 * overridden.
 */
using System.Collections.Generic;
using Interactable;
using UnityEngine;

public class RecolorVariant : MonoBehaviour
{
    [SerializeField]
    private List<Sprite> _poolSprite;
    [SerializeField]
    protected ColorObject _colorObject;
    [SerializeField]
    protected SpriteRenderer _spriteRenderer;

    [SerializeField]
    private InteractableObject _interactableObject;
    public bool _canChangeState = true;

    [SerializeField]
    private Sprite _prevColor;

    private void OnValidate()
    {
        SetSprite();
    }

    public virtual void SetSprite()
    {
        var sp = _poolSprite[(int)_colorObject];


        _spriteRenderer.sprite = sp;

        _prevColor = sp;
    }
}
