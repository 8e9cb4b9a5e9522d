/*
 * Shows the sprite at the index of the selected rail type, so the list must follow the RailType
 * order. It updates in the editor whenever values change.
 */
using System.Collections.Generic;
using UnityEngine;

public class RailController : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer _spriteRenderer;
    [SerializeField]
    private RailType _type;
    [SerializeField]
    private List<Sprite> _sprites = new List<Sprite>();

    private void OnValidate()
    {
        SetSprite();
    }

    public void SetSprite()
    { 
        _spriteRenderer.sprite = _sprites[(int)_type];
    }
}
