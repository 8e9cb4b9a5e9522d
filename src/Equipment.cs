/*
 * Holds one piece's bonus and hero, which Init sets. Equip moves the piece's View under the
 * bubble, shows it and raises OnEquip. DisEquip hides the View, leaving it under the bubble, and
 * raises OnDIsEquip. Init must run before Equip, because Equip uses the bubble's transform.
 */
using System;
using UnityEngine;

namespace Game
{
    // An inventory piece; its View is the piece as worn, shown in the bubble while equipped.
    public class Equipment : MonoBehaviour
    {
        public GameObject View;

        public game.EquipmentBonuses Bonus { get; private set; }
        public game.E_PEOPLE_TYPE Hero { get; private set; }

        public event EventHandler<Equipment> OnEquip;
        public event EventHandler<Equipment> OnDIsEquip;

        private EquipmentBubble _bubble;

        public void Init(EquipmentSetting setting, EquipmentBubble bubble)
        {
            Bonus = setting.Bonus;
            Hero = setting.HeroType;
            _bubble = bubble;
        }

        public void Equip()
        {
            View.transform.SetParent(_bubble.transform);
            View.SetActive(true);
            OnEquip?.Invoke(this, this);
        }

        public void DisEquip()
        {
            View.SetActive(false);
            OnDIsEquip?.Invoke(this, this);
        }
    }
}
