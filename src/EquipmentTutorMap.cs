/*
 * Shows the map equipment button only when the profile manager reports some equipment. On the
 * first such visit it also opens the map tutorial and sets a profile flag, so the tutorial does
 * not open again.
 */
using Game.Profile.Control;
using UnityEngine;


public class EquipmentTutorMap : MonoBehaviour
{
    [SerializeField] 
    private GameObject _tutor;
    [SerializeField] 
    private GameObject _button;

   
    private void Awake()
    {
        if (game.GameController.Instance.GetProfileManager().GetEqupmentCount() > 0)
        {
            
            if (!game.GameController.Instance.Profile.HasFlag("Show_equipment_tutor_map"))
            {
                _tutor.SetActive(true);
                game.GameController.Instance.Profile.SetFlag("Show_equipment_tutor_map");
            }

            _button.SetActive(true);
        }
        else
        {
            _button.SetActive(false);
        }

      
    }
}
