/*
 * Holds inspector switches for a test scene. Start registers the instance and mirrors enableLog
 * into the log, and FixedUpdate keeps that mirror current and runs two one-shot table tools when
 * their checkboxes are ticked. One tool rescales every fov in the action_event table for a camera
 * distance change and saves it as CSV. The other logs any event type that repeats on the same
 * frame of a skill.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class TestGame : MonoBehaviour
{
    public float fromEventDistance = 12;
    public float toEventDistance = 25;

	//填入游戏中的指挥官对象
	public GameObject controlFighter;	

	//固定目标生命
	public int fixFighterLife;

    public bool keyboardAction = false;

    public bool allowIdleNoneFloor = false;

    public bool enableLog = false;

    public bool addMana500 = false;

    public bool addRage500 = false;

    public bool enableDelayCast = false;

    public float autoPauseAttackTime = 0f;


    public bool batchChangeEventFov = false;
    public bool checkDuplicateFrameEvent = false;
    private bool lastAIBackup = true;

    public bool test1 = false;
    public bool test2 = false;
    public bool test3 = false;
    public bool test4 = false;
    public bool test5 = false;
    public bool test6 = false;

    static TestGame mInstance = null;
    /// <summary>
    /// Returns null unless the registered instance exists and is both active and enabled, so a
    /// disabled tester reads as absent.
    /// </summary>
    public static TestGame Instance
    {
        get
        {
            if(mInstance != null && mInstance.isActiveAndEnabled)
            {
                return mInstance;
            }
            return null;
        }
    }

    void Start()
    {
        mInstance = this;
        lastAIBackup = true;

        Log.EnableDebugLog = enableLog;
    }

    /// <summary>
    /// Moves non-zero ids to the front in place, keeping their order and pushing zeros to the end;
    /// for example {0, 0, 3, 4} becomes {3, 4, 0, 0}.
    /// </summary>
    void TrimTeamData(int[] team)
    {
        for(int i = 0; i + 1 < team.Length; ++i)
        {
            int empty = i + 1;
            while(team[i] == 0)
            {
                team[i] = team[empty];
                team[empty] = 0;
                if(empty + 1 < team.Length)
                {
                    ++empty;
                }
                else
                {
                    break;
                }
            }
        }
    }

    void FixedUpdate()
    {
        if(Log.EnableDebugLog != enableLog)
        {
            Log.EnableDebugLog = enableLog;
        }
        // The checkboxes work as buttons: each tool runs on the next fixed step and then clears
        // its own flag.
        if(batchChangeEventFov)
        {
            ChangeEventFov();
            batchChangeEventFov = false;
        }
        if(checkDuplicateFrameEvent)
        {
            CheckDuplicateFrameEvent();
            checkDuplicateFrameEvent = false;
        }
    }

    /// <summary>
    /// Each helper appends one item to a comma-separated list and adds a comma only when the list
    /// already has content; the named forms write "name":"value" or "name":number.
    /// </summary>
    string AddStringParam(string paramString, string value)
    {
        if(paramString.Length > 0)
        {
            paramString += ",";
        }
        paramString += "\"" + value + "\"";
        return paramString;
    }

    string AddStringParam(string paramString, string paramName, string value)
    {
        if (paramString.Length > 0)
        {
            paramString += ",";
        }
        paramString += "\"" + paramName + "\":\"" + value + "\"";
        return paramString;
    }

    string AddNumberParam(string paramString, int value)
    {
        if (paramString.Length > 0)
        {
            paramString += ",";
        }
        paramString += value.ToString();
        return paramString;
    }

    string AddNumberParam(string paramString, string paramName, int value)
    {
        if (paramString.Length > 0)
        {
            paramString += ",";
        }
        paramString += "\"" + paramName + "\":" + value.ToString();
        return paramString;
    }

    void AddParam(List<string> frameEvStrings, string splitString, int skillid, int frame, SkillActionFrameEventType evType, string param)
    {
        // The braces make the fragment an object, and doubling the quotes before wrapping the
        // whole text in quotes makes it one CSV field whose inner commas do not split columns; for
        // example "a":1 becomes "{""a"":1}".
        param = "{" + param + "}";
        param = param.Replace("\"", "\"\"");
        param = "\"" + param + "\"";

        frameEvStrings.Add(skillid.ToString() + splitString + frame.ToString() + splitString + ((int)evType).ToString() + splitString + param);
    }

    void ChangeEventFov()
    {
        try
        {
            List<string> frameEvStrings = new List<string>();
            var tb = DataTableMgr.Instance.GetTableByName("action_event");
            foreach (var item in tb)
            {
                var evTable = (ActionEventTable)item.Value;
                var evList = evTable.ActionEventList;
                if(evList != null)
                {
                    foreach(var evdata in evList)
                    {
                        string param = evdata.Params;
                        param = param.Replace("\"", "\"\"");
                        param = "\"" + param + "\"";
                        // Each row holds skill id, frame, event type and the quoted params; the
                        // row id is prefixed when the file is written.
                        string value = item.Key.ToString() + "," + evdata.ActionFrame + "," + evdata.EventType + "," + param;
                        
                        frameEvStrings.Add(value);
                    }
                }
            }

            {
                // The search text uses doubled quotes because the params were already escaped for
                // CSV above.
                string paramName = "\"\"fov\"\":";
                for (int i = 0;i < frameEvStrings.Count;++i)
                {
                    string line = frameEvStrings[i];
                    int iFind = line.IndexOf(paramName, 0);
                    if (iFind > 0)
                    {
                        // The number ends at the next comma, or at the closing brace when no comma
                        // follows.
                        int iFindEnd = line.IndexOf(",", iFind);
                        if (iFindEnd <= iFind)
                        {
                            iFindEnd = line.IndexOf("}", iFind);
                        }
                        if(iFindEnd > iFind)
                        {
                            string findValue = line.Substring(iFind, iFindEnd - iFind);
                            string fountValue = findValue.Substring(paramName.Length);
                            int value = int.Parse(fountValue);
                            // Keeps the view width the same at the new distance, because
                            // to·tan(new/2) equals from·tan(old/2). For example, fov 60 with 12
                            // and 25 gives tan 30° of 0.577, times 0.48 gives 0.277, whose atan is
                            // 15.5°; doubled that is 30.98, which truncates to 30.
                            int newValue = (int)(2 * Mathf.Rad2Deg * Mathf.Atan(Mathf.Tan(Mathf.Deg2Rad * value / 2) * fromEventDistance / toEventDistance));
                            Log.D("{0} - {1}", value, newValue);

                            frameEvStrings[i] = line.Replace(findValue, paramName + newValue);
                        }

                    }
                }

                // The file is created or overwritten in the current working directory, with a
                // header row and row ids counting from 1.
                using (FileStream writefs = new FileStream("action_event.csv", System.IO.FileMode.Create))
                {
                    using (StreamWriter writesw = new StreamWriter(writefs))
                    {
                        writesw.WriteLine("id,SkillID,ActionFrame,EventType,Params");
                        int rowId = 1;
                        foreach(string item in frameEvStrings)
                        {
                            writesw.WriteLine(rowId.ToString() + "," + item);

                            ++rowId;
                        }
                        writesw.Flush();
                        writesw.Close();
                        writefs.Close();

                        Log.D("file {0} updated", "action_event.csv");
                    }
                }
            }

        }
        catch (System.Exception e)
        {
            // A non-numeric fov makes int.Parse throw before the file is opened, so that failure
            // is only logged.
            Log.E("save frame events failed:{0} - {1}", e.StackTrace, e.Message);
        }
    }

    void CheckDuplicateFrameEvent()
    {
        try
        {
            Log.E("--------------------------------------------------------------");

            var tb = DataTableMgr.Instance.GetTableByName("action_event");
            foreach (var item in tb)
            {
                var evTable = (ActionEventTable)item.Value;
                var evList = evTable.ActionEventList;
                if (evList != null)
                {
                    List<int> frameEvIdList = new List<int>(evList.Count);
                    for(int i = 0;i < evList.Count;++i)
                    {
                        var evdata = evList[i];
                        int evType = evdata.EventType;
                        int frame = evdata.ActionFrame;

                        // Frame and type share one key, frame * 1000 + type, so frame 3 with type
                        // 7 gives 3007; keys stay distinct only while types are below 1000. The
                        // list is rebuilt for each skill, so duplicates are checked per skill.
                        if(frameEvIdList.Contains(frame * 1000 + evType))
                        {
                            Log.E("skill {0}, frame {1}, 发现同一帧有两个相同的事件{2}", item.Key, frame, (SkillActionFrameEventType)evType);
                        }
                        else
                        {
                            frameEvIdList.Add(frame * 1000 + evType);
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Log.E("CheckDuplicateFrameEvent error:{0} - {1}", e.StackTrace, e.Message);
        }
    }
}
