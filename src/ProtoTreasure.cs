/*
 * Two response parsers for the treasure islands read a positional JSON array: element 0 is a
 * result code, and only when it is 0 is element 1 read as a payload whose entries are consumed in
 * a fixed order by a running index. The sweep response carries credit and energy ahead of the
 * items and the island list that both parsers share. Each island row starts with an island ID, and
 * a non-zero ID is followed by one skipped field and four island fields. Any exception returns
 * false, and a non-zero result is logged without the payload being read.
 */
using System;

public class PrototTreasurePlayEndDungeon : ProtoBase
{
     public TreasureSceneItem[] islands;
     public ProtoItemInfo[] items;
     public PrototTreasurePlayEndDungeon()
     {
     }

     public override bool ParseFromJSON(JSONObject json)
     {
          try
          {
               result = (int)json[0].n;
               if (result == 0)
               {
                    JSONObject payload = json[1];
                    int index = 0;
                    int fieldIndex = 0;

                    // Items come first, so the read order must match the server's field order;
                    // moving a line shifts every later field.
                    items = ProtoItemInfo.ParseArray(payload[index++]);

                    JSONObject islandsJson = payload[index++];
                    islands = new TreasureSceneItem[islandsJson.Count];
                    for (int i = 0; i < islandsJson.Count; i++)
                    {
                         fieldIndex = 0;
                         // A row [7, x, 12, 3600, 5, 1] gives island 7, skips x, then MystID 12,
                         // MystOpenTime 3600, PreDungeonID 5 and IsPass true; a row [0] gives only
                         // the ID.
                         int chooseIslandID = (int)islandsJson[i][fieldIndex++].n;
                         islands[i] = new TreasureSceneItem(chooseIslandID);
                         if (chooseIslandID != 0)
                         {
                              fieldIndex++;
                              islands[i].MystID = (int)islandsJson[i][fieldIndex++].n;
                              islands[i].MystOpenTime = islandsJson[i][fieldIndex++].n;
                              islands[i].PreDungeonID = (int)islandsJson[i][fieldIndex++].n;
                              // Only the value 1 counts as passed; any other number gives false.
                              islands[i].IsPass = (int)islandsJson[i][fieldIndex++].n == 1;

                              Log.e("chooseIslandID"+ chooseIslandID +" MystID"+ islands[i].MystID +" MystOpenTime"+ islands[i].MystOpenTime +" PreDungeonID"+ islands[i].PreDungeonID +" IsPass"+ islands[i].IsPass);
                         }
                    }
                    return true;
               }
               else
               {
                    Log.d("response error: result id {0}", result);
               }
               // Reached for a non-zero result, so the caller gets true and must check result
               // itself to see the failure.
               return true;
          }
          catch (System.Exception exception)
          {
               Log.E("protocol parse from json error : {0}, {1}", exception.StackTrace, exception.Message);
               return false;
          }
     }
}

public class PrototTreasurePlaySweepDungeon : ProtoBase
{
     public int credit;
     public int energy;
     public TreasureSceneItem[] islands;
     public ProtoItemInfo[] items;
     public PrototTreasurePlaySweepDungeon()
     {
     }

     public override bool ParseFromJSON(JSONObject json)
     {
          try
          {
               result = (int)json[0].n;
               if (result == 0)
               {
                    JSONObject payload = json[1];
                    int index = 0;
                    int fieldIndex = 0;
                    // Credit and energy come before the items here, so the indices of every later
                    // field are two higher than in the end-dungeon parser.
                    credit = (int)payload[index++].n;
                    energy = (int)payload[index++].n;
                    items = ProtoItemInfo.ParseArray(payload[index++]);

                    JSONObject islandsJson = payload[index++];
                    islands = new TreasureSceneItem[islandsJson.Count];
                    for (int i = 0; i < islandsJson.Count; i++)
                    {
                         fieldIndex = 0;
                         int chooseIslandID = (int)islandsJson[i][fieldIndex++].n;
                         islands[i] = new TreasureSceneItem(chooseIslandID);
                         if (chooseIslandID != 0)
                         {
                              fieldIndex++;
                              islands[i].MystID = (int)islandsJson[i][fieldIndex++].n;
                              islands[i].MystOpenTime = islandsJson[i][fieldIndex++].n;
                              islands[i].PreDungeonID = (int)islandsJson[i][fieldIndex++].n;
                              islands[i].IsPass = (int)islandsJson[i][fieldIndex++].n == 1;
                         }
                    }
                    return true;
               }
               else
               {
                    Log.d("response error: result id {0}", result);
               }
               return true;
          }
          catch (System.Exception exception)
          {
               Log.E("protocol parse from json error : {0}, {1}", exception.StackTrace, exception.Message);
               return false;
          }
     }
}
