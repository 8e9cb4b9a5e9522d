/*
 * Pairs a train part's broken sprite with its repaired sprite.
 */
using UnityEngine;

[System.Serializable]
public class TrainSprite
{
    public Sprite _destroy;
    public Sprite _repair;
}
