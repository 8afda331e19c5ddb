/*
 * A serializable holder for one quality level's name, main attributes and derived stats, all
 * public fields left at their defaults.
 */
using System;

using UnityEngine;

[Serializable]
public class RoleQualityUpAttributeData
{
    public int quality;
    public string name;
    public int power;
    public int agility;
    public int intelligence;
    public int physique;
    public int perception;
    public int life;
    public int attack;
    public int defense;
    public int magicAttack;
    public int magicDefense;
    public float crit;

    public RoleQualityUpAttributeData(int quality)
    {
    }
}
