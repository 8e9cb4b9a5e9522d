/*
 * A serializable pairing of a statue color with the sprites shown for it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StatueColorData
{
    [SerializeField]
    public StatueColor color;
    [SerializeField]
    public List<Sprite> sprites = new List<Sprite>();
}
