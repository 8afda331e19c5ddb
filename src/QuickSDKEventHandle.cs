/*
 * Receives QuickSDK callbacks on a persistent singleton object and turns them into game state
 * changes plus a numeric SDKStatus code. Instance creates the object on first access and keeps it
 * across scene loads, while registration as the SDK listener waits until Start runs on it. Login
 * and account-switch successes store the uid and token in the local player info, then either log
 * out of a running game or dispatch EID_ACCOUNT_LOGIN.
 */
using System;
using UnityEngine;
using quicksdk;

public class QuickSDKEventHandle : QuickSDKListener
{

     private static QuickSDKEventHandle _instance;

     /// <summary>
     /// Codes set by the callbacks: 10 and 11 for init success and failure, 20 and 21 for login, 30
     /// for logout, 40, 41 and 42 for payment success, failure and cancel, 50 for exit and 60 for
     /// an account switch; it stays 0 until one of them runs.
     /// </summary>
     private int mSDKStatus = 0;
     public int SDKStatus
     {
          get { return mSDKStatus; }
     }

     private bool bInited = false;
     public bool Inited
     {
          get { return bInited; }
     }

     public static QuickSDKEventHandle Instance
     {
          get
          {
               if (_instance == null)
               {
                    GameObject go = new GameObject("quicksdkeventGo");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<QuickSDKEventHandle>();
               }
               return _instance;
          }
     }

     public void Register()
     {
     }

     private void Start()
     {
          QuickSDK.getInstance().setListener(this);
     }

     public override void onInitSuccess()
     {
          Log.w("Sdk Init Success:{0}", QuickSDK.getInstance().channelType());
          // The channel type is stored as the partner ID only on success; an init failure leaves
          // it unchanged.
          ChannelsConfig.PARTNER_ID = QuickSDK.getInstance().channelType().ToString();
          mSDKStatus = 10;
          bInited = true;
     }

     public override void onInitFailed(ErrorMsg errMsg)
     {
          mSDKStatus = 11;
     }

     public override void onLoginSuccess(UserInfo userInfo)
     {
          mSDKStatus = 20;
          // Status 20 is recorded even when a login already in progress makes this callback return
          // early.
          if (GameMgr.Instance.LoginProgress)
               return;
          // An empty uid asks the SDK to log in again.
          if (userInfo.uid.Trim().Length <= 0)
          {
               QuickSDK.getInstance().login();
               return;
          }
          LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
          {
               localPlayerInfo.Name = userInfo.uid;
               localPlayerInfo.Session = userInfo.token;

               // During play the new credentials are saved and the session ends through
               // HandleLogout; outside play the login event goes out with args {0, null}.
               if (GameMgr.Instance.GamePlaying)
               {
                    GameMgr.Instance.LocalPlayerInfo.Save();
                    GameMgr.Instance.HandleLogout();
               }
               else
               {
                    object[] args = new object[2] { 0, null };
                    EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ACCOUNT_LOGIN, args));
               }
          }
     }

     public override void onLoginFailed(ErrorMsg errMsg)
     {
          mSDKStatus = 21;
          // Each failure asks the SDK for another login right away.
          QuickSDK.getInstance().login();
     }

     public override void onSwitchAccountSuccess(UserInfo userInfo)
     {
          mSDKStatus = 60;
          if (userInfo.uid.Trim().Length <= 0)
          {
               QuickSDK.getInstance().login();
               return;
          }
          LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
          localPlayerInfo.Name = userInfo.uid;
          localPlayerInfo.Session = userInfo.token;

          if (GameMgr.Instance.GamePlaying)
          {
               GameMgr.Instance.LocalPlayerInfo.Save();
               GameMgr.Instance.HandleLogout();
          }
          else
          {
               object[] args = new object[2] { 0, null };
               EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ACCOUNT_LOGIN, args));
          }
     }

     public override void onLogoutSuccess()
     {
          // Unlike login, this returns before the status is updated, so a logout during login
          // progress leaves SDKStatus unchanged.
          if (GameMgr.Instance.LoginProgress)
               return;
          mSDKStatus = 30;

          GameMgr.Instance.GamePlaying = false;
          GameMgr.Instance.LocalPlayerInfo.Save();
          GameMgr.Instance.HandleLogout();
     }

     public override void onExitSuccess()
     {
          mSDKStatus = 50;
          GameMgr.Instance.Exit();
     }

     public override void onPaySuccess(PayResult payResult)
     {
          mSDKStatus = 40;
     }

     public override void onPayCancel(PayResult payResult)
     {
          mSDKStatus = 42;
     }

     public override void onPayFailed(PayResult payResult)
     {
          mSDKStatus = 41;
     }

     public override void onShareSuccess()
     {
     }

     public override void onShareCancel()
     {
     }

     public override void onShareFiled(ErrorMsg errMsg)
     {
     }

}
