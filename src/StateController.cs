/*
 * Holds a named list of states, each with an income dictionary and a start-interaction event.
 * CurrentState is the state last chosen by SetStateByName, or the first state in the list
 * otherwise. GetStateByName returns the first match, or null when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Interactable
{
    [Serializable]
    public class State
    {
        public string Name;
        public StateIncome Income = new StateIncome();
        public StateInteraction Interaction = new StateInteraction();
    }

    [Serializable]
    public class StateIncome
    {
        public Dictionary<Sprite, int> Resources = new Dictionary<Sprite, int>();
    }

    [Serializable]
    public class StateInteraction
    {
        public UnityEvent StartInteraction = new UnityEvent();
    }

    // The states of an interactable; the first is current until another is set.
    public class StateController : MonoBehaviour
    {
        [SerializeField]
        private List<State> _states = new List<State>();

        private State _current;

        public State CurrentState => _current ?? _states[0];

        public State GetStateByName(string name) => _states.Find(state => state.Name == name);

        public void SetStateByName(string name)
        {
            // An unknown name stores null, which makes CurrentState fall back to the first state
            // again.
            _current = GetStateByName(name);
        }
    }
}
