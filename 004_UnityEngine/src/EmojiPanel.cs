/*
 * Lets the player pick owned emojis from a scrolling list and place them into a fixed row of slots
 * that share one ToggleGroup with the list items. Opening the panel, or getting a successful set
 * reply, rebuilds it in three steps. UpdataEmojiIds parses the player's '|'-separated slot string
 * into slot and id tables. UpdateToggleEvents wires each slot, and UpdateEmojiSet pools and
 * refreshes the list items. EmojiAnimManager, isSelectMove, _tra and _useOrUnused together track
 * the one raised transform, which a background click or disabling the panel lowers again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Google.Protobuf.Collections;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class EmojiPanel : MonoBehaviour
{
    Transform content;
    ScrollRect scroll;

    private List<string> emojiIds = new List<string>(); // 拥有的表情
    List<GameObject> emojiItems = new List<GameObject>(); // 表情Item列表
    List<string> selectedEmojis = new List<string>(); // 被选中的表情
    /// <summary>
    /// Index here is the slot index, the same index used in emojiFormAll and emojiFromIndex.
    /// </summary>
    List<Transform> emojiPos = new List<Transform>(); // 表情Item的位置、和动画相关

    string currentUiItemId = null; // 当前预览的Id
    string needBecomeActiveId = null; // 上一个Id，用于恢复可交互状态

    float emojiHeight = 0;
    Text emojiText;
    GameObject emojiGo;

    private ToggleGroup tg;
    /// <summary>
    /// True while nothing is raised; a raise only runs when it is true and sets it false, and a
    /// lower only runs when it is false and sets it true.
    /// </summary>
    bool isSelectMove = true;
    Transform _tra = null; // 动画相关的Tra
    /// <summary>
    /// Holds the inverse of the last isUse, so calling EmojiAnimManager(_tra, _useOrUnused) undoes
    /// it: after a raise with true this is false and the replay lowers.
    /// </summary>
    bool _useOrUnused = false; // 使用还是卸载

    /// <summary>
    /// Maps each equipped id to the first slot index it appears at; a repeated id keeps its first
    /// slot.
    /// </summary>
    private Dictionary<string, long> emojiFromIndex= new Dictionary<string, long>();
    /// <summary>
    /// Raw split of the slot string; empty entries are kept so that array indices match slot
    /// positions.
    /// </summary>
    string[] emojiFormAll;

    void Awake()
    {
        content = transform.Find("ScrollView/ViewPort/Content");
        scroll = transform.Find("ScrollView").GetComponent<ScrollRect>();
        emojiPos.Clear();
        tg = GetComponent<ToggleGroup>();
        // Needs Panel children Pos0 to Pos(emojiMaxCount-1); each slot joins the shared group so
        // only one slot or item is on at a time.
        for (int i = 0; i < GlobalData.emojiMaxCount; i++)
        {
            emojiPos.Add(transform.Find("Panel/Pos" + i));
            emojiPos[i].GetComponent<Toggle>().group = tg;
        }
        emojiText = transform.Find("Panel/Text").GetComponent<Text>();
        emojiGo = AssetManager.Load(ResourcePath.UIItemPath + "EmojiItem") as GameObject;
        // A background click lowers whatever is raised and makes its toggle clickable again.
        transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (!isSelectMove && _tra!=null)
            {
                EmojiAnimManager(_tra, _useOrUnused);
                _tra.GetComponent<Toggle>().interactable = true;
                _tra = null;
            }
        });
        // The grid is turned off so it does not reset positions that the tweens move through
        // localPosition.
        transform.Find("Panel").GetComponent<GridLayoutGroup>().enabled = false;
        // The raise and lower distance is the height of a slot's Item child.
        emojiHeight = emojiPos[0].Find("Item").GetComponent<RectTransform>().sizeDelta.y;
    }

    public void OnEnable()
    {
        content.GetComponent<GridLayoutGroup>().enabled = true;
        scroll.enabled = true;
        emojiText.text = string.Empty;
        // UpdataEmojiIds must run first because the other two read the lists it fills.
        UpdataEmojiIds();
        UpdateToggleEvents();
        UpdateEmojiSet();
    }

    public void OnDisable()
    {
        // Lowers any raised transform so the panel does not reopen with it raised.
        if (_tra != null && !isSelectMove)
        {
            EmojiAnimManager(_tra, _useOrUnused);
            _tra = null;
        }
    }

    // 重排优化
    IEnumerator OpenEmo()
    {
        // Waits one frame so the grid can lay out the content before it is turned off.
        yield return null;
        content.GetComponent<GridLayoutGroup>().enabled = false;
    }

   
    void UpdateToggleEvents()
    {
        for (int i = 0; i < selectedEmojis.Count; i++)
        {
            // Copies i so each listener captures its own index rather than the loop variable.
            int temp = i;
            EmojiConfig emojiConfig = ConfigManager.GetEmojiConfig(selectedEmojis[temp]);
            Sprite sp = AtlasManager.LoadSprite(emojiConfig.Icon);
            // Every id in selectedEmojis has a key here, because both are filled in the same loop.
            int pos = (int)emojiFromIndex[selectedEmojis[temp]];
            emojiPos[pos].Find("Icon").GetComponent<Image>().gameObject.SetActive(true);
            emojiPos[pos].Find("Icon").GetComponent<Image>().overrideSprite = sp;
            emojiPos[pos].GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
            emojiPos[pos].GetComponent<Toggle>().onValueChanged.AddListener((b) => {
                TurnOnIcon(emojiPos[pos], selectedEmojis[temp],b,pos);
                // Makes the last previewed list item clickable again unless it has just been
                // equipped.
                if (!selectedEmojis.Contains(needBecomeActiveId) && needBecomeActiveId != null)
                {
                    emojiItems[emojiIds.IndexOf(needBecomeActiveId)].GetComponent<Toggle>().interactable = true;
                }
            });
        }

        // A slot counts as empty when no map value points at it; its icon is hidden, its old
        // listeners are dropped, and it gets OnEmptyPosChanged.
        for (int i = 0; i < emojiPos.Count; i++)
        {
            bool isSet = false;
            foreach (var item in emojiFromIndex)
            {
                if (item.Value == i)
                {
                    isSet = true;
                    break;
                }
            }
            if (!isSet)
            {
                emojiPos[i].Find("Icon").GetComponent<Image>().gameObject.SetActive(false);
                emojiPos[i].Find("Icon").GetComponent<Image>().overrideSprite = null;
                emojiPos[i].GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
                emojiPos[i].Find("Item").GetComponent<Button>().onClick.RemoveAllListeners();
                emojiPos[i].GetComponent<Toggle>().onValueChanged.AddListener(OnEmptyPosChanged);
            }
        }
    }

    /// <summary>
    /// 空位置被选中
    /// </summary>
    private void OnEmptyPosChanged(bool isOn)
    {
        // Off events are ignored; only a slot being turned on needs handling.
        if (!isOn)
        {
            return;
        }
        // Explicitly turns off whichever slot or list item is being previewed.
        if (selectedEmojis.Contains(currentUiItemId))
        {
            emojiPos[(int)emojiFromIndex[currentUiItemId]].GetComponent<Toggle>().isOn = false;
        }
        if (emojiIds.Contains(currentUiItemId))
        {
            emojiItems[emojiIds.IndexOf(currentUiItemId)].GetComponent<Toggle>().isOn = false;
        }
        if (!selectedEmojis.Contains(needBecomeActiveId) && needBecomeActiveId != null)
        {
            emojiItems[emojiIds.IndexOf(needBecomeActiveId)].GetComponent<Toggle>().interactable = true;
        }
    }

    /// <summary>
    /// 使用或者卸载表情
    /// </summary>
    private void TurnOnIcon(Transform tra,string id,bool isUse,int index)
    {
        // Runs as the listener of an equipped slot's toggle; isUse is the toggle's new state.
        Button unUsedBtn = tra.Find("Item").GetComponent<Button>();
        EmojiDrop _btnDown = tra.GetComponent<EmojiDrop>();
        // The slot's EmojiDrop stays enabled only while the slot is selected.
        _btnDown.enabled = false;
        if (isUse)
        {
            _btnDown.enabled = true;
            currentUiItemId = id;
            EmojiConfig emojiConfig = ConfigManager.GetEmojiConfig(id);
            SendAndFresh(emojiConfig);
            unUsedBtn.gameObject.SetActive(true);
            unUsedBtn.onClick.RemoveAllListeners();
            // Unequips: the slot is blanked and the string rebuilt with '|' between entries and
            // none after the last, e.g. {"a","b",""} at index 1 becomes "a||".
            unUsedBtn.onClick.AddListener(() => {
                // Reads currentUiItemId, which was set to this slot's id when the slot was turned
                // on.
                emojiPos[(int)emojiFromIndex[currentUiItemId]].GetComponent<Toggle>().isOn = false;
                emojiFormAll[index] = string.Empty;
                string emo = string.Empty;
                for (int i = 0; i < emojiFormAll.Length; i++)
                {
                    emo += emojiFormAll[i] + (i != emojiFormAll.Length-1? "|" : string.Empty);
                }

                ReqSetEmojis setEmo = new ReqSetEmojis();
                setEmo.emoji_ids = emo;
                // The panel is only rebuilt when the reply reports Success within the 5 second
                // wait.
                Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<Protocols.ReqSetEmojis, Protocols.AckSetEmojis>(

                        setEmo,
                        ackSetEmojis =>
                        {
                            if (ackSetEmojis.error_code == ItemError.Success)
                            {
                                UpdataEmojiSet();
                            }
                        },
                        5f);
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                unUsedBtn.gameObject.SetActive(false);
                // The lower animation and text clearing happen at once, without waiting for the
                // reply.
                EmojiAnimManager(tra,false);
                emojiText.text = string.Empty;
            });
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            EmojiAnimManager(tra,true);
        }
        else
        {
            // Deselecting a slot lowers it and unlocks its toggle.
            EmojiAnimManager(tra,false);
            tra.GetComponent<Toggle>().interactable = true;
            _btnDown.enabled = false;
        }

       
    }

    /// <summary>
    ///  重置表情面板内容
    /// </summary>
    public void UpdataEmojiSet()
    {
        UpdataEmojiIds();
        UpdateToggleEvents();
        UpdateEmojiSet();
    }

    /// <summary>
    ///  重置表情中的位置
    /// </summary>
    void UpdataEmojiIds()
    {
        // All three tables are cleared so a rebuild never keeps stale entries.
        emojiIds.Clear();
        selectedEmojis.Clear();
        emojiFromIndex.Clear();

        // 已选择的表情
        string currently = Singleton<PlayerManager>.Instance.EmojiUsing;
        // Split keeps empty parts, e.g. "a||c" gives ["a","","c"], so a maps to slot 0 and c to
        // slot 2.
        emojiFormAll = currently.Split('|');
        for (int i = 0; i < emojiFormAll.Length; i++)
        {
            if (emojiFormAll[i] != string.Empty)
            {
                if (!emojiFromIndex.ContainsKey(emojiFormAll[i]))
                {
                    emojiFromIndex.Add(emojiFormAll[i], i);
                }
                selectedEmojis.Add(emojiFormAll[i]);
            }
        }

        // 筛选自己拥有的
        RepeatedField<EmojiData> emojiType = Singleton<PlayerManager>.Instance.EmojiDataList;
        for (int j = 0; j < emojiType.Count; j++)
        {
            // A config id's part before its last '_' is compared with the owned id, e.g. "12_3"
            // matches "12"; the list follows owned order, then config order, without duplicates.
            string[] allIds = ConfigManager.GetEmojiIds();
            for (int i = 0; i < allIds.Length; i++)
            {
                string id = allIds[i].Substring(0, allIds[i].LastIndexOf('_'));
                if (emojiType[j].id == id)
                {
                    if (!emojiIds.Contains(allIds[i]))
                    {
                        emojiIds.Add(allIds[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    ///  重置表情的内容、按钮事件
    /// </summary>
    void UpdateEmojiSet()
    {
        // Items are pooled: extra ones are destroyed or missing ones created, so item i always
        // shows emojiIds[i].
        if (emojiItems.Count > emojiIds.Count)
        {
            for (int i = emojiIds.Count; i < emojiItems.Count; i++)
            {
                GameObject.Destroy(emojiItems[i]);
            }
            emojiItems.RemoveRange(emojiIds.Count, emojiItems.Count - emojiIds.Count);
        }
        else
        {
            for (int i = emojiItems.Count; i < emojiIds.Count; i++)
            {
                GameObject go = GameObject.Instantiate(emojiGo);
                UIManager.ReplaceString(go);
                go.transform.SetParent(content, false);
                emojiItems.Add(go);
            }
        }

        // 重置表情界面
        for (int i = 0; i < emojiItems.Count; i++)
        {
            string id = emojiIds[i];
            GameObject go = emojiItems[i];
            // Resets the scale, since the tweens may have left an item at 1.2.
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.Find("Item").gameObject.SetActive(false);
            EmojiConfig emojiConfig = ConfigManager.GetEmojiConfig(id);
            Sprite sp = AtlasManager.LoadSprite(emojiConfig.Icon);
            go.transform.Find("Icon").GetComponent<Image>().overrideSprite = sp;
            ColorTune colorTune = go.transform.Find("Icon").GetComponent<ColorTune>();
            colorTune.Brightness = 1f;
            colorTune.Satruation = 1f;
            go.GetComponent<Toggle>().group = tg;
            EmojiItem emojiItem = go.GetComponent<EmojiItem>();
            emojiItem.SetContent(emojiConfig);
            emojiItem.enabled = false;

            // 已选择的表情不可再选
            if (selectedEmojis.Contains(id))
            {
                go.GetComponent<Toggle>().interactable = false;
                colorTune.Brightness = 0.7f;
                colorTune.Satruation = 0.3f;
            }
            else
            {
                go.GetComponent<Toggle>().interactable = true;
                go.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
                // Selecting a list item raises it, records it as both preview and
                // needBecomeActiveId, and locks scrolling until it is deselected.
                go.GetComponent<Toggle>().onValueChanged.AddListener((b) =>
                {
                    if (b)
                    {
                        emojiItem.enabled = true;
                        currentUiItemId = id;
                        needBecomeActiveId = id;
                        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                        EmojiAnimManager(go.transform, true);
                        go.transform.Find("Item").gameObject.SetActive(true);
                        go.GetComponent<Toggle>().interactable = false;
                        scroll.enabled = false;
                    }
                    else
                    {
                        EmojiAnimManager(go.transform, false);
                        emojiItem.enabled = false;
                        go.GetComponent<Toggle>().interactable = true;
                        scroll.enabled = true;
                    }
                });
            }
        }
    }

    // 表情下落动画
    public void EmojiAnimManager(Transform tra, bool isUse)
    {
        // The transform and its inverse flag are recorded even when isSelectMove blocks the
        // animation.
        _tra = tra;
        _useOrUnused = !isUse;

        if (isUse)
        {
            if (isSelectMove)
            {
                // A raise starts from 0.3 scale, grows to 1.2 in 0.1s, then moves up by
                // emojiHeight in 0.1s.
                tra.localScale = new Vector3(0.3f, 0.3f, 1);
                Sequence _sequence = DOTween.Sequence();
                _sequence.Append(tra.DOScale(1.2f, 0.1f)).
                    Append(tra.DOLocalMoveY(tra.localPosition.y + emojiHeight, 0.1f));
                isSelectMove = false;
            }
        }
        else
        {
            if (!isSelectMove)
            {
                // A lower shrinks to 1, moves down by emojiHeight, and then hides the Item button.
                Sequence _sequence = DOTween.Sequence();
                _sequence.Append(tra.DOScale(1f, 0.1f)).
                    Append(tra.DOLocalMoveY(tra.localPosition.y - emojiHeight, 0.1f)).OnComplete(()=> {
                        tra.Find("Item").GetComponent<Button>().gameObject.SetActive(false);
                    });
                isSelectMove = true;
                scroll.enabled = true;
            }
        }
    }

    /// <summary>
    /// 表情界面改变
    /// </summary>
    private void SendAndFresh(EmojiConfig emojiConfig)
    {
        // Only the emoji name text is refreshed here.
        emojiText.text = emojiConfig.Name;
    }
}
