/*
 * Creates one equipment view under this object for each entry in the equipment settings asset,
 * passing each one the shared bubble. Views for equipment the profile owns are shown and also
 * added to ActiveEqipment. The rest stay hidden but are still kept in CurrentEquipment. Init is a
 * coroutine that finishes after yielding one frame.
 */
using Game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EquipmentInventory : MonoBehaviour
{
    [SerializeField]
    private EquipmentSettingData EquipmentViewData;
    [SerializeField]
    private Game.Equipment _equipmentPrefab;
    [SerializeField]
    private EquipmentBubble _bubble;

    private List<Equipment> _currentEquipment = new List<Equipment>();
    public List<Game.Equipment> ActiveEqipment;
    public List<Game.Equipment> CurrentEquipment => _currentEquipment;

    public IEnumerator Init()
    {
        // Instantiate all equipment items
        foreach (var item in EquipmentViewData.EquipmentData)
        {
            var equipment = Instantiate(_equipmentPrefab, Vector3.zero, Quaternion.identity, transform);
            equipment.Init(item, _bubble);
            equipment.gameObject.SetActive(game.GameController.Instance.Profile.IsHaveEquipment(equipment.Bonus));
            _currentEquipment.Add(equipment);
            if (game.GameController.Instance.Profile.IsHaveEquipment(equipment.Bonus))
                ActiveEqipment.Add(equipment);
        }

        yield return null;
    }
}
