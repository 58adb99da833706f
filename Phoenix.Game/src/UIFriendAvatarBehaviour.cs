/*
 * Shows one friend in a cell of the social send-invite pop-up: name, dust gift amount, a selection
 * frame and an avatar picture. The pop-up calls Initialize on each cell whenever a page is
 * redrawn, passing null to hide cells with no friend. A click reports the friend's ID back to the
 * pop-up, which then calls Select or Deselect to toggle the frame. The picture starts as a
 * placeholder and is replaced by a downloaded texture only if the cell still shows the same friend
 * when the download ends.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using LocalizationKit;

public class UIFriendAvatarBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_dustAmount;
    [SerializeField]
    private RawImage m_avatar;
    [SerializeField]
    private GameObject m_defaultAvatar;
    [SerializeField]
    private GameObject m_selectionFrame;
    [SerializeField]
    private GameObject m_dustPointsView;
    [SerializeField]
    private GameObject m_playingContent;

    private FriendData m_friendData;
    private UISocialSendInvitePopUpBehaviour m_parentPopUp;

    /// <summary>
    /// Null while the cell holds no friend.
    /// </summary>
    public string ID => m_friendData?.ID;

    public void Initialize(FriendData data, bool isNew, UISocialSendInvitePopUpBehaviour parentPopUp)
    {
        // Re-initializing with the friend already shown returns at once, so frame state, texts and
        // any running download stay as they are; the new isNew and parentPopUp values are not
        // applied in that case.
        if (m_friendData != null && m_friendData == data)
            return;

        m_parentPopUp = parentPopUp;
        m_friendData = data;
        if (m_friendData == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        if (m_playingContent != null)
            m_playingContent.SetActive(!isNew);

        if (m_selectionFrame != null)
            m_selectionFrame.SetActive(false);

        if (m_name != null)
            m_name.text = m_friendData.Name;

        // The amount depends on the view: new players show the new-player gift, playing friends
        // the playing-player gift.
        int dustAmount = isNew ? PhoenixGame.CurrentGameData.SummonerDustGiftForNewPlayers : PhoenixGame.CurrentGameData.SummonerDustGiftForPlayingPlayers;
        if (m_dustAmount != null)
            m_dustAmount.text = dustAmount.ToString();

        if (m_dustPointsView != null)
            m_dustPointsView.SetActive(!isNew);

        LoadAvatar();
    }

    public void Clicked()
    {
        if (m_parentPopUp != null && m_friendData != null)
            m_parentPopUp.AvatarSelected(m_friendData.ID);
    }

    public void Select()
    {
        if (m_selectionFrame != null)
            m_selectionFrame.SetActive(true);
    }

    public void Deselect()
    {
        if (m_selectionFrame != null)
            m_selectionFrame.SetActive(false);
    }

    /// <summary>
    /// Shows the placeholder and hides the picture first, so a reused cell never keeps the previous
    /// friend's texture while the download runs.
    /// </summary>
    private void LoadAvatar()
    {
        if (m_defaultAvatar != null)
            m_defaultAvatar.SetActive(true);
        if (m_avatar != null)
            m_avatar.gameObject.SetActive(false);
        // Without a URL the placeholder simply stays visible.
        if (!string.IsNullOrEmpty(m_friendData.AvatarURL))
            StartCoroutine(GetAvatar(m_friendData));
    }

    private void SetAvatar(Texture texture)
    {
        if (texture == null || m_avatar == null)
            return;

        m_avatar.texture = texture;
        m_defaultAvatar.SetActive(false);
        m_avatar.gameObject.SetActive(true);
    }

    private IEnumerator GetAvatar(FriendData friend)
    {
        // Waits one frame before starting the download.
        yield return null;

        using (WWW www = new WWW(friend.AvatarURL))
        {
            yield return www;

            // When a page change arrives before the download ends, the texture is discarded because
            // the cell now shows another friend.
            if (m_friendData == friend)
                SetAvatar(www.texture);
        }
    }
}
