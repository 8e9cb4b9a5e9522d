/*
 * Activates only the hero at the given list index and deactivates the rest; an index outside the
 * list deactivates them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterEquipment : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _heroes = new List<GameObject>();

    public void SetHero(int hero)
    {
        for (int i = 0; i < _heroes.Count; i++)
        {
            _heroes[i].SetActive(i == hero);
        }
    }
}
