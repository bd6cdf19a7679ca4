/*
 * Fills a battle emoji panel with the player's chosen emojis. Awake collects the child slots from
 * Emoji0 up to GlobalData.emojiMaxCount. Start reads the chosen configs and gives each of the
 * first slots its icon, plus a click that plays that emoji's fireworks on Aircraft.Self and hides
 * the panel. The spare slots lose their icon, and their click only hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class EmojiPanelInBattle : MonoBehaviour
{

    private List<Transform> emojiItems = new List<Transform>();
    private List<EmojiConfig> emojiCfgs = new List<EmojiConfig>();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
{
        for (int j = 0; j < GlobalData.emojiMaxCount; j = j + 1)
        {
            emojiItems.Add(transform.Find("Emoji" + j));
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
{
        InitEmojiConfigs();

        for (int j = 0; j < emojiCfgs.Count; j = j + 1)
        {
            // Copies the loop index so each click handler keeps its own slot; a lambda capturing j
            // directly would see the single shared loop variable.
            int temp = j;
            Sprite emojiSprite = AtlasManager.LoadSprite(emojiCfgs[temp].Icon);
            emojiItems[temp].Find("pressedimg").gameObject.SetActive(true);
            emojiItems[temp].Find("pressedimg").GetComponent<Image>().overrideSprite = emojiSprite;
            emojiItems[temp].GetComponent<Button>().onClick.AddListener(() =>
            {
                Aircraft.Self.PlayFireworks(emojiCfgs[temp].ID);
                gameObject.SetActive(false);
            });
        }

        // Slots past the last config get no icon; their click only closes the panel.
        for (int j = emojiCfgs.Count; j < emojiItems.Count; j = j + 1)
        {
            emojiItems[j].Find("pressedimg").gameObject.SetActive(false);
            emojiItems[j].GetComponent<Button>().onClick.AddListener(HidePanel);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitEmojiConfigs()
    {
        // The emojis the player uses ('|'-separated, one per EmojiType), each once, in order.
        foreach (string id in (Singleton<PlayerManager>.Instance.EmojiUsing ?? string.Empty).Split('|'))
        {
            // Empty ids are skipped, including the single empty entry produced when EmojiUsing is
            // null.
            EmojiConfig config = string.IsNullOrEmpty(id) ? null : ConfigManager.GetEmojiConfig(id);
            // The cap keeps emojiCfgs no longer than emojiItems, so Start has a slot for every
            // config.
            if (config != null && !emojiCfgs.Contains(config) && emojiCfgs.Count < emojiItems.Count)
                emojiCfgs.Add(config);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HidePanel()
    {

        this.gameObject.SetActive(false);
    }
}
