/*
 * An asset holding the list of equipment settings, empty until filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentSettingData : ScriptableObject
{
    public List<EquipmentSetting> EquipmentData = new List<EquipmentSetting>();
}
