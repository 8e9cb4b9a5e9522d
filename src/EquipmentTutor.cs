/*
 * Runs a one-time equipment tutorial. If the inventory has owned equipment and the profile flag is
 * unset, it sets the flag, selects the first owned item's hero, localizes the texts and shows the
 * tutorial. A pointer transform is parented to that item's view and then follows it: to the
 * equipped view on equip and back to the inventory item on unequip. Each handler unsubscribes
 * itself after its first call.
 */
using Game;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EquipmentTutor : MonoBehaviour
{
    [SerializeField]
    private GameObject _tutor;
    [SerializeField]
    private EquipmentInventory _inventory;
    [SerializeField]
    private CharacterEquipment _equipment;
    [SerializeField]
    private Transform _firstItem;
    [SerializeField]
    private List<Text> _texts = new List<Text>();

    private Game.Equipment _current;
    [SerializeField]
    private UnityEvent _equap;
    [SerializeField]
    private UnityEvent _disEqup;

    public void Init()
    {
        // The flag is set as soon as the tutorial is shown, so it appears at most once per
        // profile.
        if (_inventory.ActiveEqipment.Count > 0 && !game.GameController.Instance.Profile.HasFlag("Show_equipment_tutor"))
        {
            var replaceController = game.GameController.Instance.GetTextReplaceController();
            game.GameController.Instance.Profile.SetFlag("Show_equipment_tutor");
            _equipment.SetHero((int)_inventory.ActiveEqipment[0].Hero);
            _current = _inventory.ActiveEqipment.First();
            _firstItem.transform.SetParent(_inventory.ActiveEqipment.First().transform.GetChild(0).transform);
            _firstItem.transform.localPosition = Vector3.zero;
            _current.OnEquip += AddItem;
            _current.OnDIsEquip += Remove;

            foreach (var item in _texts)
            {
                // Each Text holds its translation key in the editor, and that key is replaced here
                // by the localized string.
                item.text = replaceController.GetTextByKey(item.text ?? "");
            }

            _tutor.SetActive(true);
        }
        else
        {
            _tutor.SetActive(false);
        }
    }

    private void AddItem(object sender, Equipment e)
    {
        _equap.Invoke();
        _firstItem.transform.SetParent(e.View.transform.GetChild(0).transform);
        _firstItem.transform.localPosition = Vector3.zero;
        _current.OnEquip -= AddItem;
    }

    private void Remove(object sender, Equipment e)
    {
        _disEqup.Invoke();
        _firstItem.transform.SetParent(e.transform.GetChild(0).transform);
        _firstItem.transform.localPosition = Vector3.zero;
        _current.OnDIsEquip -= Remove;
    }
}
