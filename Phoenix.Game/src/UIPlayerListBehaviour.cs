/*
 * Lists saved players as buttons and holds the server host and port fields. Start clones the
 * template button once for each name from PhoenixGame.GetAllPlayers, stacks the clones below it,
 * and fills the host and port from saved settings, falling back to game-data defaults. A click
 * queues m_command with the player's file path and adds a one-shot PlayerLoaded handler that
 * switches to edit mode. OnConnect saves the typed host and port and then connects.
 */
using UnityEngine;
using Phoenix;
using UnityEngine.UI;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;


public class UIPlayerListBehaviour : MonoBehaviour
{
    [SerializeField]
    private InputField m_hostName;
    [SerializeField]
    private InputField m_hostPort;

    public GameObject m_buttonPrefab;
    public string m_command;
    public float m_spaceBetweenItems = 60.0f;

    public static void LoadPlayer( string command, string name )
    {
        string gameFileName = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GetFilePath( name );
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine( command + " " + gameFileName + " PlayersMaps" );
        // The handler is static and removes itself in OnPlayerLoaded, so it runs for a single
        // load.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.PlayerLoaded += new PhoenixGame.PlayerLoadedDelegate( OnPlayerLoaded );
    }

    public void OnConnect()
    {
        string hostName = PhoenixGame.CurrentGameData.ServerUrl;
        int hostPort = PhoenixGame.CurrentGameData.ServerPort;

        if ( m_hostName != null )
        {
            hostName = m_hostName.text;
            DalviVan.GameFramework.GameBase.GameSettings.SetString( SettingsKey.PHOENIX_SERVER_HOST, hostName );
        }

        if ( m_hostPort != null )
        {
            // If parsing fails, TryParse sets hostPort to 0 and that 0 is saved; Start then falls
            // back to the game-data port because it treats 0 as unset.
            int.TryParse( m_hostPort.text, out hostPort );
            DalviVan.GameFramework.GameBase.GameSettings.SetInt( SettingsKey.PHOENIX_SERVER_PORT, hostPort );
        }

        NetworkManager.Singleton.ConnectToServer( hostName, hostPort );
    }

    public void Start()
    {
        string[] gameFilesInfo = PhoenixGame.GetAllPlayers();

        RectTransform prefabRectTranform = m_buttonPrefab.GetComponent< RectTransform >();

        for ( int i = 0; i < gameFilesInfo.GetLength( 0 ) ; i++ )
        {
            GameObject item = CreateItem( gameFilesInfo[ i ] );

            RectTransform itemRectTransform = item.GetComponent< RectTransform >();

            if ( itemRectTransform != null )
            {
                // Item i sits (i + 1) spacings below the template: with a spacing of 60 and a
                // template y of 0, the items land at y -60, -120 and -180.
                itemRectTransform.anchoredPosition = new Vector2( prefabRectTranform.anchoredPosition.x, prefabRectTranform.anchoredPosition.y + m_spaceBetweenItems * -i - m_spaceBetweenItems );
            }

            Transform textTransform = item.transform.FindChild( "Text" );

            if ( textTransform != null )
            {
                Text textField = textTransform.GetComponent< Text >();

                if ( textField != null )
                    textField.text = gameFilesInfo[ i ];
            }
        }

        // The template itself is hidden once the clones have been made.
        m_buttonPrefab.SetActive( false );

        if ( m_hostName != null )
        {
            string hostName = DalviVan.GameFramework.GameBase.GameSettings.GetString( SettingsKey.PHOENIX_SERVER_HOST );

            if ( string.IsNullOrEmpty( hostName ) )
                hostName = PhoenixGame.CurrentGameData.ServerUrl;

            m_hostName.text = hostName;
        }

        if ( m_hostPort != null )
        {
            int hostPort = DalviVan.GameFramework.GameBase.GameSettings.GetInt( SettingsKey.PHOENIX_SERVER_PORT );

            // A stored port of 0 means none was saved, so the game-data port is used instead.
            if ( hostPort == 0 )
                hostPort = PhoenixGame.CurrentGameData.ServerPort;

            m_hostPort.text = hostPort.ToString();
        }
    }
    private GameObject CreateItem( string playerName )
    {
        GameObject item = Instantiate( m_buttonPrefab );

        if ( item != null )
        {
            item.transform.SetParent( transform, false );


            if ( item.GetComponent< Button >() )
            {
                // playerName is this call's own parameter, so each button keeps the name it was
                // created with.
                item.GetComponent< Button >().onClick.AddListener( () => { LoadPlayer( m_command, playerName ); } );

            }
        }

        return item;

    }

    static private void OnPlayerLoaded()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.PlayerLoaded -= new PhoenixGame.PlayerLoadedDelegate( OnPlayerLoaded );
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine( "g_switchMode edit" );
    }
}
