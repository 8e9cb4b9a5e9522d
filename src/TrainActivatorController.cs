/*
 * Keeps every train collider disabled until ActivateTrains turns them on. It also counts
 * CheckAchievement calls and applies the award once the count reaches the number of trains. The
 * counter starts from its serialized value, and each call past that point applies the award again.
 */
using System.Collections.Generic;
using UnityEngine;
using game;

public class TrainActivatorController : MonoBehaviour
{
    [SerializeField]
    private AwardsInterface _awardsInterface;
    [SerializeField]
    private List<Collider2D> _trains = new List<Collider2D>();
    [SerializeField]
    private int counter;

    private void Awake()
    {
        _trains.ForEach(train => train.enabled = false);
        Debug.Log(_trains.Count);
    }

    public void ActivateTrains()
    {
        _trains.ForEach(train => train.enabled = true);
    }

    public void CheckAchievement()
    {
        counter++;
        if(counter >= _trains.Count)
        {
            _awardsInterface.Apply();
        }
    }
}
