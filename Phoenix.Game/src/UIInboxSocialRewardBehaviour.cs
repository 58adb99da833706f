/*
 * Shows one inbox entry for a social reward: the sender's name and avatar, the SummonerDust
 * amount, and a connected or disconnected variant chosen by FacebookSocialBehaviour.IsConnected.
 * Initialize and SetupMessage fill the text and widgets. A coroutine downloads the avatar, and
 * m_avatarLoaded lets OnEnable retry if the avatar was never applied. Collect branches three ways.
 * When connected and the player has a summoners camp, it queues the collect command, sends an app
 * request back to the senders, and reports the other recipients through RequestCallback. Otherwise
 * it routes to an invite popup or to the t_showMe command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.MultiplatformSDK;
using Phoenix;

public class UIInboxSocialRewardBehaviour : UIRewardsItemBehaviour
{
	[SerializeField]
	GameObject m_summonerDust;

	[SerializeField]
	Text m_summonerDustAmount;

    [SerializeField]
    RawImage m_avatarImage;

    [SerializeField]
    GameObject m_defaultAvatar;

    [SerializeField]
    Text m_userName;

    [SerializeField]
    GameObject m_connectedContent;

    [SerializeField]
    GameObject m_disconnectedContent;

    /// <summary>
    /// Set true only by SetAvatar once a non-null texture is applied, and reset by SetupMessage, so
    /// OnEnable reloads until an avatar actually arrives.
    /// </summary>
    bool m_avatarLoaded;

    public override void Initialize(MailData mail, UIInboxPopUpBehaviour parentPopup)
    {
        base.Initialize(mail, parentPopup);
        // LoadAvatar runs after the base initialization and returns without action while
        // m_mailData is null.
        LoadAvatar();
    }

	protected override void SetupMessage ()
	{
		// The guard comes before base.SetupMessage, so with no mail neither the base nor this
		// override touches the widgets.
		if(m_mailData == null)
		{
			return;
		}
		
		base.SetupMessage ();

        // Clearing the flag here makes a later OnEnable reload the avatar for the message just set
        // up.
        m_avatarLoaded = false;
        SetMessage();

        if (m_collectButton != null)
        {
            // The collect button and the dust badge appear only for a positive SummonerDust, but
            // the amount text below is written even when it is zero.
            m_collectButton.SetActive(m_mailData.SummonerDust > 0);
        }

        if (m_summonerDust != null)
        {
            m_summonerDust.SetActive(m_mailData.SummonerDust > 0);
        }

        if (m_summonerDustAmount != null)
        {
            m_summonerDustAmount.text = m_mailData.SummonerDust.ToString();
        }

        if (m_connectedContent != null)
        {
            // These two objects are always set opposite to each other, so exactly one variant is
            // visible.
            m_connectedContent.SetActive(FacebookSocialBehaviour.IsConnected);
        }

        if(m_disconnectedContent != null)
        {
            m_disconnectedContent.SetActive(!FacebookSocialBehaviour.IsConnected);
        }
	}

    public override void Collect()
    {
        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null || m_mailData == null)
        {
            return;
        }

        // If the player has no summoners camp, the reward is never collected here, whatever the
        // connection state.
        if (FacebookSocialBehaviour.IsConnected && game.Player.HasSummonersCamp())
        {
            game.CommandsManager.QueueCommandLine("g_collectSocialReward " + m_mailData.GetIdsList());

            var friendIds = new List<string>();
            // Ids equal to zero count as absent. Example: sender 0 and CombinedFbIds [5, 0, 7]
            // give friendIds ["5", "7"].
            if (m_mailData.FacebookSenderId != 0)
            {
                friendIds.Add(m_mailData.FacebookSenderId.ToString());
            }
            if(m_mailData.CombinedFbIds != null)
            {
                for (int i = 0; i < m_mailData.CombinedFbIds.Count; ++i)
                {
                    if(m_mailData.CombinedFbIds[i] != 0)
                    {
                        friendIds.Add(m_mailData.CombinedFbIds[i].ToString());
                    }
                }
            }
            FacebookPlatform.Instance.SendAppRequest("", LocalizationKit.Loc._("Social_SDGiftMessage"), UISocialSendInvitePopUpBehaviour.GetSocialObjectData().SummonersDustGiftId, friendIds, null,
                delegate(string requestId, List<string> toIds)
                {
                    if (toIds == null || toIds.Count == 0)
                    {
                        return;
                    }

                    // This removes every recipient already in friendIds, stepping i back so the
                    // shifted element is checked too. Example: friendIds ["5","7"] and toIds
                    // ["5","9","7"] leave ["9"], so only people outside this mail's senders are
                    // reported.
                    for (int i = 0; i < toIds.Count; ++i)
                    {
                        if (friendIds.Contains(toIds[i]))
                        {
                            toIds.RemoveAt(i);
                            --i;
                        }
                    }

                    if (toIds.Count > 0)
                    {
                        // The command carries the current user's id, and RequestCallback appends
                        // the remaining recipients.
                        RequestCallback("g_sendFacebookGifts " + FacebookPlatform.Instance.AccessToken.UserId, requestId, toIds);
                    }
                });
        }
        else if (game.Player.HasSummonersCamp())
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp socialSendInvite");
        }
        else
        {
            // Both commands go onto the same queue in this order: first all popups are cleared,
            // then t_showMe is queued.
            game.CommandsManager.QueueCommandLine("g_popAllPopUps");
            game.CommandsManager.QueueCommandLine("t_showMe 22 -1");
        }
    }

    /// <summary>
    /// Appends each recipient after a space. Example: command "g_sendFacebookGifts 42" with toIds
    /// ["9","11"] queues "g_sendFacebookGifts 42 9 11". An empty request id or an empty list queues
    /// nothing.
    /// </summary>
    void RequestCallback(string command, string requestId, List<string> toIds)
    {
        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        if (String.IsNullOrEmpty(requestId))
        {
            return;
        }

        string ids = "";
        if (toIds != null && toIds.Count > 0)
        {
            for (int i = 0; i < toIds.Count; ++i)
            {
                ids += " " + toIds[i];
            }
        }

        if (!String.IsNullOrEmpty(ids))
        {
            game.CommandsManager.QueueCommandLine(command + ids);
        }
    }

    /// <summary>
    /// Uses the same routing as the two non-collecting branches of Collect, but ignores the
    /// connection state.
    /// </summary>
    public void MoreDetails()
    {
        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null || m_mailData == null)
        {
            return;
        }

        if (game.Player.HasSummonersCamp())
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp socialSendInvite");
        }
        else
        {
            game.CommandsManager.QueueCommandLine("g_popAllPopUps");
            game.CommandsManager.QueueCommandLine("t_showMe 22 -1");
        }
    }

    void SetMessage()
    {
        if (m_nameLabel == null)
        {
            return;
        }

        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null || m_mailData == null)
        {
            return;
        }

        if (FacebookSocialBehaviour.IsConnected)
        {
            // The sender is looked up by FacebookSenderId. When no friend is found, the connect
            // prompt is shown, just as when disconnected.
            var friend = game.FriendsManager.GetFriend(m_mailData.FacebookSenderId.ToString());
            if(friend == null)
            {
                m_nameLabel.text = LocalizationKit.Loc._("UI_SocialRewardConnect");
            }
            else
            {
                if (m_userName != null)
                {
                    m_userName.text = friend.Name;
                }
                // The long form adds the number of combined ids. Example: three CombinedIds format
                // the text with the friend's name and 3.
                if (m_mailData.CombinedIds != null && m_mailData.CombinedIds.Count > 0)
                {
                    m_nameLabel.text = String.Format(LocalizationKit.Loc._("UI_SocialDescLong"), friend.Name, m_mailData.CombinedIds.Count);
                }
                else
                {
                    m_nameLabel.text = String.Format(LocalizationKit.Loc._("UI_SocialDescShort"), friend.Name);
                }
            }
        }
        else
        {
            m_nameLabel.text = LocalizationKit.Loc._("UI_SocialRewardConnect");
        }
    }

    void LoadAvatar()
    {
        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null || m_mailData == null)
        {
            return;
        }

        // No avatar is loaded when the mail's sender is the player.
        if (m_avatarImage == null || game.Player.ServerID == m_mailData.SenderId)
        {
            return;
        }

        // The default avatar stays visible until a download succeeds. If the friend is missing or
        // has no AvatarURL, it is never replaced.
        m_avatarImage.gameObject.SetActive(false);
        m_defaultAvatar.SetActive(true);

        var friend = game.FriendsManager.GetFriend(m_mailData.FacebookSenderId.ToString());
        if (!String.IsNullOrEmpty(friend?.AvatarURL))
        {
            StartCoroutine(GetAvatar(friend));
        }
    }
    
    void OnEnable()
    {
        // Already showing a downloaded avatar, so enabling again skips the download.
        if(m_avatarLoaded)
        {
            return;
        }

        LoadAvatar();
    }

    void SetAvatar(Texture texture)
    {
        // A null texture leaves the default avatar and keeps m_avatarLoaded false, so the next
        // OnEnable tries again.
        if (texture == null)
        {
            return;
        }

        m_avatarImage.texture = texture;
        m_avatarImage.gameObject.SetActive(true);
        m_defaultAvatar.SetActive(false);
        m_avatarLoaded = true;
    }

    IEnumerator GetAvatar(FriendData friend)
    {
        // Waits one frame before starting the request.
        yield return null;

        using (var www = new WWW(friend.AvatarURL))
        {
            yield return www;
            // The request is disposed by the using block only after its texture has been handed to
            // SetAvatar.
            SetAvatar(www.texture);
        }
    }
}
