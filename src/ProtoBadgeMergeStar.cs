/*
 * Parses the star-merge badge reply: on result 0, payload slot 0 is a list of badges and slot 1
 * the changed items. number is set to the length of that badge list, and each badge is parsed in
 * place and logged with its item id.
 */
using System;

public class ProtoBadgeMergeStar : ProtoBase
{
    public ProtoItemInfo[] target_badge;
	public int number; //消耗的护符个数
	public ProtoItemInfo[] modify_items;
	
    public ProtoBadgeMergeStar() :
    base()
    {
    }

    public override bool ParseFromJSON(JSONObject json)
    {
       try
        {
            result = (int)json[0].n;
            if (result == 0)
            {
                JSONObject rootTemp=json[1][0];
				// After this line number equals target_badge.Length, since the array is sized from
				// it.
				number=rootTemp.Count;
				target_badge=new ProtoItemInfo[number];
				if(rootTemp!=null){
					for(int i=0;i<rootTemp.Count;i++){
						target_badge[i].ParseFromJson(json[1][0][i]);
						Log.d("第"+i+"个护符:"+target_badge[i].item_id);
					}
				}
				// The changed items are read after every badge, from the second payload slot.
				modify_items = ProtoItemInfo.ParseArray(json[1][1]);
            }
            else
            {
                Log.d("response error: result id {0}", result);
            }
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }

    }
}
