/*
 * Formats one chat row as Unity rich text and sizes the row to fit it. Each public setter writes
 * the markup and then calls UpdateTextData. That method counts the wrapped lines, sets the
 * RectTransform height to match and stores the height in TotalSize, which a stacking panel reads
 * after each setter.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

public class UIChatItemBehaviour : MonoBehaviour
{
    public int ItemHeight = 50;
    public int LineHeight = 25;

    [SerializeField]
    private Text m_chatText;

    [SerializeField]
    private string m_masterColor = "red";
    [SerializeField]
    private string m_officerColor = "blue";
    [SerializeField]
    private string m_memberColor = "green";

    public float TotalSize = 0;

    private RectTransform m_rectTransform;

    public float Lines
    {
        get
        {
            return m_chatText.cachedTextGenerator.lineCount;
        }
    }

    void Awake()
    {
        m_rectTransform = GetComponent<RectTransform>();
    }

    public void SetInfoText(string message)
    {
        m_chatText.text = message;
        UpdateTextData();
    }

    public void SetText(string name,string message,int rank)
    {
        m_chatText.text = "<color=" + GetColor(rank) + ">" + name + "</color>: " + message;
        UpdateTextData();        
    }

    public void SetErrorText(string message)
    {
        m_chatText.text = "<color=orange>" + message + "</color>";
        UpdateTextData();
    }

    private void UpdateTextData()
    {
        // Populate runs at the current width so that lineCount counts wrapped lines for the new
        // text before Lines is read below.
        m_chatText.cachedTextGenerator.Populate(m_chatText.text, m_chatText.GetGenerationSettings(m_rectTransform.sizeDelta));
        // Example: ItemHeight 50, LineHeight 25, three lines gives 50 + 25 * 2 = 100.
        TotalSize = ItemHeight + LineHeight * (Lines - 1);
        m_rectTransform.sizeDelta = new Vector2(m_rectTransform.sizeDelta.x, TotalSize);
    }

    /// <summary>
    /// Rank 0 uses the member colour, 1 officer and 2 master; any other value falls back to the
    /// member colour.
    /// </summary>
    private string GetColor(int rank)
    {
        switch (rank)
        {
            case 0: return m_memberColor;
            case 1: return m_officerColor;
            case 2: return m_masterColor;
            default: return m_memberColor;
        }
    }
}
