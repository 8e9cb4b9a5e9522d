/*
 * Activates the bg_3d child object once, at start.
 */
using UnityEngine;

public class BG : MonoBehaviour
{
    void Start()
    {
        transform.Find("bg_3d").gameObject.SetActive(true);
    }
}
