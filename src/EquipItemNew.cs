using UnityEngine;

public class EquipItemNew : VirtualItem
{
}
