/*
 * Shows one chat room as a vertical stack of UIChatItemBehaviour rows inside a ScrollRect. On
 * enable, if chat is not connected it hides the input and queues a login; otherwise it clears the
 * list and queues a history request. Either way it then subscribes to the game's chat events, and
 * it unsubscribes on disable. Room-filtered events end in CreateItem. CreateItem places each row
 * below the last using a running offset, tracks the content height, recycles the oldest row past
 * the history cap and auto-scrolls when the view is near the bottom. Hidden rows are pooled for
 * reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIChatPanelBehaviour : MonoBehaviour
{
    [SerializeField]
    private UIChatItemBehaviour m_chatItemPrefab;

    [SerializeField]
    private RectTransform m_contentRect;
    [SerializeField]
    private RectTransform m_itemsParent;

    [SerializeField]
    private InputField m_inputField;

    [SerializeField]
    private Text m_chatTitle;

    [SerializeField]
    private ScrollRect m_scrollRect;

    /// <summary>
    /// m_chatItems holds the visible rows oldest first; m_chatItemsCache holds deactivated rows
    /// that GetChatItem hands out again.
    /// </summary>
    private List<UIChatItemBehaviour> m_chatItems = new List<UIChatItemBehaviour>();
    private List<UIChatItemBehaviour> m_chatItemsCache = new List<UIChatItemBehaviour>();

    /// <summary>
    /// Sum of TotalSize over the visible rows, used as the content height.
    /// </summary>
    private float m_totalHeight = 0;

    /// <summary>
    /// Y offset for the next row. It only grows until ClearCurrentMessages, so after recycling it
    /// exceeds m_totalHeight.
    /// </summary>
    private float m_position = 0;

    [SerializeField]
    private ChatRoom m_chatType;

    private enum ChatMessageType
    {
        UserMessage,
        InfoMessage,
        ErrorMessage
    }

    /// <summary>
    /// OnEnable runs on every activation, so this flag keeps handlers from being added twice.
    /// </summary>
    private bool m_eventsAttached = false;

    void Start()
    {
        m_chatItems.Clear();
    }

    private void OnEnable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
            return;

        if (m_chatTitle != null && m_chatType == ChatRoom.Guild && game.GuildManager.CurrentGuildData != null)
            m_chatTitle.text = string.Format(LocalizationKit.Loc._("Guild_ChatTitle"), game.GuildManager.CurrentGuildData.Name);

        // History is not requested on this path, and the input stays hidden until
        // OnConnectedToChat shows it.
        if (!ChatClient.GetInstance().IsConnected)
        {
            m_inputField.gameObject.SetActive(false);
            game.CommandsManager.QueueCommandLine("g_chatLogin");
        }
        else
        {
            m_inputField.gameObject.SetActive(true);

            ClearCurrentMessages();
            game.CommandsManager.QueueCommandLine("g_getChatHistory " + (int)m_chatType);
        }

        AttachEvents();
    }

    private void OnDisable()
    {
        DettachEvents();
    }

    /// <summary>
    /// Moves every visible row into the pool, hides the pooled rows, resets both offsets and
    /// returns the items parent to y 0.
    /// </summary>
    private void ClearCurrentMessages()
    {
        m_totalHeight = 0;
        m_position = 0;

        m_chatItemsCache.AddRange(m_chatItems);
        m_chatItems.Clear();
        m_itemsParent.localPosition = new Vector3(m_itemsParent.localPosition.x, 0);

        for (int i = 0; i < m_chatItemsCache.Count; i++)
        {
            m_chatItemsCache[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Takes rows from the front of the pool and reactivates them; with an empty pool it
    /// instantiates the prefab. The caller does the parenting.
    /// </summary>
    private UIChatItemBehaviour GetChatItem()
    {
        if (m_chatItemsCache.Count > 0)
        {
            UIChatItemBehaviour chat = m_chatItemsCache[0];
            m_chatItemsCache.RemoveAt(0);
            chat.gameObject.SetActive(true);
            return chat;
        }
        return Instantiate(m_chatItemPrefab);
    }

    private void CreateItem(string name,string message,int rank = 0, ChatMessageType type = ChatMessageType.UserMessage)
    {
        UIChatItemBehaviour chat = null;

        bool bRemoveItem = false;
        float firstItemHeight = 0;

        // Uses > so the list reaches MaxChatHistory + 1 rows. After that, each message reuses the
        // oldest row, so the count stays fixed; with a cap of 50 there are 51 rows, and message 52
        // reuses row 0.
        if (m_chatItems.Count > PhoenixGame.CurrentGameData.MaxChatHistory)
        {
            chat = m_chatItems[0];
            m_chatItems.RemoveAt(0);
            firstItemHeight = chat.TotalSize;
            m_totalHeight -= chat.TotalSize;
            bRemoveItem = true;
        }
        else
        {
            chat = GetChatItem();
        }

        chat.transform.SetParent(m_itemsParent, false);
        // Placed at -m_position, below every row added since the last clear, recycled rows
        // included.
        chat.transform.localPosition = new Vector3(0, - m_position, 0);

        switch(type)
        {
            case ChatMessageType.UserMessage:
                chat.SetText(name, message, rank);
                break;
            case ChatMessageType.InfoMessage:
                chat.SetInfoText(message);
                break;
            case ChatMessageType.ErrorMessage:
                chat.SetErrorText(message);
                break;
        }        

        // TotalSize is read only after the setter above has recomputed it for the new text.
        m_position += chat.TotalSize;
        m_totalHeight += chat.TotalSize;

        m_chatItems.Add(chat);

        if (bRemoveItem)
        {
            // Moves the parent up by the removed row's height, so the row that is now first sits
            // at the top; for a 50-high row, y goes from 0 to 50.
            m_itemsParent.localPosition = new Vector3(m_itemsParent.localPosition.x, m_itemsParent.localPosition.y + firstItemHeight);
        }

        m_contentRect.sizeDelta = new Vector2(m_contentRect.sizeDelta.x, m_totalHeight);

        // A normalized position of 0 is the bottom. Auto-scroll only happens within the bottom 20%
        // so that reading older messages isn't interrupted.
        if (m_scrollRect.verticalNormalizedPosition < 0.2f)
        {
            AutoScroll();
        }
    }

    private void AutoScroll()
    {
        m_contentRect.localPosition = new Vector3(m_contentRect.localPosition.x, m_contentRect.sizeDelta.y, m_contentRect.localPosition.z);
        m_scrollRect.verticalNormalizedPosition = 0;
    }

    public void SendChatMessage()
    {
        Debug.Log(m_chatType);

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
            return;

        string message = m_inputField.text;
        if (string.IsNullOrEmpty(message))
            return;

        // Removes newlines so each message sends as one line. Nothing is added to the list here;
        // rows appear only through received events.
        message = message.Replace(Environment.NewLine, "");
        m_inputField.text = "";

        game.CommandsManager.QueueCommandLine("g_sendChatMessage", new ChatMessageCommandArgs(game.Player.Name, message, (long)game.Player.ServerID, m_chatType));
    }

    private void AttachEvents()
    {
        if (m_eventsAttached)
            return;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.ChatMessageRecived += OnMessageRecived;
        game.ChatHistory += OnChatHistoryRecived;
        game.ChatDisconnected += OnChatDisconnected;
        game.ConnectedToChat += OnConnectedToChat;
        game.ChatError += OnChatError;

        // Join and leave notices are subscribed only for the guild room, and DettachEvents mirrors
        // this.
        if (m_chatType == ChatRoom.Guild)
        {
            game.UserJoinedChat += OnUserJoined;
            game.UserLeftChat += OnUserLeft;
        }

        m_eventsAttached = true;
    }

    private void DettachEvents()
    {
        if (!m_eventsAttached)
            return;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.ChatMessageRecived -= OnMessageRecived;
        game.ChatHistory -= OnChatHistoryRecived;
        game.ChatDisconnected -= OnChatDisconnected;
        game.ConnectedToChat -= OnConnectedToChat;
        game.ChatError -= OnChatError;

        if (m_chatType == ChatRoom.Guild)
        {
            game.UserJoinedChat -= OnUserJoined;
            game.UserLeftChat -= OnUserLeft;
        }

        m_eventsAttached = false;
    }

    private void OnChatDisconnected()
    {
        m_inputField.gameObject.SetActive(false);
    }

    private void OnConnectedToChat()
    {
        m_inputField.gameObject.SetActive(true);
    }

    private void OnMessageRecived(string from, string message, long userId, ChatRoom chatType)
    {
        if (m_chatType != chatType)
            return;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        // The sender's guild rank, cast to int, selects the name colour through GetColor.
        CreateItem(from, message, (int)game.GuildManager.GetMemberRank(userId));
    }

    private void OnUserJoined(string user, ChatRoom chatType)
    {
        if (m_chatType != chatType)
            return;

        // Info rows ignore the name argument; only the localized text is shown.
        CreateItem(user, string.Format(LocalizationKit.Loc._("Chat_UserJoined"), user),0,ChatMessageType.InfoMessage);
    }

    private void OnUserLeft(string user, ChatRoom chatType)
    {
        if (m_chatType != chatType)
            return;

        CreateItem(user, string.Format(LocalizationKit.Loc._("Chat_UserLeft"), user),0,ChatMessageType.InfoMessage);
    }

    private void OnChatHistoryRecived(List<ChatItem> items, ChatRoom chatType)
    {
        if (m_chatType != chatType)
            return;

        ClearCurrentMessages();

        // Unity cannot start a coroutine on an inactive object, so history arriving while the
        // panel is hidden is cleared but not drawn.
        if (gameObject.activeInHierarchy)
            StartCoroutine(CreateChatEntries(items));
    }

    private void OnChatError(string errorMsg)
    {
        // Errors are not filtered by room, so every panel with events attached shows them.
        CreateItem("", errorMsg, 0, ChatMessageType.ErrorMessage);
    }
    
    /// <summary>
    /// Waits one frame, then adds at most the last MaxChatHistory entries, one per frame, and
    /// scrolls to the bottom. For example, 80 items with a cap of 50 gives first = 30, so entries
    /// 30 to 79 are added.
    /// </summary>
    private IEnumerator CreateChatEntries(List<ChatItem> items)
    {
        yield return null;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            yield break;

        int first = Mathf.Clamp(items.Count - PhoenixGame.CurrentGameData.MaxChatHistory,0,int.MaxValue);
        for(int i = first;i < items.Count; i++)
        {
            string username = items[i].UserName;

            switch(items[i].MessageType)
            {
                case global::ChatMessageType.Normal:
                    // Passes this panel's own room so the filter lets it through. Join and leave
                    // entries pass Guild, so a non-guild panel drops them.
                    OnMessageRecived(username, items[i].Message, items[i].UserId, m_chatType);
                    break;
                case global::ChatMessageType.UserJoined:
                    OnUserJoined(username, ChatRoom.Guild);
                    break;
                case global::ChatMessageType.UserLeft:
                    OnUserLeft(username, ChatRoom.Guild);
                    break;
            }
            yield return null;
        }

        AutoScroll();
    }
}
