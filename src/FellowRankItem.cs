/*
 * Holds one entry of a ranking list: its rank, icon id, name, character id and player info.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class FellowRankItem
{
    public int  rankValue;  //排名 
    public int  iconId;  //icon 图标
    public string charactername;  //名字
    public int characterid ;
    public RankFellowInfo fellowInfo; //玩家信息
} 
