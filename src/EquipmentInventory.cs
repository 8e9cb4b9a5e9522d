using Game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Builds one view per configured equipment piece; only owned pieces are shown and listed in
/// ActiveEqipment.
/// </summary>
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
            // Every piece gets a view, owned or not, so CurrentEquipment mirrors the full
            // configuration list.
            var go = Instantiate(_equipmentPrefab, Vector3.zero, Quaternion.identity, transform);
            go.Init(item, _bubble);
            go.gameObject.SetActive(game.GameController.Instance.Profile.IsHaveEquipment(go.Bonus));
            _currentEquipment.Add(go);
            if (game.GameController.Instance.Profile.IsHaveEquipment(go.Bonus))
                ActiveEqipment.Add(go);
        }

        // Yields once so callers can run it as a coroutine step.
        yield return null;
    }
}
