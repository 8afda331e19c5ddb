/*
 * Keeps the client's chat state: capped caches of world, guild and per-partner private messages, a
 * whisper-partner list, each player's head and frame ids, and a list of forbidden players.
 * Instance builds the singleton lazily, and Init loads the ban-word list (passing it to
 * FilterKeyWords on a worker thread) and the emote mapping, then registers the "sync_chat" remote
 * method and three event listeners, which Dispose removes again. Live messages enter through
 * OnRecieveMsg and history through OnRequestGetWorldChat; the Add* helpers store them and
 * re-dispatch them as events carrying string dictionaries. Sends go out as "gs_chat" calls, and a
 * loading animation whose id sits in mAnimActionId stays up until a reply or an incoming message
 * clears it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// 聊天数据管理
/// </summary>
internal class ChatDataMgr
{
    /// <summary>
    /// Null until the first Instance access, and null again after Dispose.
    /// </summary>
    static ChatDataMgr s_Instance = null;

    /// <summary>
    /// Maps emote text to a quad name; ReplaceChatFace searches message text for each key.
    /// </summary>
    Dictionary<string, string> mChatFaceDict = new Dictionary<string, string>();

    /// <summary>
    /// Ids whose live messages OnRecieveMsg drops; OnForbiddenPlayer fills it and never adds
    /// duplicates.
    /// </summary>
    List<int> mForbiddenPlayerList = new List<int>();

    Thread mInitKeyWordsThread;
    /// <summary>
    /// One entry per line of ban_word_chat.bytes; stays null when that asset is missing.
    /// </summary>
    List<string> mBanWords;

    /// <summary>
    /// Zero means no loading animation is showing, because CleanAnimAction acts only on positive
    /// ids.
    /// </summary>
    int mAnimActionId = 0;
    const int mMax_Content_Length = 200;
    const float mSend_Guild_CDTime = 2f;
    const float mSend_World_CDTime = 10f;
    const float mSync_Chat_CDTime = 300f;
    const int mOpenWorldChatLevel = 1;
    const float mShowErrorTime = 1f;
    /// <summary>
    /// Cache caps: once a list holds this many entries, each new message drops the oldest one.
    /// </summary>
    public const int mMaxWorldChatNum = 1000;
    public const int mMaxGuildChatNum = 100;
    public const int mMaxPrivateChatNum = 20;
    const int mMaxWhisperPlayerNum = 20;

    /// <summary>
    /// Values match the chat type integers sent to and received from the server; OnRecieveMsg
    /// routes type 4 (Chat_Max) to relic battle guild chat.
    /// </summary>
    public enum eChatType
    {
        Chat_World = 1,//世界
        Chat_Guild = 2,//公会
        Chat_Private = 3,//私聊
        Chat_Max = 4,
    };

    /// <summary>
    /// A cached message: title is the sender title for guild chat and 0 elsewhere, and recieveTime
    /// is the local time when the client stored it, also for history entries.
    /// </summary>
    public struct stChatContentItem
    {
        public int playerId;
        public string sender;
        public int title;
        public string content;
        public int vipLv;
        public DateTime recieveTime;
        public stChatContentItem(int id, int title, string s, string content, int vipLv, DateTime time)
        {
            playerId = id;
            sender = s;
            this.title = title;
            this.vipLv = vipLv;
            this.content = content;
            recieveTime = time;
        }
    };

    /**
     *  缓存聊天信息 
     **/
    List<stChatContentItem> mCacheWorldChatList = new List<stChatContentItem>();
    List<stChatContentItem> mCacheGuildChatList = new List<stChatContentItem>();
    /// <summary>
    /// Keyed by the conversation partner's id. Each item's playerId is the speaker, so one list
    /// holds both sides of a conversation.
    /// </summary>
    Dictionary<int, List<stChatContentItem>> mCachePrivateChatList = new Dictionary<int, List<stChatContentItem>>();
    /// <summary>
    /// Kept in insertion order with no cap; entries are structs, so every update copies one out,
    /// changes it and writes it back by index.
    /// </summary>
    List<stChatPlayer> mWhisperMemberDict = new List<stChatPlayer>();
    /// <summary>
    /// newMsg marks an unread conversation; isShowing records whether the UI currently shows that
    /// partner's head.
    /// </summary>
    public struct stChatPlayer
    {
        public int playerId;
        public string nickName;
        public bool newMsg;
        public bool isShowing;
    };

    public struct stPlayerHead
    {
        public int playerId;
        public int headId;
        public int headFrameId;
    };
    /// <summary>
    /// Latest head and frame ids per player; each message that carries them overwrites the older
    /// values.
    /// </summary>
    Dictionary<int, stPlayerHead> mPlayerHeadDict = new Dictionary<int, stPlayerHead>();

    LocalPlayerInfoData mLocalPlayerData;

    public ChatDataMgr() { }

    public static ChatDataMgr Instance
    {
        get
        {
            // The check and the creation sit in one getter, so Init always finishes before the
            // first caller gets the instance.
            if (s_Instance == null)
            {
                s_Instance = new ChatDataMgr();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Reset runs first so every cache is emptied while the instance is still whole; the remote
    /// method and listeners Init registered go with it, and the next Instance access builds a fresh
    /// manager and calls Init again.
    /// </summary>
    public static void Dispose()
    {
        if (s_Instance == null)
            return;

        s_Instance.Reset();

        GameMgr.Instance.rpc.RemoveRemoteMethod("sync_chat");
        EventMgr.Instance.RemoveEventListener(EventID.EVENT_SYSTEM_MERRY_SEND_CHAT, s_Instance.OnGMBroadcast);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ADD_FORBIDDEN_PLAYER, s_Instance.OnForbiddenPlayer);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Join_Guild, s_Instance.OnJoinGuild);

        // The filter-building thread is aborted in case it is still running; the reference is
        // cleared either way.
        if (s_Instance.mInitKeyWordsThread != null)
            s_Instance.mInitKeyWordsThread.Abort();
        s_Instance.mInitKeyWordsThread = null;

        s_Instance.mChatFaceDict.Clear();
        s_Instance.mForbiddenPlayerList.Clear();

        if (s_Instance.mBanWords != null)
            s_Instance.mBanWords.Clear();
        s_Instance.mBanWords = null;

        s_Instance.mLocalPlayerData = null;

        s_Instance = null;
    }


    void Init()
    {
        // Stored first because CanChatInWorld and CanChatInGuild read it.
        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;

        TextAsset ta_banword = ResMgr.Instance.LoadTextAsset("config", "ban_word_chat.bytes");
        if (ta_banword != null)
        {
            string ss = ta_banword.text;
            mBanWords = new List<string>();
            StringReader sr = new StringReader(ss);
            string line = sr.ReadLine();
            while (line != null)
            {
                mBanWords.Add(line);
                line = sr.ReadLine();
            }
            // mBanWords is fully filled before Start, so the worker thread reads a finished list.
            mInitKeyWordsThread = new Thread(InitKeyWords);
            mInitKeyWordsThread.Start();
        }

        // Expects a JSON object whose "chatfacemapping" field maps emote keys to quad names.
        // Clearing first keeps a reload from throwing on keys that are already there.
        ta_banword = ResMgr.Instance.LoadTextAsset("config", "chatface.bytes");
        if (ta_banword != null)
        {
            JSONObject faceJson = new JSONObject(ta_banword.text);
            if (faceJson.HasField("chatfacemapping"))
            {
                mChatFaceDict.Clear();
                JSONObject json = faceJson.GetField("chatfacemapping");
                List<string> keys = json.keys;
                for (int i = 0; i < keys.Count; i++)
                {
                    string key = keys[i];
                    string val = json.GetField(key).str;
                    mChatFaceDict.Add(key, val);
                }
            }
        }

        GameMgr.Instance.rpc.AddRemoteMethod("sync_chat", OnRecieveMsg);

        EventMgr.Instance.AddEventListener(EventID.EVENT_SYSTEM_MERRY_SEND_CHAT, OnGMBroadcast);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ADD_FORBIDDEN_PLAYER, OnForbiddenPlayer);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Join_Guild, OnJoinGuild);
    }
    void InitKeyWords()
    {
        // Runs on the worker thread started by Init, with a copy of the ban-word list as an array.
        FilterKeyWords.Init(mBanWords.ToArray());
    }

    public int OpenWorldChatLevel
    {
        get { return mOpenWorldChatLevel; }
    }

    public int MaxContentLength
    {
        get { return mMax_Content_Length; }
    }

    public float GuildChatCDTime
    {
        get { return mSend_Guild_CDTime; }
    }
    public float WorldChatCDTime
    {
        get { return mSend_World_CDTime; }
    }
    public float SyncChatCDTime
    {
        get { return mSync_Chat_CDTime; }
    }
    public float ShowErrorTime
    {
        get { return mShowErrorTime; }
    }

    public List<stChatContentItem> WorldChatList
    {
        get { return mCacheWorldChatList; }
    }

    public List<stChatContentItem> GuildChatList
    {
        get { return mCacheGuildChatList; }
    }

    public List<stChatPlayer> WhisperMembers
    {
        get { return mWhisperMemberDict; }
    }
    public int WhisperPlayersCount
    {
        get { return mWhisperMemberDict.Count; }
    }
    /// <summary>
    /// Clears the message caches, whisper list, forbidden list and latest partner. It leaves the
    /// head dictionary, emote mapping, ban words and listeners in place.
    /// </summary>
    public void Reset()
    {
        mCacheWorldChatList.Clear();
        mCacheGuildChatList.Clear();
        mCachePrivateChatList.Clear();
        mWhisperMemberDict.Clear();
        mForbiddenPlayerList.Clear();
        mLatestPlayerId = 0;
    }

    public bool CanChatInWorld
    {
        get
        {
            // With the opening level at 1, any player at level 1 or above can use world chat.
            return (mLocalPlayerData.Level >= mOpenWorldChatLevel);
        }
    }

    public bool CanChatInGuild
    {
        get { return mLocalPlayerData.HasJointedGuild; }
    }

    public void RequestGetWorldChat(int playerCID)
    {
        Log.d("开启请求聊天记录条数，玩家CID为" + playerCID);
        // The reply holds world, guild and, when present, private history; OnRequestGetWorldChat
        // handles it.
        GameMgr.Instance.rpc.Call("gs_chat_lastN", new object[] { playerCID }, OnRequestGetWorldChat);
    }

    /// <summary>
    /// Expects [ret, [world, guild, private?]]. A world item is [id, name, msg, vip?, head?,
    /// frame?], and its head ids are read only at six fields or more. A guild item is [id, name,
    /// title, msg, vip, head?, frame?]. A private item is [id, name, msg, vip, toId, head?,
    /// frame?]. Every entry is stored with history set to true.
    /// </summary>
    void OnRequestGetWorldChat(JSONObject response)
    {
        Log.d("OnRequestGetWorldChat" + response);
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            JSONObject responseValue = response[1];
            JSONObject worldChat = responseValue[0];
            JSONObject guildChat = responseValue[1];
            if (worldChat != null)
            {
                // Dispatched once, before any world entry is appended, and only when a world array
                // is present.
                EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.Public_World_Chat_History, 0));
                for (int i = 0; i < worldChat.Count; i++)
                {
                    JSONObject item = worldChat[i];
                    int playerId = (int)item[0].n;
                    string sendName = item[1].str;
                    string message = item[2].str;
                    int viplv = 0;
                    if (item.Count >= 4)
                    {
                        viplv = item[3].i;
                    }
                    if (item.Count >= 6)
                    {
                        int headId = item[4].i;
                        int headframeId = item[5].i;
                        SetPlayerHead(playerId, headId, headframeId);
                    }

                    AddNewWorldChat(playerId, sendName, message, viplv, true);

                }
            }
            if (guildChat != null)
            {
                for (int i = 0; i < guildChat.Count; i++)
                {
                    JSONObject item = guildChat[i];
                    int playerId = (int)item[0].n;
                    string sender = item[1].str;
                    int senderTitle = (int)item[2].n;
                    string message = item[3].str;
                    int viplv = item[4].i;
                    if (item.Count >= 7)
                    {
                        int headId = item[5].i;
                        int headframeId = item[6].i;
                        SetPlayerHead(playerId, headId, headframeId);
                    }

                    AddNewGuildChat(playerId, sender, senderTitle, message, viplv, true);
                }
            }


            // The private array is optional, so older two-element replies still parse.
            if (responseValue.Count >= 3)
            {
                JSONObject privateChat = responseValue[2];
                for (int i = 0; i < privateChat.Count; i++)
                {
                    JSONObject item = privateChat[i];
                    int playerId = (int)item[0].n;
                    string sender = item[1].str;
                    string message = item[2].str;
                    int viplv = item[3].i;
                    int toPlayerId = item[4].i;
                    if (item.Count >= 7)
                    {
                        int headId = item[5].i;
                        int headframeId = item[6].i;
                        SetPlayerHead(playerId, headId, headframeId);
                    }

                    // A message the local player sent is filed under its recipient. A message sent
                    // to the local player is filed under its sender and marks that conversation
                    // unread. Any other message is ignored.
                    if (playerId == GameMgr.Instance.LocalPlayerInfo.ID)
                        AddPrivateContent(toPlayerId, playerId, sender, message);
                    else if (toPlayerId == GameMgr.Instance.LocalPlayerInfo.ID)
                    {
                        ChangeWhisperState(playerId, sender, true);
                        AddPrivateContent(playerId, playerId, sender, message);
                    }

                }
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
        // Dispatched with the result code after both the success and the error branch.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)(90019), ret));
    }

    /// <summary>
    /// Any type from 1 to 4 passes, Chat_Max included. The result is true even when
    /// isContainSensitiveWord skips the send, so true means the input was accepted, not that it was
    /// sent.
    /// </summary>
    public bool SendChat(eChatType chatType, string content, bool isContainSensitiveWord = false)
    {
        if (chatType < eChatType.Chat_World || chatType > eChatType.Chat_Max)
            return false;
        if (string.IsNullOrEmpty(content))
            return false;
        if (!isContainSensitiveWord)
        {
            {
                SetAnimAction();
                GameMgr.Instance.rpc.Call("gs_chat", new object[] { (int)chatType, content, 0 },
                    OnSendChat);
            }
        }
        return true;
    }

    /// <summary>
    /// On success the animation stays up. The next sync_chat message clears it in OnRecieveMsg, or
    /// the next SetAnimAction replaces it.
    /// </summary>
    private void OnSendChat(JSONObject response)
    {
        int ret = (int)response[0].n;
        if (ret != 0)
        {
            CleanAnimAction();
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    /// <summary>
    /// newContent goes into the local cache under playerId with an empty sender name, before any
    /// reply and even when the sensitive flag blocks the send. content is what goes to the server,
    /// and only content is checked for being empty.
    /// </summary>
    public bool SendWhisperChat(int speakerId, string newContent, string content, int playerId, bool isContainSensitiveWord = false)
    {
        if (string.IsNullOrEmpty(content))
            return false;
        if (playerId < 0)
            return false;
        {
            AddPrivateContent(playerId,speakerId, string.Empty, newContent);
            if (!isContainSensitiveWord)
            {
                SetAnimAction();
                GameMgr.Instance.rpc.Call("gs_chat", new object[] { (int)eChatType.Chat_Private, content, playerId },
                    OnWhisperResponse);
            }
        }
        return true;
    }


    /// <summary>
    /// The animation is cleared whatever the result. Only code 42 shows the offline prompt; other
    /// failure codes show nothing here.
    /// </summary>
    private void OnWhisperResponse(JSONObject response)
    {
        CleanAnimAction();
        int ret = (int)response[0].n;
        if (ret == 42)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CHAT_PLAYER_OFFLINE"));
            return;
        }
    }

    void SetAnimAction()
    {
        // The old animation is cleared first, so at most one loading animation belongs to this
        // manager.
        CleanAnimAction();
        mAnimActionId = UIManager.Instance.PopupAnimLoading();
    }
    void CleanAnimAction()
    {
        if (mAnimActionId > 0)
        {
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
            mAnimActionId = 0;
        }
    }

    /// <summary>
    /// Expects [id, head, frame, name, title, type, msg, vip]. The animation is cleared for every
    /// incoming message, before the forbidden check, so even a dropped message or one from another
    /// player clears it.
    /// </summary>
    void OnRecieveMsg(JSONObject response)
    {
        Log.d("OnRecieveMsg:" + response);
        int id = (int)response[0].n;
        int headId = (int)response[1].n;
        int headFrameId = (int)response[2].n;
        string sender = response[3].str;
        int senderTitle = (int)response[4].n;
        uint chatType = (uint)response[5].n;
        string msg = response[6].str;
        int viplv = (int)response[7].n;
        CleanAnimAction();
        if (IsForbiddenPlayer(id))
            return;

        // Emotes are replaced before caching, so cached lists and dispatched events hold the quad
        // markup. Type values outside 1 to 4 match no case and are dropped after the head is
        // recorded.
        msg = ReplaceChatFace(msg);
        SetPlayerHead(id, headId, headFrameId);
        Debug.LogError("我的聊天类型是:" + chatType);
        switch ((eChatType)chatType)
        {
            case eChatType.Chat_World:
                AddNewWorldChat(id, sender, msg, viplv, false);
                break;
            case eChatType.Chat_Guild:
                AddNewGuildChat(id, sender, (int)senderTitle, msg, viplv, false);
                break;
            case eChatType.Chat_Private:
                AddNewPrivateChat(id, headId, headFrameId, sender, msg, viplv, false);
                break;
            case eChatType.Chat_Max:
                Debug.LogError("我收到了一条发言,我的头衔   " + senderTitle);
                AddRelicBattleGuildChat(id, sender, senderTitle, msg, viplv, false);
                break;
        }
    }

    /// <summary>
    /// Text without '/' comes back unchanged. Otherwise every key found is replaced everywhere with
    /// a quad tag; for example, with the key "/a" mapped to "x", "hi /a" becomes "hi &lt;quad
    /// name=x size=40 width=1 /&gt;". Because the tag itself contains "/&gt;", the early exit stops
    /// triggering after the first replacement, and all remaining keys are tried.
    /// </summary>
    public string ReplaceChatFace(string content)
    {
        int index = content.IndexOf('/');
        if (index >= 0)
        {
            foreach (var item in mChatFaceDict)
            {
                string oldKey = item.Key;
                if (content.Contains(oldKey))
                {
                    string key = string.Format("<quad name={0} size=40 width=1 />", item.Value);
                    content = content.Replace(oldKey, key);
                }
                index = content.IndexOf('/');
                if (index < 0)
                    break;
            }
        }
        return content;
    }

    /// <summary>
    /// Relic battle messages are not cached, only dispatched. The capacity of 2 is just the
    /// starting size; the dictionary grows to six entries, and booleans are sent as "True" or
    /// "False".
    /// </summary>
    private void AddRelicBattleGuildChat(int playerId, string sender, int sendertitle, string content, int vipLv, bool history)
    {
        Dictionary<string, string> data = new Dictionary<string, string>(2);
        data.Add("sender", sender);
        data.Add("content", content);
        data.Add("title", sendertitle.ToString());
        data.Add("playerId", playerId.ToString());
        data.Add("history", history.ToString());
        data.Add("vipLv", vipLv.ToString());
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENT_SEND_RELICW_CHAT, data));
    }

    /// <summary>
    /// The sender becomes the latest partner, the message is filed under the sender, and the
    /// conversation is marked unread before the event goes out.
    /// </summary>
    private void AddNewPrivateChat(int playerId, int headId, int headFrameId, string sender, string content, int vipLv, bool history)
    {
        this.mLatestPlayerId = playerId;
        AddPrivateContent(playerId, playerId, sender, content);
        ChangeWhisperState(playerId, sender, true);

        Dictionary<string, string> data = new Dictionary<string, string>(2);
        data.Add("sender", sender);
        data.Add("content", content);
        data.Add("playerId", playerId.ToString());
        data.Add("history", history.ToString());
        data.Add("vipLv", vipLv.ToString());

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENT_REV_SINGLE_CHAT, data));
    }

    /// <summary>
    /// stPlayerHead is a struct, so the stored copy must be written back for the update to stick.
    /// </summary>
    void SetPlayerHead(int playerId, int headId, int headFrameId)
    {
        if (!mPlayerHeadDict.ContainsKey(playerId))
        {
            stPlayerHead head = new stPlayerHead();
            head.playerId = playerId;
            head.headId = headId;
            head.headFrameId = headFrameId;
            mPlayerHeadDict.Add(playerId, head);
        }
        else
        {
            stPlayerHead head = mPlayerHeadDict[playerId];
            head.headId = headId;
            head.headFrameId = headFrameId;
            mPlayerHeadDict[playerId] = head;
        }
    }

    /// <summary>
    /// Despite the name, returns a player's head and frame ids, or zeros for a player with no
    /// recorded head.
    /// </summary>
    public void GetPlayerId(int playerId, out int headId, out int headFrameId)
    {
        headId = 0;
        headFrameId = 0;
        if (!mPlayerHeadDict.ContainsKey(playerId))
            return;
        stPlayerHead head = mPlayerHeadDict[playerId];
        headId = head.headId;
        headFrameId = head.headFrameId;
    }

    /// <summary>
    /// A private list holds at most 20 entries. When it is full, the oldest entry is removed and
    /// its struct is reused and appended, so with 20 entries the 21st message evicts index 0. vipLv
    /// stays 0 on both paths, since every private entry starts at 0.
    /// </summary>
    void AddPrivateContent(int playerId, int speakerid, string sender, string content)
    {
        List<stChatContentItem> chatList;
        if (!mCachePrivateChatList.TryGetValue(playerId, out chatList))
        {
            chatList = new List<stChatContentItem>();
            mCachePrivateChatList.Add(playerId, chatList);
        }
        // A list is never empty once created, because a message is appended right after it is
        // made; ReadWhisperRecord depends on this.
        if (chatList.Count < mMaxPrivateChatNum)
        {
            stChatContentItem item = new stChatContentItem(speakerid, 0, sender, content, 0, TimeSync.LocalDateTime);
            chatList.Add(item);
        }
        else
        {
            var item = chatList[0];
            chatList.RemoveAt(0);
            item.sender = sender;
            item.content = content;
            item.playerId = speakerid;
            item.title = 0;
            item.recieveTime = TimeSync.LocalDateTime;
            chatList.Add(item);
        }
    }

    /// <summary>
    /// Same rotation as private chat, with a cap of 1000, and a Public_World_Chat event is
    /// dispatched for live and history entries alike.
    /// </summary>
    void AddNewWorldChat(int playerId, string sender, string content, int vipLv, bool history)
    {
        if (mCacheWorldChatList.Count < mMaxWorldChatNum)
        {
            stChatContentItem item = new stChatContentItem(playerId, 0, sender, content, vipLv, TimeSync.LocalDateTime);
            mCacheWorldChatList.Add(item);
        }
        else
        {
            var item = mCacheWorldChatList[0];
            mCacheWorldChatList.RemoveAt(0);
            item.sender = sender;
            item.content = content;
            item.playerId = playerId;
            item.title = 0;
            item.vipLv = vipLv;
            item.recieveTime = TimeSync.LocalDateTime;
            mCacheWorldChatList.Add(item);
        }

        Dictionary<string, string> data = new Dictionary<string, string>(2);
        data.Add("sender", sender);
        data.Add("content", content);
        data.Add("playerId", playerId.ToString());
        data.Add("vipLv", vipLv.ToString());
        data.Add("history", history.ToString());
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.Public_World_Chat, data));
    }

    /// <summary>
    /// Same rotation with a cap of 100. The sender title is kept in the cache and passed in the
    /// event.
    /// </summary>
    void AddNewGuildChat(int playerId, string sender, int sendertitle, string content, int vipLv, bool history)
    {
        if (mCacheGuildChatList.Count < mMaxGuildChatNum)
        {
            stChatContentItem item = new stChatContentItem(playerId, sendertitle, sender, content, vipLv, TimeSync.LocalDateTime);
            mCacheGuildChatList.Add(item);
        }
        else
        {
            var item = mCacheGuildChatList[0];
            mCacheGuildChatList.RemoveAt(0);
            item.sender = sender;
            item.content = content;
            item.playerId = playerId;
            item.title = sendertitle;
            item.vipLv = vipLv;
            item.recieveTime = TimeSync.LocalDateTime;
            mCacheGuildChatList.Add(item);
        }

        Dictionary<string, string> data = new Dictionary<string, string>(2);
        data.Add("sender", sender);
        data.Add("content", content);
        data.Add("title", sendertitle.ToString());
        data.Add("playerId", playerId.ToString());
        data.Add("history", history.ToString());
        data.Add("vipLv", vipLv.ToString());
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.Public_Faction_Chat, data));
    }

    /// <summary>
    /// Updates the first matching partner or appends a new one with isShowing false. An empty
    /// nickName never overwrites a stored name.
    /// </summary>
    public void ChangeWhisperState(int playerId, string nickName, bool newChatMsg)
    {
        int index;
        for (index = 0; index < mWhisperMemberDict.Count; index++)
        {
            stChatPlayer item = mWhisperMemberDict[index];
            if (item.playerId == playerId)
            {
                item.newMsg = newChatMsg;
                if (!string.IsNullOrEmpty(nickName))
                {
                    item.nickName = nickName;
                }
                mWhisperMemberDict[index] = item;
                return;
            }
        }
        stChatPlayer stPlayer;
        stPlayer = new stChatPlayer();
        stPlayer.playerId = playerId;
        stPlayer.nickName = nickName;
        stPlayer.newMsg = newChatMsg;
        stPlayer.isShowing = false;
        mWhisperMemberDict.Add(stPlayer);
    }

    public void SetPlayerHeadShowState(int playerId, bool show)
    {
        for (int i = 0; i < mWhisperMemberDict.Count; i++)
        {
            stChatPlayer item = mWhisperMemberDict[i];
            if (item.playerId == playerId)
            {
                item.isShowing = show;
                mWhisperMemberDict[i] = item;
                // Only the first matching entry changes; ChangeWhisperState never adds a second
                // entry for the same id.
                break;
            }
        }
    }

    /// <summary>
    /// Returns the first partner whose head is not showing, or false with id 0 and an empty name
    /// when every head is shown.
    /// </summary>
    public bool GetHidePlayer(out int playerId, out string playerName)
    {
        playerId = 0;
        playerName = string.Empty;
        for (int i = 0; i < mWhisperMemberDict.Count; i++)
        {
            stChatPlayer item = mWhisperMemberDict[i];
            if (!item.isShowing)
            {
                playerId = item.playerId;
                playerName = item.nickName;
                return true;
            }
        }
        return false;
    }

    public string GetPlayerName(int playerId)
    {
        for (int i = 0; i < mWhisperMemberDict.Count; i++)
        {
            stChatPlayer item = mWhisperMemberDict[i];
            if (item.playerId == playerId)
            {
                return mWhisperMemberDict[i].nickName;
            }
        }
        return string.Empty;
    }

    public void ResetPlayerHeadShowState()
    {
        for (int i = 0; i < mWhisperMemberDict.Count; i++)
        {
            stChatPlayer item = mWhisperMemberDict[i];
            item.isShowing = false;
            mWhisperMemberDict[i] = item;
        }
    }

    /// <summary>
    /// Marks the conversation read and returns the live cached list, so later messages show up in
    /// it; returns null for an unknown partner. The first entry may be the local player's own
    /// message, stored with an empty name, and then ChangeWhisperState keeps the existing name.
    /// </summary>
    public List<stChatContentItem> ReadWhisperRecord(int playerId)
    {
        List<stChatContentItem> chatList;
        if (mCachePrivateChatList.TryGetValue(playerId, out chatList))
        {
            ChangeWhisperState(playerId, chatList[0].sender, false);
            return chatList;
        }
        return null;
    }

    /// <summary>
    /// The cached conversation and head are removed only when the player is in the whisper list,
    /// but the close event is dispatched in every case.
    /// </summary>
    public void DeleteWhisperPlayer(int playerId)
    {
        for (int i = mWhisperMemberDict.Count - 1; i >= 0; i--)
        {
            if (mWhisperMemberDict[i].playerId == playerId)
            {
                mWhisperMemberDict.RemoveAt(i);
                mCachePrivateChatList.Remove(playerId);
                mPlayerHeadDict.Remove(playerId);
                break;
            }
        }
        if (mLatestPlayerId == playerId)
            mLatestPlayerId = 0;
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENT_CLOSE_SINGLE_CHAT, playerId));
    }

    /// <summary>
    /// Partner the whisper view opens on; 0 means none is chosen yet.
    /// </summary>
    private int mLatestPlayerId = 0;
    /// <summary>
    /// A chosen partner wins. Otherwise the first unread partner wins, falling back to the first
    /// partner. For example, [A read, B unread] picks B, and [A read, C read] picks A. The pick is
    /// stored and kept until reset or deletion.
    /// </summary>
    public int GetLatestShowPlayer()
    {
        if (mWhisperMemberDict.Count == 0)
            return 0;
        if (mLatestPlayerId == 0)
        {
            for (int i = 0; i < mWhisperMemberDict.Count; i++)
            {
                stChatPlayer item = mWhisperMemberDict[i];
                if (item.newMsg)
                {
                    mLatestPlayerId = item.playerId;
                    break;
                }
                if (mLatestPlayerId == 0)
                {
                    mLatestPlayerId = item.playerId;
                }
            }
        }
        return mLatestPlayerId;
    }

    private void OnGMBroadcast(CoreEvent evt)
    {
        // Forwards the broadcast payload unchanged under a different event id.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENT_SYSTEM_MERRY, evt.Data));
    }

    private void OnForbiddenPlayer(CoreEvent evt)
    {
        // The event data must be a boxed int, or the cast throws.
        int playerId = (int)evt.Data;
        if (mForbiddenPlayerList.Contains(playerId))
            return;
        mForbiddenPlayerList.Add(playerId);
        // A newly forbidden player also loses their whisper entry, cached conversation and head
        // record.
        DeleteWhisperPlayer(playerId);
    }

    private void OnJoinGuild(CoreEvent evt)
    {
        // Joining a guild drops the previous guild's cached messages.
        mCacheGuildChatList.Clear();
    }

    public bool IsForbiddenPlayer(int playerId)
    {
        return mForbiddenPlayerList.Contains(playerId);
    }

    public int ForbiddenPlayerNum { get { return mForbiddenPlayerList.Count; } }

}
