/*
 * Builds two string payloads from server responses. For email, each entry is read as [master id,
 * group id, subject, contents, sender, end time]. Any empty subject, contents, sender or end time
 * is filled from the email setting table row found by master id and group id. The edited list is
 * then serialized into EmailContents. For events, the payload is serialized unchanged. A null or
 * empty payload leaves either string as string.Empty.
 */
using System;

public class ProtoIWatchEmailContents : ProtoBase
{
    public string EmailContents = string.Empty;

    public override bool ParseFromJSON(JSONObject json)
    {

        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                // A null or empty payload skips all processing, so EmailContents stays
                // string.Empty.
                if (temp != null && temp.Count > 0)
                {
                    for (int i = 0; i < temp.Count; i++)
                    {
                        JSONObject list = temp[i];
                        int emailMasterID = (int)list[0].n;
                        int emailGroupID = (int)list[1].n;
                        string subject = list[2].str;
                        string contents = list[3].str;
                        string sender = list[4].str;
                        string endTime = list[5].str;
                        // The lookup needs both ids: master id selects the table and group id
                        // selects the row. If either is missing, the entry is left as received.
                        EmailSettingTable emailSettingTable = DataTableMgr.Instance.GetEmailSettingTable(emailMasterID);
                        EmailSettingTable.stEmailSerttingItem data;
                        if (emailSettingTable != null)
                        {
                            if (emailSettingTable.Items.TryGetValue(emailGroupID, out data))
                            {
                                // Only fields that arrived empty are replaced. Non-empty server
                                // values take priority over table defaults. Writing back into list
                                // changes the payload that is serialized afterward.
                                if (subject == string.Empty)
                                {
                                    list[2].str = data.Subject;
                                }

                                if (contents == string.Empty)
                                {
                                    list[3].str = data.Content;
                                }

                                if (sender == string.Empty)
                                {
                                    list[4].str = data.Sender;
                                }

                                if (endTime == string.Empty)
                                {
                                    // The end time comes from the table as a non-string value and
                                    // is converted with ToString before being written into the
                                    // JSON.
                                    list[5].str = data.EndTime.ToString();
                                }
                            }
                        }
                    }

                    // Serializes the whole list, with table defaults applied, rather than the
                    // separate local variables.
                    EmailContents = temp.ToString(false);
                }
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

public class ProtoIWatchEventContents : ProtoBase
{
    public string EventContents = string.Empty;

    public override bool ParseFromJSON(JSONObject json)
    {

        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                // The payload is stored as a string only when it has entries. Otherwise
                // EventContents stays string.Empty.
                if (temp != null && temp.Count > 0)
                {
                    EventContents = temp.ToString(false);
                }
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
