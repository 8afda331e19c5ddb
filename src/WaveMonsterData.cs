/*
 * Holds a wave number with left and right lists of monster values, each side having a captain
 * value that starts at 0.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

public class WaveMonsterData
{
    public int wave;
    public int leftMonsterCaptain = 0;
    public int rightMonsterCaptain = 0;
    public List<int> leftMonsters = new List<int>();
    public List<int> righterMonsters = new List<int>();

    public WaveMonsterData(int w)
    {
        wave = w;
    }
}
