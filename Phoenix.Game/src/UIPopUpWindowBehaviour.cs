/*
 * Base class for pop-up contents. Initialize records the name and manager, caches the title bar
 * parts, the back and close buttons and the background from the surrounding window hierarchy, and
 * finds the enclosing window. The Set* helpers toggle those cached objects and do nothing for
 * parts that were not found, so they only take effect after base Initialize has run. Close and the
 * default Refresh, CanBePopped and OnHide members give subclasses behaviour to reuse or override.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

		
public class UIPopUpWindowBehaviour : MonoBehaviour {

	[SerializeField]
	private bool m_isScalable = true;
	
    /// <summary>
    /// Null until Initialize finds an ancestor named "Window" that has a parent; it then holds that
    /// parent.
    /// </summary>
    public GameObject ParentWindow
    {
        get
        {
            return m_parentWindow;
        }
    }

    public string PopupName
    {
        get
        {
            return m_popupName;
        }
    }

    public bool IsScalable
    {
        get
        {
			return m_isScalable;
        }
    }

    /// <summary>
    /// Forwards to the three-argument overload; the command argument is ignored here.
    /// </summary>
    public virtual bool Initialize( UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "", DalviVan.ConsoleCommandArgs command = null )
    {
        return Initialize( popUpManager, popUpInitParams, popupName );
    }

    public virtual bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "" )
    {
        m_popupName = popupName;
        m_popUpManager = popUpManager;

        Transform parentTransform = this.transform.parent;

        if ( parentTransform != null )
        {
            // TitleBar is looked up as a sibling of the pop-up's parent, so that parent must
            // itself have a parent; the title text comes from TitleBar/Image/Text.
            Transform titleBarTransform = parentTransform.parent.FindChild( "TitleBar" );

            if ( titleBarTransform != null )
            {
                Transform tempTransform;

                tempTransform = titleBarTransform.FindChild( "Image" );

                if ( tempTransform != null )
                {
                    tempTransform = tempTransform.FindChild( "Text" );

                    if ( tempTransform != null )
                        m_title = tempTransform.GetComponent< Text >();
                }

                tempTransform = titleBarTransform.FindChild( "BackButton" );

                if ( tempTransform != null )
                    m_backButton = tempTransform.gameObject;

                tempTransform = titleBarTransform.FindChild( "CloseButton" );

                if ( tempTransform != null )
                    m_closeButton = tempTransform.gameObject;

                // The Image under TitleBar is cached as the main bar that SetTitleBarMainEnabled
                // toggles.
                tempTransform = titleBarTransform.FindChild( "Image" );

                if ( tempTransform != null )
                    m_titleBar = tempTransform.gameObject;
            }

            Transform backgroundTransform = parentTransform.FindChild( "Background" );

            if ( backgroundTransform != null )
            {
                m_background= backgroundTransform.gameObject;
            }
        }

		// Go up all the way to the parent window and store a reference to it
		Transform currentParent = this.transform.parent;
		// Stops at the first ancestor named "Window", or at the root when there is none.
		while(currentParent != null && currentParent.name != "Window")
		{
			currentParent = currentParent.parent;
		}
		
		if(currentParent != null && currentParent.parent != null)
			m_parentWindow = currentParent.parent.gameObject;

        return true;
    }

    public void SetTitle( string title )
    {
        if ( m_title != null )
            m_title.text = title;
    }

    public void SetBackgroundAlpha( float alpha )
    {
        Transform parent = this.transform.parent;

        // Every ancestor not named "Window" that has an Image gets the new alpha with its RGB
        // kept, so 0.9 leaves each such backdrop slightly see-through.
        while ( parent != null )
        {
            if ( parent.name != "Window" )
            {
                Image parentImage = parent.GetComponent< Image >();

                if ( parentImage != null )
                    parentImage.color = new Color( parentImage.color.r, parentImage.color.g, parentImage.color.b, alpha );
            }

            parent = parent.parent;
        }
    }

    public void SetBackButtonEnabled( bool state )
    {
        if ( m_backButton != null )
            m_backButton.SetActive( state );
    }

    public void SetCloseButtonEnabled( bool state )
    {
        if ( m_closeButton != null )
            m_closeButton.SetActive( state );
    }

    public void SetTitleBarEnabled( bool state )
    {
        // Toggles the close button's parent, which is the whole TitleBar, unlike
        // SetTitleBarMainEnabled, which toggles only its Image.
        if ( m_closeButton != null )
            m_closeButton.transform.parent.gameObject.SetActive( state );
    }

    public void SetTitleBarMainEnabled( bool state )
    {
        if ( m_titleBar != null )
            m_titleBar.SetActive( state );
    }

    public void SetBackgroundEnabled( bool state )
    {
        if ( m_background != null )
            m_background.SetActive( state );
    }

    public virtual void Refresh()
    {
    }

    public virtual void OnHide()
    {
        Transform parentTransform = transform.parent;

        if ( parentTransform != null )
        {
            Transform grandparentTransform = parentTransform.parent;

            if ( grandparentTransform != null && grandparentTransform.parent != null )
            {
                // Removes any Animation and Animator on the object three levels up, so they no
                // longer drive it.
                Animation animationComponent = grandparentTransform.parent.gameObject.GetComponent< Animation >();

                if ( animationComponent != null )
                    Destroy( animationComponent );

                Animator animatorComponent = grandparentTransform.parent.gameObject.GetComponent< Animator >();

                if ( animatorComponent != null )
                    Destroy( animatorComponent );
            }
        }
    }

    public void Close()
    {
        // Closing goes through the command queue instead of acting on the manager directly.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine( "g_popPopUp" );
    }

    /// <summary>
    /// Subclasses can return false to refuse being popped.
    /// </summary>
    public virtual bool CanBePopped()
    {
        return true;
    }

    private Text m_title;
    private UIBehaviour m_popUpManager;
    private GameObject m_backButton;
    private GameObject m_closeButton;
    private GameObject m_background;
    private GameObject m_titleBar;
    private string m_popupName;
    private GameObject m_parentWindow;
}
