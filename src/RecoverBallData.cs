/*
 * Parses recovery ball config from the JSON "ball" array into a list of RecoverBallItem. Each item
 * holds an id, name, description, effect type, effect id and recovery percent, and Clone makes a
 * field-by-field copy of one item.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecoverBallData
{
    public List<RecoverBallItem> recover_ball_data;

    public RecoverBallData(JSONObject json)
    {
        recover_ball_data = new List<RecoverBallItem>();

        // The list is created before parsing, so it exists even when the array has no entries.
        JSONObject JsonRecoverBall = json["ball"];
        for (int i = 0; i < JsonRecoverBall.Count; i++)
        {
            // Numbers are cast to int, and the type number is cast to RecoverBallType; a number
            // with no matching enum member still converts without error.
            RecoverBallItem temItem = new RecoverBallItem();
            //ID
            temItem.id = (int)JsonRecoverBall[i]["id"].n;
            //名字
            temItem.name = JsonRecoverBall[i]["name"].str;
            //描述
            temItem.description = JsonRecoverBall[i]["description"].str;

            // 回复球效果类型 //回复球类型: 0 按回复率回灵力。 1 回复球扣除固定数量灵力。 2 按最大灵力回复率回灵力。 3 生命值低，强制送出回复球
            temItem.type = (RecoverBallType)((int)JsonRecoverBall[i]["type"].n);

            //回复球效果ID
            temItem.effect_id = (int)JsonRecoverBall[i]["effect_id"].n;

            // 回复球回复百分比
            temItem.recover_percent = (int)JsonRecoverBall[i]["recover_percent"].n;

            recover_ball_data.Add(temItem);
        }
    }
}
public class RecoverBallItem
{
    // ID
    public int id;
    // 名字
    public string name;
    // 描述
    public string description;
    // 回复球类型: 0 按回复率回灵力。 1 回复球扣除固定数量灵力。 2 按最大灵力回复率回灵力。 3 生命值低，强制送出回复球
    public RecoverBallType type;
    // 回复球效果ID
    public int effect_id;
    // 回复球回复百分比
    public int recover_percent;

    // 克隆函数
    public RecoverBallItem Clone()
    {
        // This is a shallow copy, so the new item shares the same string instances, and those
        // cannot be changed in place.
        RecoverBallItem item = new RecoverBallItem();

        item.id = id;
        item.name = name;
        item.description = description;
        item.effect_id = effect_id;
        item.type = type;
        item.recover_percent = recover_percent; 

        return item;
    }
}
