/*
 * Holds an ordered list of sprites, which is empty until set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Interactable
{
    public class OnStateProgressSpriteSwap : MonoBehaviour
    {
        public List<Sprite> SpritesToShow = new List<Sprite>();
    }
}
