/*
 * Drives a customer-service forum view with four panels: a paged list of the player's topics, a
 * paged list of replies to one topic, a reply form and a new-topic form, all sharing one bottom
 * button taken from the parent ServicePanel. RefreshCurrentTopic requests a page of topics (topic
 * id -1) or of one topic's replies. It caches the result in TopicPostData or ReplyIDPosterData and
 * hands only the newly received tail to UpdateServicePanel or UpdateTopicPanel, which draw it into
 * pooled rows. Scrolling near the end of either list calls ScrollEventsOnTopic, which asks for the
 * next page unless one is already loading or the last page came back short. Opening a topic, the
 * reply form or the new-topic form rebinds the bottom button and pushes an Action onto
 * ServicePanel.RecordPanelList that restores the previous view. Submitting through NewPostOrReply
 * ends in a full reload that clears every cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;
using Protocols;

/// <summary>
/// Must sit under a ServicePanel, because Awake takes the shared bottom button from that parent's
/// "Bottom" child.
/// </summary>
public class CustomerServicePanel : MonoBehaviour
{
    private Transform SectionPanel;
    private Transform SectionList;
    private Transform Section;
    private Scrollbar SectionScroll;
    private GameObject PostItem;
    /// <summary>
    /// Row step for the topic list's paging check, read from the grid's cell height.
    /// </summary>
    private float SectionItemHeight;
    private Transform TopicList;
    private Transform ContentList;
    private Transform Content;
    private Scrollbar TopicScroll;
    private GameObject ContentItem;
    private Transform Topic;
    /// <summary>
    /// Row step for the reply list's paging check: the vertical layout spacing plus a fixed 200.
    /// </summary>
    private float ContentItemHeight;
    private Transform PostDetail;
    private Text TopicText;
    private Text ReplyName;
    private Image HeadIcon;
    private Transform StateType;
    private Toggle SolvedToggle;
    private Toggle ClosedToggle;
    private InputField PostContent;
    private Transform NewPostPanel;
    private Image HeadIconOnNewPost;
    private Text NewPostName;
    private Transform PostTypeGroup;
    private Toggle ServiceToggle;
    private Toggle SuggestionToggle;
    private Toggle FeedbackToggle;
    private InputField PostTitleInput;
    private InputField PostContentInput;
    private Transform EmptyHint;
    private Button EnterButton;
    private Text EnterButtonText;

    /// <summary>
    /// Pool of topic rows, reused across redraws; row i shows TopicPostData[i], and rows past
    /// TopicPostData.Count are hidden rather than destroyed.
    /// </summary>
    private List<GameObject> TopicItemList = new List<GameObject>();
    /// <summary>
    /// Pool of reply rows shared by every topic, so opening another topic overwrites the same
    /// GameObjects.
    /// </summary>
    private List<GameObject> ContentItemList = new List<GameObject>();
    /// <summary>
    /// Every topic loaded so far, in the order the pages arrived; reset only by a full reload.
    /// </summary>
    private Google.Protobuf.Collections.RepeatedField<Protocols.PostData> TopicPostData = new Google.Protobuf.Collections.RepeatedField<Protocols.PostData>();
    /// <summary>
    /// Replies cached per topic id; pages are appended to the same list as they arrive.
    /// </summary>
    private Dictionary<long, Google.Protobuf.Collections.RepeatedField<Protocols.PostData>> ReplyIDPosterData = new Dictionary<long, Google.Protobuf.Collections.RepeatedField<Protocols.PostData>>();
    /// <summary>
    /// Set in Awake so the first OnEnable fetches from the server; cleared once the topic list has
    /// been drawn.
    /// </summary>
    private bool NeedRefresh;
    /// <summary>
    /// True when the last topic page came back full (PageCount items), which is the only sign that
    /// another page may exist.
    /// </summary>
    private bool HasMoreTopics;
    /// <summary>
    /// Per topic, whether its last reply page came back full; same meaning as HasMoreTopics.
    /// </summary>
    private Dictionary<long, bool> ReplyCountState = new Dictionary<long, bool>();
    private int PageCount = 15;
    /// <summary>
    /// Page index of the last topic page received; the next request uses this plus one.
    /// </summary>
    private int TopicPageStart;
    /// <summary>
    /// Per topic, page index of the last reply page received.
    /// </summary>
    private Dictionary<long, int> ReplyPageStartData = new Dictionary<long, int>();
    /// <summary>
    /// Guards against asking for the next topic page again while one request is still in flight;
    /// cleared in the response callback.
    /// </summary>
    private bool TopicPageLoading;
    /// <summary>
    /// Topic ids whose reply page request is still in flight.
    /// </summary>
    private HashSet<long> ReplyPageLoading = new HashSet<long>();
    /// <summary>
    /// Post type picked on the new-topic form; set by the three type toggles.
    /// </summary>
    private Protocols.PostType ChooseType;
    /// <summary>
    /// State sent with a reply; set by the Solved and Closed toggles.
    /// </summary>
    private Protocols.PostState PostingState;
    /// <summary>
    /// Topic most recently clicked; reply pages for any other topic are cached but not drawn.
    /// </summary>
    private Protocols.PostData OpenPostData;
    private void Awake()
    {
        SectionPanel = transform.Find("SectionPanel");
        SectionList = SectionPanel.Find("Viewport");
        Section = SectionPanel.Find("Viewport/Content");
        // Prefab cloned for each topic row.
        PostItem = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "MailPostItem");
        SectionItemHeight = Section.GetComponent<GridLayoutGroup>().cellSize.y;
        SectionScroll = SectionPanel.Find("Scrollbar Vertical").GetComponent<Scrollbar>();
        EmptyHint = SectionList.Find("Empty");

        TopicList = transform.Find("TopicPanel");
        ContentList = TopicList.Find("Viewport");
        Content = TopicList.Find("Viewport/Content");
        TopicScroll = TopicList.Find("Scrollbar Vertical").GetComponent<Scrollbar>();
        ContentItemHeight = Content.GetComponent<VerticalLayoutGroup>().spacing + 200f;
        Topic = Content.Find("TopicBody");
        ContentItem = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "MailReplyItem");

        PostDetail = transform.Find("PostDetail");
        TopicText = PostDetail.Find("Title").GetComponent<Text>();
        ReplyName = PostDetail.Find("NameText").GetComponent<Text>();
        HeadIcon = PostDetail.Find("Head").GetComponent<Image>();
        StateType = PostDetail.Find("Type");
        SolvedToggle = StateType.Find("Toggle1").GetComponent<Toggle>();
        ClosedToggle = StateType.Find("Toggle2").GetComponent<Toggle>();
        PostContent = PostDetail.Find("Content/Input Field").GetComponent<InputField>();

        NewPostPanel = transform.Find("NewPost");
        HeadIconOnNewPost = NewPostPanel.Find("Head").GetComponent<Image>();
        NewPostName = HeadIconOnNewPost.transform.Find("Name").GetComponent<Text>();
        PostTypeGroup = NewPostPanel.Find("Type");
        ServiceToggle = PostTypeGroup.Find("Type1").GetComponent<Toggle>();
        SuggestionToggle = PostTypeGroup.Find("Type2").GetComponent<Toggle>();
        FeedbackToggle = PostTypeGroup.Find("Type3").GetComponent<Toggle>();
        PostTitleInput = NewPostPanel.Find("Title").GetComponent<InputField>();
        PostContentInput = NewPostPanel.Find("Content/Input Field").GetComponent<InputField>();

        Transform bottom = GetComponentInParent<ServicePanel>().transform.Find("Bottom");
        EnterButton = bottom.Find("Button").GetComponent<Button>();
        EnterButtonText = EnterButton.transform.Find("Text").GetComponent<Text>();

        // Forces the first OnEnable to request topics from the server instead of drawing the empty
        // cache.
        NeedRefresh = true;
        InitEvents();
    }
    private void InitEvents()
    {
        ServiceToggle.onValueChanged.AddListener(OnServiceToggleChanged);
        SuggestionToggle.onValueChanged.AddListener(OnSuggestionToggleChanged);
        FeedbackToggle.onValueChanged.AddListener(OnFeedbackToggleChanged);
        SolvedToggle.onValueChanged.AddListener(OnSolvedToggleChanged);
        ClosedToggle.onValueChanged.AddListener(OnClosedToggleChanged);
        PostContent.onValueChanged.AddListener(OnReplyContentChanged);
        PostTitleInput.onValueChanged.AddListener(OnPostTitleChanged);
        PostContentInput.onValueChanged.AddListener(OnPostContentChanged);
    }
    private void OnEnable()
    {
        // A pending "1" flag forces a refetch even when topics are cached; both flags are
        // cleared as soon as they are read.
        if (NeedRefresh || PlayerPrefData.NewPost == "1")
        {
            // Both preference flags are written as "False", so only a fresh "1" set elsewhere
            // triggers the forced reload again.
            PlayerPrefData.NewPost = "False";
            PlayerPrefData.ServiceHint = "False";
            RefreshCurrentTopic(0, 15, -1, true);
        }
        else
        {
            UpdateServicePanel(TopicPostData);
        }
    }
    /// <summary>
    /// Draws list as the tail of TopicPostData: drawing starts at index TopicPostData.Count -
    /// list.Count. For example, with 20 cached topics and a 5-item page, cou starts at 15 and rows
    /// 15 to 19 are filled. Passing TopicPostData itself gives 0 and redraws every row.
    /// Precondition: list must be the last list.Count items of TopicPostData.
    /// </summary>
    private void UpdateServicePanel(Google.Protobuf.Collections.RepeatedField<Protocols.PostData> list)
    {
        // The section list is the view the recorded back actions return to, so any pending ones
        // are dropped here.
        ServicePanel.RecordPanelList.Clear();
        // The scroll listener is detached while rows are rebuilt and only reattached two frames
        // later by SetNormalizedPosition. Scroll value changes made meanwhile, such as
        // SectionScroll.value = 1f after a reload, therefore cannot start a page request.
        SectionScroll.onValueChanged.RemoveAllListeners();
        EnterButton.interactable = true;
        EnterButton.gameObject.SetActive(true);
        NeedRefresh = false;
        int cou = TopicPostData.Count - list.Count;
        // Grows the pool to cover every cached topic, not just the new ones, so the indexing from
        // cou never runs past the pool.
        while (TopicItemList.Count < TopicPostData.Count)
        {
            GameObject newPostData = Instantiate(PostItem);
            TopicItemList.Add(newPostData);
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject newPostData = TopicItemList[cou];
            newPostData.gameObject.SetActive(true);
            newPostData.transform.SetParent(Section, false);
            Transform Line = newPostData.transform.Find("Line");
            Line.gameObject.SetActive(true);
            // Hides the divider on the last row of the list passed in; rows drawn by earlier calls
            // are not touched.
            if (i == list.Count - 1)
            {
                Line.gameObject.SetActive(false);
            }
            UpdatePostData(newPostData, list[i]);
            cou++;
        }

        for (int i = TopicPostData.Count; i < TopicItemList.Count; i++)
        {
            TopicItemList[i].gameObject.SetActive(false);
        }

        EnterButton.onClick.RemoveAllListeners();
        EnterButtonText.text = StringManager.GetString(220);
        EnterButton.onClick.AddListener(OnNewPostClick);
        // Disabling and re-enabling the ScrollRect makes it pick up the new content size.
        ScrollRect scrollRect = SectionScroll.transform.parent.GetComponent<ScrollRect>();
        scrollRect.enabled = false;
        scrollRect.enabled = true;
        StartCoroutine(SetNormalizedPosition());
    }
    /// <summary>
    /// Waits two frames for the layout to settle before reattaching the paging listener.
    /// </summary>
    IEnumerator SetNormalizedPosition()
    {
        yield return null;
        yield return null;
        SectionScroll.onValueChanged.AddListener(delegate (float value)
        {
            ScrollEventsOnTopic(SectionList, Section, SectionItemHeight, true);
        });
    }
    /// <summary>
    /// Fills one topic row and binds its click to open that topic. Replies are drawn from cache
    /// when the topic has been opened before; otherwise page 0 is requested and drawn when it
    /// arrives.
    /// </summary>
    private void UpdatePostData(GameObject data, Protocols.PostData info)
    {
        Text title = data.transform.Find("Title").GetComponent<Text>();
        title.text = info.title;
        Text type = data.transform.Find("Type").GetComponent<Text>();
        SetStateText(info.topicState, type);
        Text time = data.transform.Find("Time").GetComponent<Text>();
        time.text = Utility.GetTimeToString(info.updateTime);

        Image icon = data.transform.Find("Icon").GetComponent<Image>();
        if (info.top)
        {
            icon.overrideSprite = AtlasManager.LoadSprite("icon_post_top");
        }
        else
        {
            icon.overrideSprite = AtlasManager.LoadSprite("icon_post");
        }

        Button b = data.GetComponent<Button>();
        b.onClick.RemoveAllListeners();
        b.onClick.AddListener(delegate ()
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            TopicList.gameObject.SetActive(true);
            // Starts the reply list at the top; the scroll listener is still detached from any
            // earlier UpdateTopicPanel, or is removed again when the replies are drawn.
            TopicScroll.value = 1f;
            SectionPanel.gameObject.SetActive(false);
            OpenPostData = info;
            if (ReplyIDPosterData.ContainsKey(info.topicID))
            {
                UpdateTopicPanel(ReplyIDPosterData[info.topicID], info);
            }
            else
            {
                RefreshCurrentTopic(0, PageCount, info.topicID, false);
            }
            // Back action: redraw the whole topic list from cache and swap the panels back.
            ServicePanel.RecordPanelList.Add(new Action(delegate ()
            {
                UpdateServicePanel(TopicPostData);
                SectionPanel.gameObject.SetActive(true);
                TopicList.gameObject.SetActive(false);
            }));
        });
    }
    /// <summary>
    /// Only these four states set the text; any other state leaves the label a pooled row already
    /// showed.
    /// </summary>
    private void SetStateText(Protocols.PostState state, Text type)
    {
        switch (state)
        {
            case PostState.Unsolved:
                type.text = StringManager.GetString(109);
                break;
            case PostState.Feedback:
                type.text = StringManager.GetString(110);
                break;
            case PostState.Resolved:
                type.text = StringManager.GetString(286);
                break;
            case PostState.Closed:
                type.text = StringManager.GetString(108);
                break;
        }
    }
    /// <summary>
    /// Draws list as the tail of the cached replies for topicData, using the same tail indexing as
    /// UpdateServicePanel. Precondition: ReplyIDPosterData already holds topicData.topicID, or the
    /// indexer throws. On first load list is the cached list itself, so cou starts at 0.
    /// </summary>
    private void UpdateTopicPanel(Google.Protobuf.Collections.RepeatedField<Protocols.PostData> list, PostData topicData)
    {
        TopicScroll.onValueChanged.RemoveAllListeners();
        int count = list.Count;
        int cou = ReplyIDPosterData[topicData.topicID].Count - list.Count;
        Text title = Content.Find("TopicTitle").GetComponent<Text>();
        title.text = topicData.title;
        // The pool is sized to this topic's reply count; extra rows left from a longer topic are
        // hidden by the loop below.
        while (ContentItemList.Count < ReplyIDPosterData[topicData.topicID].Count)
        {
            GameObject newPostData = Instantiate(ContentItem);
            ContentItemList.Add(newPostData);
        }
        for (int i = 0; i < count; i++)
        {
            ContentItemList[cou].SetActive(true);
            ContentItemList[cou].transform.SetParent(Content, false);
            UpdateContentPanel(ContentItemList[cou], list[i]);
            cou++;
        }

        for (int i = ReplyIDPosterData[topicData.topicID].Count; i < ContentItemList.Count; i++)
        {
            ContentItemList[i].gameObject.SetActive(false);
        }
        // Closed topics hide the reply button; every other state shows it.
        if (topicData.topicState == PostState.Closed)
        {
            EnterButton.gameObject.SetActive(false);
        }
        else
        {
            EnterButton.gameObject.SetActive(true);
        }
        EnterButton.interactable = true;
        EnterButton.onClick.RemoveAllListeners();
        EnterButtonText.text = StringManager.GetString(275);
        // Opens the reply form and records a back action that redraws the captured list for this
        // topic.
        EnterButton.onClick.AddListener(delegate () {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            PostDetail.gameObject.SetActive(true);
            TopicList.gameObject.SetActive(false);
            ReplyOnClick(topicData);
            ServicePanel.RecordPanelList.Add(new Action(delegate ()
            {
                TopicList.gameObject.SetActive(true);
                UpdateTopicPanel(list, topicData);
                PostDetail.gameObject.SetActive(false);
            }));
        });
        ScrollRect scrollRect = TopicScroll.transform.parent.GetComponent<ScrollRect>();
        scrollRect.enabled = false;
        scrollRect.enabled = true;
        StartCoroutine(UpdateNormalizedPosition());
    }
    /// <summary>
    /// Same two-frame delay as SetNormalizedPosition, for the reply list.
    /// </summary>
    IEnumerator UpdateNormalizedPosition()
    {
        yield return null;
        yield return null;
        TopicScroll.onValueChanged.AddListener(delegate (float value)
        {
            ScrollEventsOnTopic(ContentList, Content, ContentItemHeight, false);
        });
    }
    private void UpdateContentPanel(GameObject data, Protocols.PostData info)
    {
        Transform content = data.transform.Find("Content");
        Text name = content.Find("Name").GetComponent<Text>();
        name.text = info.posterName;
        Text tag = name.transform.Find("Tag").GetComponent<Text>();
        Text state = content.Find("Type").GetComponent<Text>();
        SetStateText(info.postState, state);
        Text time = content.Find("Time").GetComponent<Text>();
        time.text = Utility.GetTimeToString(info.createTime);
        Text replyIndex = content.Find("ReplyIndex").GetComponent<Text>();
        // Reply numbers are shown one-based: replayIndex 0 shows as 1 followed by string 281.
        replyIndex.text = string.Concat(info.replayIndex + 1, StringManager.GetString(281));
        Text serviceReply = data.transform.Find("ServiceReply").GetComponent<Text>();
        serviceReply.text = info.brief;
        Image icon = data.transform.Find("IconMask/Image").GetComponent<Image>();
        // Posters that are neither NormalPoster nor OfficialPoster keep the icon and tag left over from the
        // pooled item.
        if (info.posterType == PosterType.NormalPoster)
        {
            // NormalPoster replies show the local player's avatar taken from PlayerManager, not
            // one read from the post.
            PlayerInfo playerInfo = PlayerManager.Instance.PlayerInfo;
            AvatarConfig Aconfig = ConfigManager.GetAvatarConfig(playerInfo.avatar);
            icon.overrideSprite = AtlasManager.LoadSprite(Aconfig.IcoPath);
            tag.text = string.Empty;
        }
        else if (info.posterType == PosterType.OfficialPoster)
        {
            AvatarConfig Aconfig = ConfigManager.GetAvatarConfig("icon_GMicon");
            icon.overrideSprite = AtlasManager.LoadSprite(Aconfig.IcoPath);
            tag.text = StringManager.GetString(287);
        }
    }
    /// <summary>
    /// Prepares the reply form for info's topic. The button stays disabled until
    /// OnReplyContentChanged sees non-empty text.
    /// </summary>
    private void ReplyOnClick(Protocols.PostData info)
    {
        EnterButton.interactable = false;
        PostContent.text = string.Empty;
        TopicText.text = "[" + info.title + "]";
        ReplyName.text = PlayerManager.Instance.PlayerInfo.name;
        AvatarConfig Aconfig = ConfigManager.GetAvatarConfig(PlayerManager.Instance.PlayerInfo.avatar);
        if (Aconfig != null)
        {
            HeadIcon.overrideSprite = AtlasManager.LoadSprite(Aconfig.IcoPath);
        }
        // Resolved is the default state for a reply. Setting it fires OnSolvedToggleChanged, which
        // sets PostingState.
        SolvedToggle.isOn = true;
        EnterButton.onClick.RemoveAllListeners();
        EnterButtonText.text = StringManager.GetString(280);
        EnterButton.onClick.AddListener(delegate () {
            // topicID is also passed as replyToID; it is not -1, so NewPostOrReply sends
            // PostingState instead of Unsolved.
            NewPostOrReply(info.title, PostContent.text, info.topicID, info.topicID);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
    }
    /// <summary>
    /// Resets the new-topic form. The submit button stays disabled until
    /// CheckAddPostEnterButtonState sees both title and content.
    /// </summary>
    private void ShowNewPostPanel()
    {
        EnterButton.interactable = false;
        PostTitleInput.text = string.Empty;
        PostContentInput.text = string.Empty;
        NewPostName.text = PlayerManager.Instance.PlayerInfo.name;
        AvatarConfig Aconfig = ConfigManager.GetAvatarConfig(PlayerManager.Instance.PlayerInfo.avatar);
        if (Aconfig != null)
        {
            HeadIconOnNewPost.overrideSprite = AtlasManager.LoadSprite(Aconfig.IcoPath);
        }
        // Service is the default type; turning the toggle on runs OnServiceToggleChanged, which
        // sets ChooseType.
        ServiceToggle.isOn = true;
        EnterButton.onClick.RemoveAllListeners();
        EnterButtonText.text = StringManager.GetString(280);
        EnterButton.onClick.AddListener(OnSubmitNewPost);
    }
    /// <summary>
    /// Enables submit only when both the title and the content have a non-zero length as measured
    /// by Utility.GetStringLength.
    /// </summary>
    private void CheckAddPostEnterButtonState()
    {
        if (Utility.GetStringLength(PostTitleInput.text) > 0 && Utility.GetStringLength(PostContentInput.text) > 0)
        {
            EnterButton.interactable = true;
        }
        else
        {
            EnterButton.interactable = false;
        }
    }

    /// <summary>
    /// Requests one page of posts. Tid -1 means the topic list; any other value means the replies
    /// of that topic. With isNewOrReply every cache is reset and the list is rebuilt from the
    /// returned page; otherwise the page is appended to the matching cache.
    /// </summary>
    private void RefreshCurrentTopic(int pageStart, int pageCount, long Tid, bool isNewOrReply = false)
    {
        ReqListPosts req = new ReqListPosts();
        req.topicID = Tid;
        req.pageStart = pageStart;
        req.pageCount = pageCount;
        req.section = Protocols.PostSection.OrderSection;
        req.playerID = PlayerManager.Instance.PlayerID;
        PlayerManager.Instance.RequestAndReceiveMessage(req, delegate (AckListPosts ack)
        {
            Debug.Log("ListPosts errorCode:" + ack.errorCode);
            Debug.Log("ListPosts count:" + ack.list.Count);
            Debug.Log("ListPosts pageStart:" + pageStart);
            // The loading guard is cleared before the error check, so a failed page can be
            // requested again by the next scroll.
            if (Tid == -1)
            {
                TopicPageLoading = false;
            }
            else
            {
                ReplyPageLoading.Remove(Tid);
            }
            if (ack.errorCode != 0)
            {
                return;
            }
            if (isNewOrReply == true)
            {
                // A full page means more may follow. With PageCount 15, a 15-item page sets true
                // and a 9-item page sets false. The comparison uses the field PageCount, not the
                // pageCount argument.
                HasMoreTopics = ack.list.Count == PageCount;
                TopicPageStart = 0;
                TopicPostData.Clear();
                ReplyIDPosterData.Clear();
                ReplyCountState.Clear();
                ReplyPageStartData.Clear();
                TopicPostData.AddRange(ack.list);
                UpdateServicePanel(ack.list);
                NewPostPanel.gameObject.SetActive(false);
                PostDetail.gameObject.SetActive(false);
                SectionPanel.gameObject.SetActive(true);
                SectionScroll.value = 1f;
            }
            else if (Tid == -1)
            {
                Google.Protobuf.Collections.RepeatedField<Protocols.PostData> added = new Google.Protobuf.Collections.RepeatedField<Protocols.PostData>();
                for (int i = 0; i < ack.list.Count; i++)
                {
                    // Topics already cached are skipped, so a page that overlaps the cache adds
                    // only its new entries.
                    if (!TopicPostData.Contains(ack.list[i]))
                    {
                        TopicPostData.Add(ack.list[i]);
                        added.Add(ack.list[i]);
                    }
                }
                HasMoreTopics = ack.list.Count == PageCount;
                TopicPageStart = pageStart;
                // Only the items added above are rendered as the new tail; the rows are then
                // indexed from TopicPostData.Count - list.Count.
                UpdateServicePanel(added);
                NeedRefresh = false;
            }
            else
            {
                if (ReplyIDPosterData.ContainsKey(Tid))
                {
                    ReplyIDPosterData[Tid].AddRange(ack.list);
                }
                else
                {
                    // Stores the received list itself, so a later page for this topic is appended
                    // to this same collection.
                    ReplyIDPosterData.Add(Tid, ack.list);
                }
                ReplyCountState[Tid] = ack.list.Count == PageCount;
                ReplyPageStartData[Tid] = pageStart;
                // Replies are drawn only when they belong to OpenPostData, the topic the user most
                // recently clicked.
                if (OpenPostData.topicID == Tid)
                {
                    UpdateTopicPanel(ack.list, OpenPostData);
                }
            }
            // The empty hint follows any first page, topics or replies: shown when it came back
            // with no items, hidden otherwise.
            if (pageStart == 0)
            {
                if (ack.list.Count != 0)
                {
                    EmptyHint.gameObject.SetActive(false);
                }
                else
                {
                    EmptyHint.gameObject.SetActive(true);
                }
            }
        }, 5);
    }

    /// <summary>
    /// Sends a new topic or reply. topicID -1 with replyToID -1 is a new topic with state Unsolved;
    /// any other replyToID marks a reply whose state comes from PostingState.
    /// </summary>
    private void NewPostOrReply(string title, string content, long topicID = 0, long replyToID = -1)
    {
        ReqNewPost req = new ReqNewPost();
        PostData post = new PostData();
        post.postType = ChooseType;
        post.title = title;
        post.brief = content;
        post.posterID = PlayerManager.Instance.PlayerID;
        post.posterType = Protocols.PosterType.NormalPoster;
        post.section = Protocols.PostSection.OrderSection;
        post.postState = Protocols.PostState.Unsolved;
        post.topicID = topicID;
        post.replyToID = replyToID;
        post.posterName = PlayerManager.Instance.PlayerInfo.name;
        if (replyToID != -1)
        {
            post.postState = PostingState;
        }
        req.post = post;
        PlayerManager.Instance.RequestAndReceiveMessage(req, delegate (AckNewPost ack)
        {
            Debug.Log("NewPostErrorCode:" + ack.errorCode);
            // Runs for every response, so success also shows a message, chosen from topicID.
            ShowError(ack.errorCode, topicID);
            if (ack.errorCode == 0)
            {
                // A successful post reloads the first topic page and resets all caches; the reload
                // callback also returns to the section panel.
                RefreshCurrentTopic(0, PageCount, -1, true);
            }
        }, 5);
    }
    /// <summary>
    /// Maps a post result to a hint popup text. Code 0 is success: 291 for a new topic (topicID
    /// -1), 290 for a reply. Codes not listed show the popup with an empty string.
    /// </summary>
    private void ShowError(Protocols.PostError error, long topicID)
    {
        string errorText = string.Empty;
        switch (error)
        {
            case 0:
                if (topicID == -1)
                {
                    errorText = StringManager.GetString(291);
                } else
                {
                    errorText = StringManager.GetString(290);
                }
                break;
            case Protocols.PostError.NotAllowInvalidTopic:
                errorText = StringManager.GetString(289);
                break;
            case Protocols.PostError.NotAllowedToInsert_Circle:
                errorText = StringManager.GetString(285);
                break;
            case Protocols.PostError.NotAllowedToInsert_Message1:
                errorText = StringManager.GetString(283);
                break;
            case Protocols.PostError.NotAllowedToInsert_Message2:
                errorText = StringManager.GetString(282);
                break;
            case Protocols.PostError.NotAllowedToInsert_Message3:
                errorText = StringManager.GetString(284);
                break;
            case Protocols.PostError.NotAllowedToReply_Topic:
                errorText = StringManager.GetString(288);
                break;
            default:
                break;
        }
        UIManager.ShowPopup(PopupType.HintPopup, errorText, null, null, false);
    }
    /// <summary>
    /// Starts the next page when the space left below the middle of the viewport is more than one
    /// row and less than six rows. It computes remain = contentHeight - offset - viewHeight / 2.
    /// For example, content 3000, offset 2000 and view 800 give remain 600. With rows of 120 that
    /// is 5 rows, so a page is requested; remain 720 gives 6 and returns.
    /// </summary>
    private void ScrollEventsOnTopic(Transform viewport, Transform content, float itemHeight, bool isSection)
    {
        float viewHeight = viewport.GetComponent<RectTransform>().rect.height;
        float contentHeight = content.GetComponent<RectTransform>().rect.height;
        Vector3 viewPosition = viewport.transform.localPosition;
        Vector3 contentPosition = content.transform.localPosition;
        // How far the content has been scrolled up relative to the viewport.
        float offset = contentPosition.y - viewPosition.y;
        float remain = contentHeight - offset - viewHeight / 2f;
        // At or below one row of space left, no request is made.
        if (!(remain > itemHeight))
        {
            return;
        }
        int remainCount = (int)(remain / itemHeight);
        if (remainCount > 5)
        {
            return;
        }
        if (isSection)
        {
            if (HasMoreTopics)
            {
                if (!TopicPageLoading)
                {
                    TopicPageLoading = true;
                    RefreshCurrentTopic(TopicPageStart + 1, PageCount, -1, false);
                }
            }
            return;
        }
        // Reply paging needs a full last page, a recorded page index and no request in flight for
        // the open topic.
        if (!ReplyCountState.ContainsKey(OpenPostData.topicID) || !ReplyCountState[OpenPostData.topicID])
        {
            return;
        }
        if (!ReplyPageStartData.ContainsKey(OpenPostData.topicID) || ReplyPageLoading.Contains(OpenPostData.topicID))
        {
            return;
        }
        // Marked before the request; RefreshCurrentTopic removes it when the response arrives,
        // whether it succeeded or failed.
        ReplyPageLoading.Add(OpenPostData.topicID);
        int nextPageStart = ReplyPageStartData[OpenPostData.topicID] + 1;
        RefreshCurrentTopic(nextPageStart, PageCount, OpenPostData.topicID, false);
    }
    private void OnServiceToggleChanged(bool value)
    {
        Text tog = ServiceToggle.transform.Find("Label").GetComponent<Text>();
        if (value == true)
        {
            ChooseType = Protocols.PostType.Service;
            // Selected labels turn grey and deselected ones white; the same pair of colours is
            // used by all five toggles.
            tog.color = new Color(90 / 255F, 90 / 255F, 90 / 255F);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        }
        else
        {
            tog.color = Color.white;
        }
    }
    private void OnSuggestionToggleChanged(bool value)
    {
        Text tog = SuggestionToggle.transform.Find("Label").GetComponent<Text>();
        if (value == true)
        {
            ChooseType = Protocols.PostType.Suggestion;
            tog.color = new Color(90 / 255F, 90 / 255F, 90 / 255F);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        }
        else
        {
            tog.color = Color.white;
        }
    }
    private void OnFeedbackToggleChanged(bool value)
    {
        Text tog = FeedbackToggle.transform.Find("Label").GetComponent<Text>();
        if (value == true)
        {
            ChooseType = Protocols.PostType.Feedback;
            tog.color = new Color(90 / 255F, 90 / 255F, 90 / 255F);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        }
        else
        {
            tog.color = Color.white;
        }
    }
    private void OnSolvedToggleChanged(bool value)
    {
        Text tog = SolvedToggle.transform.Find("Label").GetComponent<Text>();
        if (value == true)
        {
            // Solved sends the reply with state Resolved.
            PostingState = Protocols.PostState.Resolved;
            tog.color = new Color(90 / 255F, 90 / 255F, 90 / 255F);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        }
        else
        {
            tog.color = Color.white;
        }
    }
    private void OnClosedToggleChanged(bool value)
    {
        Text tog = ClosedToggle.transform.Find("Label").GetComponent<Text>();
        if (value == true)
        {
            // Closed sends the reply with state Closed.
            PostingState = Protocols.PostState.Closed;
            tog.color = new Color(90 / 255F, 90 / 255F, 90 / 255F);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        }
        else
        {
            tog.color = Color.white;
        }
    }
    /// <summary>
    /// Enables the reply button whenever the text is non-empty, and caps the reply at 500 as
    /// measured by Utility.GetStringLength.
    /// </summary>
    private void OnReplyContentChanged(string str)
    {
        if (Utility.GetStringLength(str) != 0)
        {
            EnterButton.interactable = true;
        }
        else
        {
            EnterButton.interactable = false;
        }
        if (Utility.GetStringLength(str) > 500)
        {
            // Drops only the last character. Assigning text raises onValueChanged again, so this
            // repeats until the length is within the cap.
            str = str.Remove(str.Length - 1);
            PostContent.text = str;
        }
    }
    private void OnPostTitleChanged(string str)
    {
        CheckAddPostEnterButtonState();
        // Titles are capped at 32 by the same one-character trimming.
        if (Utility.GetStringLength(str) > 32)
        {
            str = str.Remove(str.Length - 1);
            PostTitleInput.text = str;
        }
    }
    private void OnPostContentChanged(string str)
    {
        CheckAddPostEnterButtonState();
        if (Utility.GetStringLength(str) > 500)
        {
            str = str.Remove(str.Length - 1);
            PostContentInput.text = str;
        }
    }
    private void OnNewPostClick()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        NewPostPanel.gameObject.SetActive(true);
        SectionPanel.gameObject.SetActive(false);
        ShowNewPostPanel();
        // Back action for the new-topic form.
        ServicePanel.RecordPanelList.Add(new Action(ReturnToSection));
    }
    private void OnSubmitNewPost()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        NewPostOrReply(PostTitleInput.text, PostContentInput.text, -1, -1);
    }

    /// <summary>
    /// Turning ServicePanel.ServiceTog off and then on makes it change value even if it was already
    /// on, before the cached topics are redrawn.
    /// </summary>
    private void ReturnToSection()
    {
        ServicePanel.ServiceTog.isOn = false;
        ServicePanel.ServiceTog.isOn = true;
        UpdateServicePanel(TopicPostData);
    }
}
