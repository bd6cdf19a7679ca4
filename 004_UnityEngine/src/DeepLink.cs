/*
 * Receives and sends invite links. Start subscribes OnInvite to Firebase invite events and clears
 * canInvite if that fails. OnInvite reads a friend id, a team id and a creation time from the
 * link's query string and stores them. It calls InviteStart at once only when the Main scene is
 * current; otherwise the values wait for a later public InviteStart call. InviteStart rejects
 * invites older than five minutes, otherwise sends the friend or team request and clears the
 * stored values. TeamInvite and FriendInvite build the same link shape with the other id set to 0
 * and hand it to an Android share chooser.
 */
using Firebase.DynamicLinks;
using UnityEngine;
using Firebase.Invites;

public class DeepLink : MonoBehaviour
{
    /// <summary>
    /// Set only in Start, so Instance is null until Start has run.
    /// </summary>
    static private DeepLink instance = null;
    public static DeepLink Instance { get { return instance; } }

    /// <summary>
    /// These three hold the pending invite between OnInvite and InviteStart; 0 means nothing is
    /// pending.
    /// </summary>
    private long inviteFriendId;
    private long inviteTeamId;
    private long inviteTimestamp;

    /// <summary>
    /// When false, TeamInvite and FriendInvite return without sharing anything.
    /// </summary>
    private bool canInvite;

    void Start()
    {
        instance = this;
        canInvite = true;
        try
        {
            FirebaseInvites.InviteReceived += OnInvite;
        }
        catch (System.Exception e)
        {
            canInvite = false;

            Debug.LogError("초대받기 불가");
        }
    }

    void Update()
    {
    }


    void OnInvite(object sender, InviteReceivedEventArgs e)
    {
        Debug.LogError(e.DeepLink);

        string url = e.DeepLink.ToString();

        // Query begins with '?', which Substring(1) drops. For example,
        // "?userAccountId=5&teamId=0&userInviteTimestamp=1700" splits into three "key=value"
        // items.
        string[] parseStr = new System.Uri(url).Query.Substring(1).Split(new char[] { '&' });

        long friendId = 0;
        long teamId = 0;
        long timestamp = 0;

        foreach (string item in parseStr)
        {
            string target = "userAccountId=";

            // Items with an empty value are skipped, and keys other than the three are ignored.
            // The number is read after the last '=', and a repeated key overwrites the earlier
            // value.
            if (item.StartsWith(target) && !item.EndsWith("="))
            {
                friendId = long.Parse(item.Substring(item.LastIndexOf("=") + 1));

                Debug.LogError("inviteFriendId : " + friendId);
            }
            else
            {
                target = "teamId=";

                if (item.StartsWith(target) && !item.EndsWith("="))
                {
                    teamId = long.Parse(item.Substring(item.LastIndexOf("=") + 1));

                    Debug.LogError("inviteTeamId : " + teamId);
                }
                else
                {
                    target = "userInviteTimestamp=";

                    if (item.StartsWith(target) && !item.EndsWith("="))
                    {
                        timestamp = long.Parse(item.Substring(item.LastIndexOf("=") + 1));

                        Debug.LogError("inviteTimestamp : " + timestamp);
                    }
                }
            }
        }

        // The reset means a new link replaces any invite still pending from an earlier one.
        inviteTimestamp = 0;
        inviteFriendId = 0;
        inviteTeamId = 0;

        if (friendId != 0)
        {
            inviteTimestamp = timestamp;
            inviteFriendId = friendId;

            if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Main)
            {
                InviteStart();
            }
        }

        // If both ids are nonzero in Main, the first InviteStart sends both requests and clears
        // the state. The second call then returns at the timestamp check.
        if (teamId != 0)
        {
            inviteTimestamp = timestamp;
            inviteTeamId = teamId;

            if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Main)
            {
                InviteStart();
            }
        }
    }

    public void InviteStart()
    {
        // A zero timestamp means no invite is pending.
        if (inviteTimestamp == 0)
        {
            return;
        }

        var nowTime = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

        // The millisecond difference times 10000 gives ticks. A link made 6 minutes ago gives
        // 360000 ms, so 6 minutes, and the expiry popup is shown. On that path the stored values
        // are not cleared.
        var gap = new System.TimeSpan(((long)nowTime.TotalMilliseconds - inviteTimestamp) * 10000);

        if (gap.TotalMinutes > 5)
        {
            UIManager.ShowPopup(PopupType.Mid, StringManager.GetString("EXPIRED_INVITATION"), () =>
            {
                UIManager.CloseUI(UIInfo.ErrorPopup);

            }, null, false);
            return;
        }

        if (inviteFriendId != 0)
        {
            Singleton<PlayerManager>.Instance.ReqAddFriend(inviteFriendId);
        }

        if (inviteTeamId != 0)
        {
            Singleton<PlayerManager>.Instance.ReqJoinTeam(inviteTeamId);
        }

        // Cleared so that a repeated call does nothing.
        inviteFriendId = 0;
        inviteTeamId = 0;
        inviteTimestamp = 0;
    }

    public void TeamInvite()
    {
        if (!canInvite)
        {
            return;
        }

        // userAccountId is 0, so a receiver's OnInvite takes only the team path. The timestamp is
        // the current Unix time in milliseconds, the unit InviteStart compares against.
        string invitePath = "https://invite.example/invite?userAccountId={0}&teamId={1}&userInviteTimestamp={2}";
        var invite = new DynamicLinkComponents(
            new System.Uri(string.Format(invitePath, 0, GlobalData.TeamID, ((long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalMilliseconds))),
            "https://links.example/invite"
        );
        invite.IOSParameters = new IOSParameters("com.example.app");
        invite.IOSParameters.AppStoreId = "YOUR_APP_STORE_ID";
        invite.AndroidParameters = new AndroidParameters("com.example.app");

        Debug.LogError(invite.LongDynamicLink);

        ShareTeamInvite_Android(invite.LongDynamicLink, StringManager.GetString("INVITE_TEAMMATE_MSG"));
    }

    public void FriendInvite()
    {
        if (!canInvite) return;

        // teamId is 0, so the receiver sends only a friend request.
        string invitePath = "https://invite.example/invite?userAccountId={0}&teamId={1}&userInviteTimestamp={2}";

        var invite = new DynamicLinkComponents(
            new System.Uri(string.Format(invitePath, Singleton<PlayerManager>.Instance.PlayerID, 0, ((long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalMilliseconds))),
            "https://links.example/invite"
        );
        invite.IOSParameters = new IOSParameters("com.example.app");
        invite.IOSParameters.AppStoreId = "YOUR_APP_STORE_ID";
        invite.AndroidParameters = new AndroidParameters("com.example.app");

        Debug.LogError(invite.LongDynamicLink + " : " + StringManager.GetString("INVITE_MSG"));

        ShareTeamInvite_Android(invite.LongDynamicLink, StringManager.GetString("INVITE_MSG"));

    }

    /// <summary>
    /// Builds a plain-text ACTION_SEND intent carrying the message and link, then starts a chooser
    /// from Unity's current activity. These are Java calls, so they work only on Android.
    /// </summary>
    private void ShareTeamInvite_Android(System.Uri url, string message)
    {
        using (AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent"))
        using (AndroidJavaObject intentObj = new AndroidJavaObject("android.content.Intent"))
        {
            // The Intent returned by setAction and putExtra is disposed at once; only intentObj is
            // used afterwards.
            using (var _ = intentObj.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"))) { }
            using (var _ = intentObj.Call<AndroidJavaObject>("setType", "text/plain")) { }
            using (var _ = intentObj.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Share")) { }
            using (var _ = intentObj.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), message + " : " + url))
            { }

            // EXTRA_TEXT, the part that is shared, holds the message and the link.
            using (var _ = intentObj.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + " : " + url)) { }

            using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                var chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObj, "Share");
                currentActivity.Call("startActivity", chooser);
            }
        }
    }
}
