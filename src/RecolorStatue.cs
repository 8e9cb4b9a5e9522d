/*
 * In the editor, finds the first color entry that matches the selected statue color and shows its
 * first sprite on the statue. It also copies that entry's full sprite list into the progress
 * sprite swapper, replacing the old list. If no entry matches, nothing changes.
 */
using Interactable;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RecolorStatue : MonoBehaviour
{
    [SerializeField]
    private StatueColor _statueColor;
    [SerializeField]
    private List<StatueColorData> _statue= new List<StatueColorData>();
    [SerializeField]
    private OnStateProgressSpriteSwap _onStateProgressSpriteSwap;
    [SerializeField]
    private SpriteRenderer _statueImage;
    [SerializeField]
    private StateController _stateController;


    private void OnValidate()
    {
        SetColor();
    }

    private void SetColor()
    {
        var rez = _statue.Where(statue => statue.color == _statueColor);
        if (rez.Count() < 1) return;

        var current = rez.First();
        _statueImage.sprite = current.sprites[0];
        _onStateProgressSpriteSwap.SpritesToShow.Clear();

        for (int i = 0; i < current.sprites.Count; i++)
        {
            _onStateProgressSpriteSwap.SpritesToShow.Add(current.sprites[i]);
        }
    }
}
