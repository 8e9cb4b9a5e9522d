using UnityEngine;

// Where the worn pieces are shown.
public class EquipmentBubble : MonoBehaviour
{
}
