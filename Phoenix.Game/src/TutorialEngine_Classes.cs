/*
 * Turns tutorial scripts into named sequences of commands, then into behavior-tree nodes. FromXML
 * reads a Tutorial document and makes one TutorialSequence per Sequence element and one
 * TutorialCommand per child element. Each attribute value passes through CheckForCustomValue for
 * {name} substitution. FromSoloMap builds a single story sequence in code instead. A caller picks
 * a sequence with GetCurrentSequence and hands a TutorialNodesFactory to BuildBehaviorNodes, which
 * converts each command in order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using DalviVan;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;

/// <summary>
/// Element name and attribute map of one scripted step; Arguments may be null, as FromSoloMap
/// passes for commands that take none.
/// </summary>
public class TutorialCommand
{
    public string Command { get; set; }
    public Dictionary<string, string> Arguments { get; set; }

    public TutorialCommand(string command, Dictionary<string, string> arguments)
    {
        Command = command;
        Arguments = arguments;
    }
}

public class TutorialSequence
{
    /// <summary>
    /// Commands in script order; BuildBehaviorNodes keeps this order in the nodes it returns.
    /// </summary>
    private List<TutorialCommand> commands = new List<TutorialCommand>();

    public void AddCommand(string command, Dictionary<string, string> arguments)
    {
        commands.Add(new TutorialCommand(command, arguments));
    }

    public bool IsEmpty()
    {
        if (commands.Count > 0) return false;
        return true;
    }

    /// <summary>
    /// Asks the factory for one node per command and drops any null result, so a rejected command
    /// leaves no gap: three commands where the second yields null give a two-node list.
    /// </summary>
    public List<BehaviorNode> BuildBehaviorNodes(TutorialNodesFactory nodesFactory)
    {
        List<BehaviorNode> nodes = new List<BehaviorNode>();

        int count = commands.Count;
        for (int i = 0; i < count; i++)
        {
            BehaviorNode node = nodesFactory.CreateNode(commands[i]);
            if (node != null)
            {
                nodes.Add(node);
            }
        }

        return nodes;
    }

}

public class TutorialSequences
{
    /// <summary>
    /// Sequences keyed by id; Dictionary.Add throws on a repeated key, so a script with two
    /// Sequence elements of the same id fails to load.
    /// </summary>
    private Dictionary<string, TutorialSequence> m_sequences = new Dictionary<string, TutorialSequence>();
    private string m_currentSequence;

    public int TotalSequences
    {
        get { return m_sequences.Count; }
    }

    public bool HasSequence(string sequence)
    {
        return m_sequences.ContainsKey(sequence);
    }

    public void SetCurrentSequence(string sequence)
    {
        m_currentSequence = sequence;
    }

    /// <summary>
    /// Picks by fixed priority: a ShowMe sequence wins, then SoloStory, then the one named by
    /// SetCurrentSequence; null when none applies, including a current name that was never set or
    /// is unknown.
    /// </summary>
    public TutorialSequence GetCurrentSequence()
    {
        // override with special cases
        if (m_sequences.ContainsKey("ShowMe"))
        {
            return m_sequences["ShowMe"];
        }

        if (m_sequences.ContainsKey("SoloStory"))
        {
            return m_sequences["SoloStory"];
        }

        if (!string.IsNullOrEmpty(m_currentSequence) && m_sequences.ContainsKey(m_currentSequence))
        {
            return m_sequences[m_currentSequence];
        }

        return null;
    }

    public static TutorialSequences FromScriptData(TutorialScriptData data)
    {
        string bundleName = data.ScriptPath.BundleName;
        string path = data.ScriptPath.Path;

        return FromXML(bundleName, path);
    }

    public static TutorialSequences FromXML(string bundleName, string path)
    {
        string xmlStr = GameBase.FileSystem.ReadAllText(bundleName, path);
        if (xmlStr == null)
        {
            return null;
        }

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xmlStr);
        TutorialSequences nodes = new TutorialSequences();
        // Only Sequence elements directly under a root Tutorial element are read.
        XmlNodeList sequences = doc.SelectNodes("Tutorial/Sequence");

        foreach (XmlNode sequenceNode in sequences)
        {
            TutorialSequence sequence = new TutorialSequence();
            XmlNodeList args = sequenceNode.ChildNodes;

            for (int i = 0; i < args.Count; i++)
            {
                XmlNode arg = args.Item(i);
                // Text, comment and other non-element children have null Attributes and are
                // skipped, so only elements become commands, each named after its element.
                if (arg.Attributes == null)
                {
                    continue;
                }

                string message = arg.Name;
                Dictionary<string, string> attributes = new Dictionary<string, string>();

                for (int j = 0; j < arg.Attributes.Count; j++)
                {
                    string value = arg.Attributes[j].Value;
                    attributes.Add(arg.Attributes[j].Name, CheckForCustomValue(value));
                }

                sequence.AddCommand(message, attributes);
            }

            // The id is the value of the first attribute, whatever its name; a Sequence element
            // with no attributes is filed under ShowMe, which GetCurrentSequence then prefers over
            // every other sequence.
            string id = "ShowMe";
            if (sequenceNode.Attributes.Count > 0)
            {
                id = sequenceNode.Attributes[0].Value;
            }

            // Sequences without commands are not stored, so HasSequence reports false for them.
            if (!sequence.IsEmpty())
            {
                nodes.m_sequences.Add(id, sequence);
            }
        }

        return nodes;
    }

    /// <summary>
    /// Replaces each {name} in value with the integer from the engine's CustomProperties. Example:
    /// 'Gain {Gold} coins' with Gold = 50 finds '{' at index 5, reads 'Gold' from index 6 up to the
    /// '}' at 10, and yields 'Gain 50 coins'. Values without '}', or with no engine instance or
    /// properties, come back unchanged.
    /// </summary>
    private static string CheckForCustomValue(string value)
    {
        if (TutorialEngine.Instance == null)
        {
            return value;
        }

        ObjectCustomProperties objectProperties = TutorialEngine.Instance.CustomProperties;
        if (objectProperties != null && value.Contains("}"))
        {
            int openCurly = 0;
            while (true)
            {
                int startIndex = -1;
                //open curly
                for (int i = openCurly; i < value.Length; i++)
                {
                    if (value[i] == '{')
                    {
                        openCurly = i + 1;
                        startIndex = i + 1;
                        break;
                    }
                }

                if (startIndex < 0)
                {
                    break;
                }

                //closed curly
                int closedCurly = -1;
                for (int i = openCurly; i < value.Length; i++)
                {
                    if (value[i] == '}')
                    {
                        closedCurly = i;
                        // The next pass scans from where the replaced tag began, skipping the text
                        // before it.
                        openCurly = startIndex;
                        break;
                    }
                }

                string property = value.Substring(startIndex, closedCurly - startIndex);
                if (!objectProperties.Contains(property))
                {
                    // An unknown tag stops substitution and returns the value with only the
                    // earlier tags replaced.
                    PhoenixLog.LogWarning("Tag " + property + " is not present in CustomProperties");
                    return value;
                }

                value = value.Replace("{" + property + "}", objectProperties.GetIntValue(property).ToString());
            }
        }

        return value;
    }

    /// <summary>
    /// Builds the SoloStory sequence. It shows the background and hides the battle UI. For each
    /// story character it displays the character, waits for a click and hides it. It ends by hiding
    /// the black background and ending the story. StoryTexts, StoryCharactersAnims and
    /// charactersIds are read at the same index as StoryCharacters.
    /// </summary>
    public static TutorialSequences FromSoloMap(SoloMapData data, string backgroundId, List<string> charactersIds)
    {
        TutorialSequences nodes = new TutorialSequences();
        TutorialSequence sequence = new TutorialSequence();
        sequence.AddCommand("ShowObject", new Dictionary<string, string> { { "Id", backgroundId } });
        sequence.AddCommand("HideObject", new Dictionary<string, string> { { "Id", "AllBattleUI" } });
        for (int i = 0; i < data.StoryCharacters.Count; i++)
        {
            // A character id of 0 ends the list, so later entries are ignored.
            if (data.StoryCharacters[i] == 0)
            {
                break;
            }

            Dictionary<string, string> attributes = new Dictionary<string, string>();
            CharactersData character = PhoenixGame.CharactersDataManager.FindDataByID(data.StoryCharacters[i]);
            attributes.Add("CharacterName", character.Name);
            attributes.Add("LocalizationId", data.StoryTexts[i]);
            attributes.Add("TutorialObjectId", charactersIds[i]);
            attributes.Add("AnimationId", data.StoryCharactersAnims[i].ToString());
            sequence.AddCommand("DisplayCharacter", attributes);
            sequence.AddCommand("WaitForOnClick", null);
            sequence.AddCommand("HideObject", new Dictionary<string, string> { { "Id", charactersIds[i] } });
        }
        sequence.AddCommand("HideObject", new Dictionary<string, string> { { "Id", "BlackBackground" } });
        sequence.AddCommand("EndSoloModeStory", null);
        nodes.m_sequences.Add("SoloStory", sequence);

        return nodes;
    }
}
