/*
 * Plays the assigned particle system as soon as the object awakes.
 */
using UnityEngine;

public class CutSceneKostyl : MonoBehaviour
{
    [SerializeField] private ParticleSystem _particleSystem;

    private void Awake() => _particleSystem.Play();
   
}
