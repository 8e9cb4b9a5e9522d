/*
 * Pairs a hero type with an equipment bonus and that bonus's icon sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class EquipmentSetting
{
    public game.E_PEOPLE_TYPE HeroType;
    public game.EquipmentBonuses Bonus;
    public Sprite Icon;
}
