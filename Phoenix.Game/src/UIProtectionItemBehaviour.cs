/*
 * Shop entry for one protection item. Start looks up the item's data by the serialized name and
 * writes its price and localized title. Buy queues the purchase and then closes the top pop-up. If
 * the name matches no data, the texts stay as authored and Buy only closes the pop-up and plays
 * the sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIProtectionItemBehaviour : MonoBehaviour {

    [SerializeField]
    private string m_itemName;
    [SerializeField]
    private Text m_price;
    [SerializeField]
    private Text m_title;
    [SerializeField]
    AudioClip m_clickSound;

    private ProtectionShopData m_data;

	// Use this for initialization
	void Start () {
        m_data = PhoenixGame.ProtectionShopDataManager.FindDataByName(m_itemName);

        if (m_data == null) {
            return;
        }

        m_price.text = m_data.Price.ToString();
        m_title.text = LocalizationKit.Loc._(m_data.LocalizationId);
    }

    public void Buy() {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null) {
            return;
        }

        if (m_data != null) {
            game.CommandsManager.QueueCommandLine("g_buyProtection " + m_data.ID);
        }

        game.CommandsManager.QueueCommandLine("g_popPopUp");

        if (m_clickSound != null) {
            UIBehaviour.Instance.PlaySound(m_clickSound, 1.0f);
        }
    }
}
