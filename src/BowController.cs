/*
 * Each SetTarget call puts the next state controller in the list into its drop state, one per
 * call, in list order.
 */
using Interactable;
using System.Collections.Generic;
using UnityEngine;

public class BowController : MonoBehaviour
{
    [SerializeField]
    private List<StateController> _vior = new List<StateController>();

    private int _currentTarget;

    public void SetTarget()
    {
        _vior[_currentTarget].SetStateByName("drop");
        _currentTarget++;
    }
}
