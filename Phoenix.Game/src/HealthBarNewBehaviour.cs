/*
 * Draws a world-space bar from three child quads: a bordered background, a foreground whose width
 * shows the current value between the minimum and maximum, and a second foreground that is shown
 * while a refill animates. Awake finds or creates the children and their meshes, then scales them.
 * Property setters rebuild the background mesh, rescale the bars or reassign materials. With
 * refill animation on, raising CurrentValue sets a target and swaps the normal foreground for the
 * target bar. Update then moves the value towards that target at a fixed rate, swaps the bars back
 * on arrival, and copies the camera's rotation onto the bar.
 */
using UnityEngine;


[ExecuteInEditMode]
public class HealthBarNewBehaviour : MonoBehaviour {
    /// <summary>
    /// Width of the border added outside the bar on every side, in the same local units as
    /// m_currentSize. It is read only when the background mesh is rebuilt.
    /// </summary>
    public float m_borderSize = 0.2f;
    public Color m_borderColor = Color.black;
    public float m_minimumValue;
    public float m_maximumValue = 100.0f;
    /// <summary>
    /// UpdateSize clamps this into m_minimumValue..m_maximumValue each time it runs.
    /// </summary>
    public float m_currentValue = 30.0f;

    /// <summary>
    /// Seconds that every animated refill takes, whatever its distance, because the speed is the
    /// gap divided by this.
    /// </summary>
    private const float REFILL_TIME = 2.0f;
    /// <summary>
    /// Value the refill animation heads for. Zero means no refill is running, and both CurrentValue
    /// and Update test for that.
    /// </summary>
    private float m_targetValue;
    /// <summary>
    /// Refill rate in value units per second, fixed when a refill starts.
    /// </summary>
    private float m_refillSpeed;

    /// <summary>
    /// Inspector size, exposed only through OriginalSize; drawing uses m_currentSize instead.
    /// </summary>
    public Vector2 m_size = new Vector2(10.0f, 1.0f);

    /// <summary>
    /// Width and height actually drawn, changed through Size.
    /// </summary>
    private Vector2 m_currentSize = new Vector2(10.0f, 1.0f);
    private Camera m_camera;

    public Material m_backgroundMaterial;
    public Material m_foregroundTargetMaterial;
    public Material m_foregroundMaterial;

    private GameObject m_backgroundGameObject;
    private GameObject m_foregroundTargetGameObject;
    private GameObject m_foregroundGameObject;

    /// <summary>
    /// Per-instance mesh, because its vertices depend on this bar's size and border; OnDestroy
    /// destroys it.
    /// </summary>
    private Mesh m_meshBackground;
    /// <summary>
    /// One unit quad shared by both foreground bars of every instance; each bar's size comes from
    /// its transform scale.
    /// </summary>
    private static Mesh m_mesh;

    /// <summary>
    /// Stays false unless set in the inspector or through AnimateRefill, and while false
    /// CurrentValue applies values at once.
    /// </summary>
    [SerializeField]
    private bool m_animateRefill = false;

    /// <summary>
    /// Setting this rebuilds the background mesh at the new size and rescales both foreground bars
    /// to match.
    /// </summary>
    public Vector2 Size
    {
        get { return m_currentSize; }
        set
        {
            m_currentSize = value;
            UpdateBackgroundMesh();
            UpdateSize();
        }
    }

    public Vector2 OriginalSize
    {
        get { return m_size; }
        set { }
    }

    public float BorderSize
    {
        get { return m_borderSize; }
        set
        {
            m_borderSize = value;
            UpdateBackgroundMesh();
        }
    }

    public Color BorderColor
    {
        get { return m_borderColor; }
        set
        {
            m_borderColor = value;
            UpdateBackgroundMesh();
        }
    }

    public float MinimumValue
    {
        get { return m_minimumValue; }
        set
        {
            if (m_minimumValue != value)
            {
                m_minimumValue = value;
                UpdateSize();
            }
        }
    }

    public float MaximumValue
    {
        get { return m_maximumValue; }
        set
        {
            if (m_maximumValue != value)
            {
                m_maximumValue = value;
                UpdateSize();
            }
        }
    }

    public float CurrentValue
    {
        get { return m_currentValue; }
        set
        {
            //if the last value was 0, we don't need to move, and the new value is smaller than the previous,
            // we don't need to animate, because the animation won't be visible
            if (m_animateRefill == false || (m_targetValue == 0 && value <= m_currentValue))
            {
                // This path applies the value at once and clamps it; with animation on, it runs
                // only when no refill is in progress and the value does not rise.
                m_currentValue = value;
                UpdateSize();
            }
            //if we are currently animating over to the target, and the new value would be lower than the target,
            // we just set the value to m_currentValue - the difference between the target and the value
            else if (value <= m_targetValue)
            {
                // Both ends shift down by the same amount, so the gap and the speed stay the same.
                // Example: current 50, target 80, new value 70 gives difference 10, so current
                // becomes 40 and target 70.
                float difference = m_targetValue - value;
                m_currentValue -= difference;
                m_targetValue -= difference;
            }
            //all other cases, we animate
            else
            {
                // The target is capped at the maximum. Example: current 20, value 60 gives target
                // 60 and speed (60 - 20) / 2 = 20 per second.
                m_targetValue = Mathf.Min(value, m_maximumValue);
                m_refillSpeed = (m_targetValue - m_currentValue ) / REFILL_TIME;
                // The target bar replaces the normal foreground until Update reaches the target.
                m_foregroundTargetGameObject.SetActive(true);
                m_foregroundGameObject.SetActive(false);
            }
        }
    }

    public bool AnimateRefill
    {
        get { return m_animateRefill; }
        set { m_animateRefill = value; }
    }

    public Material BackgroundMaterial
    {
        get { return m_backgroundMaterial; }
        set
        {
            m_backgroundMaterial = value;
            UpdateMaterials();
        }
    }

    public Material ForegroundMaterial
    {
        get { return m_foregroundMaterial; }
        set
        {
            m_foregroundMaterial = value;
            UpdateMaterials();
        }
    }

    public Material ForegroundTargetMaterial
    {
        get { return m_foregroundTargetMaterial; }
        set
        {
            m_foregroundTargetMaterial = value;
            UpdateMaterials();
        }
    }

    /// <summary>
    /// Both foreground objects must exist before UpdateSize, which sets their transforms. Children
    /// are looked up by name first, so repeated runs in edit mode reuse them instead of adding
    /// duplicates.
    /// </summary>
    private void Awake()
    {
        CreateBackground();
        CreateTargetForeground();
        CreateForeground();

        UpdateSize();
    }

    private void Start()
    {
        // The camera is looked up by object name once; Update rotates the bar only while this
        // reference is set.
        m_camera = GameObject.Find("InGameCamera").GetComponent<Camera>();
    }

    /// <summary>
    /// Only the per-instance background mesh is destroyed here; the static foreground quad stays in
    /// use by other bars.
    /// </summary>
    private void OnDestroy()
    {
        if (m_meshBackground != null)
        {
            Destroy(m_meshBackground);
            m_meshBackground = null;
        }
    }

    /// <summary>
    /// Reuses a child named HealthBackground or creates one, then adds a MeshFilter and
    /// MeshRenderer only if missing, so running again does not stack components.
    /// </summary>
    private void CreateBackground()
    {
        Transform child = gameObject.transform.FindChild("HealthBackground");
        if (child != null)
            m_backgroundGameObject = child.gameObject;

        if (m_backgroundGameObject == null)
            m_backgroundGameObject = new GameObject("HealthBackground");

        m_backgroundGameObject.transform.parent = this.gameObject.transform;
        m_backgroundGameObject.transform.localPosition = Vector3.zero;

        MeshFilter meshFilter = m_backgroundGameObject.GetComponent<MeshFilter>();

        if (meshFilter == null)
            meshFilter = m_backgroundGameObject.AddComponent<MeshFilter>();

        // On later calls this returns the mesh already built for this instance.
        meshFilter.sharedMesh = ReCreateBackgroundMesh();

        MeshRenderer meshRenderer = m_backgroundGameObject.GetComponent<MeshRenderer>();

        if (meshRenderer == null)
            meshRenderer = m_backgroundGameObject.AddComponent<MeshRenderer>();

        meshRenderer.sharedMaterial = m_backgroundMaterial;
    }

    private void CreateTargetForeground()
    {
        Transform child = gameObject.transform.FindChild("HealthForegroundTarget");
        if (child != null)
            m_foregroundTargetGameObject = child.gameObject;

        if (m_foregroundTargetGameObject == null)
            m_foregroundTargetGameObject = new GameObject("HealthForegroundTarget");

        m_foregroundTargetGameObject.transform.parent = this.gameObject.transform;
        // UpdateSize later overwrites this position.
        m_foregroundTargetGameObject.transform.localPosition = new Vector3(0, 0, -0.1f);

        MeshFilter meshFilter = m_foregroundTargetGameObject.GetComponent<MeshFilter>();

        if (meshFilter == null)
            meshFilter = m_foregroundTargetGameObject.AddComponent<MeshFilter>();

        meshFilter.sharedMesh = ReCreateMesh();

        MeshRenderer meshRenderer = m_foregroundTargetGameObject.GetComponent<MeshRenderer>();

        if (meshRenderer == null)
            meshRenderer = m_foregroundTargetGameObject.AddComponent<MeshRenderer>();

        meshRenderer.sharedMaterial = m_foregroundTargetMaterial;

        // The target bar starts hidden; CurrentValue shows it only when a refill begins.
        m_foregroundTargetGameObject.SetActive(false);
    }

    private void CreateForeground()
    {
        Transform child = gameObject.transform.FindChild("HealthForeground");
        if (child != null)
            m_foregroundGameObject = child.gameObject;

        if (m_foregroundGameObject == null)
            m_foregroundGameObject = new GameObject("HealthForeground");

        m_foregroundGameObject.transform.parent = this.gameObject.transform;
        // UpdateSize later replaces this position with one based on the bar width.
        m_foregroundGameObject.transform.localPosition = new Vector3(0, 0, -0.02f);

        MeshFilter meshFilter = m_foregroundGameObject.GetComponent<MeshFilter>();

        if (meshFilter == null)
            meshFilter = m_foregroundGameObject.AddComponent<MeshFilter>();

        meshFilter.sharedMesh = ReCreateMesh();

        MeshRenderer meshRenderer = m_foregroundGameObject.GetComponent<MeshRenderer>();

        if (meshRenderer == null)
            meshRenderer = m_foregroundGameObject.AddComponent<MeshRenderer>();

        meshRenderer.sharedMaterial = m_foregroundMaterial;
    }

    /// <summary>
    /// Builds the shared quad once, centred on the origin from -0.5 to 0.5, and returns the cached
    /// mesh on every later call.
    /// </summary>
    private Mesh ReCreateMesh()
    {
        if (m_mesh != null)
            return m_mesh;

        m_mesh = new Mesh();

        m_mesh.name = "HealthbarForegroundMesh";

        Vector3[] vertices = new Vector3[]
        {
            new Vector3( -0.5f, 0.5f, 0),
            new Vector3( 0.5f, 0.5f, 0),
            new Vector3( -0.5f, -0.5f, 0),
            new Vector3( 0.5f, -0.5f, 0),
        };

        Vector2[] uvs = new Vector2[]
        {
            new Vector3( 0, 0, 0),
            new Vector3( 1, 0, 0),
            new Vector3( 0, 1, 0),
            new Vector3( 1, 1, 0),
        };

        // Vertex colour white with alpha 0.
        Color white = new Color(1, 1, 1, 0);

        Color[] colors = new Color[]
        {
            white,
            white,
            white,
            white,
        };

        // Triangles 0-1-2 and 2-1-3 together cover the four corners.
        int[] indices = new int[] { 0, 1, 2, 2, 1, 3 };

        m_mesh.vertices = vertices;
        m_mesh.uv = uvs;
        m_mesh.colors = colors;

        m_mesh.triangles = indices;

        m_mesh.RecalculateNormals();
        m_mesh.RecalculateBounds();

        return m_mesh;
    }

    /// <summary>
    /// The mesh is allocated here and filled by UpdateBackgroundMesh. Until this runs,
    /// UpdateBackgroundMesh returns early, so setters called before Awake only store their values.
    /// </summary>
    private Mesh ReCreateBackgroundMesh()
    {
        if (m_meshBackground != null)
            return m_meshBackground;

        m_meshBackground = new Mesh();

        m_meshBackground.name = "HealthbarBackgroundMesh";

        UpdateBackgroundMesh();

        return m_meshBackground;
    }

    private void UpdateBackgroundMesh()
    {
        if (m_meshBackground == null)
            return;

        // Vertices 0-11 lie on z = -0.0002 and trace the outer border corners, the points where
        // the border meets the inner edges, and the inner corners. Vertices 12-15 repeat the inner
        // corners on z = 0. Example: size 10 x 1 with border 0.2 gives outer x from -5.2 to 5.2
        // and y from -0.7 to 0.7, with inner x from -5 to 5 and y from -0.5 to 0.5.
        Vector3[] vertices = new Vector3[]
        {
           // Outerplane.z = -0,0002
            new Vector3( -m_currentSize.x * 0.5f - m_borderSize, m_currentSize.y * 0.5f + m_borderSize, -0.0002f),
            new Vector3(  m_currentSize.x * 0.5f + m_borderSize, m_currentSize.y * 0.5f + m_borderSize, -0.0002f),
            new Vector3( -m_currentSize.x * 0.5f - m_borderSize, m_currentSize.y * 0.5f            , -0.0002f),
            new Vector3(  m_currentSize.x * 0.5f + m_borderSize, m_currentSize.y * 0.5f            , -0.0002f),
            new Vector3( -m_currentSize.x * 0.5f - m_borderSize, -m_currentSize.y * 0.5f           , -0.0002f),
            new Vector3(  m_currentSize.x * 0.5f + m_borderSize, -m_currentSize.y * 0.5f           , -0.0002f),
            new Vector3( -m_currentSize.x * 0.5f - m_borderSize, -m_currentSize.y * 0.5f - m_borderSize, -0.0002f),
            new Vector3(  m_currentSize.x * 0.5f + m_borderSize, -m_currentSize.y * 0.5f - m_borderSize, -0.0002f),
            new Vector3( -m_currentSize.x * 0.5f, m_currentSize.y * 0.5f, -0.0002f),
            new Vector3(  m_currentSize.x * 0.5f, m_currentSize.y * 0.5f, -0.0002f),
            new Vector3( -m_currentSize.x * 0.5f, -m_currentSize.y * 0.5f, -0.0002f),
            new Vector3(  m_currentSize.x * 0.5f, -m_currentSize.y * 0.5f, -0.0002f),

            // Innerplane z = 0
            new Vector3( -m_currentSize.x * 0.5f, m_currentSize.y * 0.5f, 0),
            new Vector3(  m_currentSize.x * 0.5f, m_currentSize.y * 0.5f, 0),
            new Vector3( -m_currentSize.x * 0.5f, -m_currentSize.y * 0.5f, 0),
            new Vector3(  m_currentSize.x * 0.5f, -m_currentSize.y * 0.5f, 0),
        };




        // The border colour keeps its RGB, but its alpha is forced to 1, while the inner area gets
        // alpha 0.
        Color fourTonDarkGreyBasicColor = new Color(m_borderColor.r, m_borderColor.g, m_borderColor.b, 1.0f);
        Color white = new Color(1, 1, 1, 0);

        Color[] colors = new Color[]
        {
            
            //Outerplane
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            fourTonDarkGreyBasicColor,
            
            //Innerplane
            white,
            white,
            white,
            white
        };

        // The first 24 indices are eight triangles over the border vertices, and the last six fill
        // the inner rectangle on z = 0.
        int[] indices = new int[]
        {
            0, 1, 2, 2, 1, 3, 2, 8, 4, 4, 
            8, 10, 4, 5, 6, 6, 5, 7, 9, 3,
            11, 11, 3, 7,

            12, 13, 14, 14, 13, 15
        };

        m_meshBackground.vertices = vertices;
        m_meshBackground.colors = colors;
        m_meshBackground.triangles = indices;

        m_meshBackground.RecalculateNormals();
        m_meshBackground.RecalculateBounds();
    }

    /// <summary>
    /// Clamps the value, then scales both foreground bars so their width is the value's share of
    /// the range.
    /// </summary>
    private void UpdateSize()
    {
        if(m_currentValue < m_minimumValue)
            m_currentValue = m_minimumValue;

        if(m_currentValue > m_maximumValue)
            m_currentValue = m_maximumValue;

        // Example: min 0, max 100, value 30, width 10 gives 10 * 30 / 100 = 3.
        float newSize = m_currentSize.x * (m_currentValue - m_minimumValue) / (m_maximumValue - m_minimumValue);

        m_foregroundGameObject.transform.localScale = new Vector3(newSize,  m_currentSize.y, 1);
        // Shifting left by half the missing width keeps the left edge at -width/2. For width 10
        // and bar 3, x is -3.5, so the bar spans -5 to -2.
        m_foregroundGameObject.transform.localPosition = new Vector3(-(m_currentSize.x - newSize)* 0.5f, 0, -0.01f);

        // the foregroundTarget isn't visible and animated, so it's positioned under the foreground and only scaled
        m_foregroundTargetGameObject.transform.localScale = new Vector3(newSize, m_currentSize.y, 1);
        m_foregroundTargetGameObject.transform.localPosition = new Vector3(-(m_currentSize.x - newSize) * 0.5f, 0, -0.0001f);
    }

    /// <summary>
    /// Needs the three children created in Awake; it only reassigns shared materials on renderers
    /// that exist.
    /// </summary>
    private void UpdateMaterials()
    {
        MeshRenderer renderer = m_backgroundGameObject.GetComponent<MeshRenderer>();
        if (renderer != null)
            renderer.sharedMaterial = m_backgroundMaterial;

        renderer = m_foregroundTargetGameObject.GetComponent<MeshRenderer>();
        if (renderer != null)
            renderer.sharedMaterial = m_foregroundTargetMaterial;

        renderer = m_foregroundGameObject.GetComponent<MeshRenderer>();
        if (renderer != null)
            renderer.sharedMaterial = m_foregroundMaterial;
    }

    /// <summary>
    /// Rotation is copied from the camera so the bar faces the same way as the view.
    /// </summary>
    private void Update()
    {
        if (m_camera != null)
        {
            Vector3 lookVector = (transform.position - m_camera.transform.position).normalized;
            transform.rotation = m_camera.transform.rotation;
        }

        // animate the refill of the bar
        if (m_animateRefill && m_targetValue > 0)
        {
            // Example: speed 20 and deltaTime 0.05 add 1 this frame.
            m_currentValue += m_refillSpeed * Time.deltaTime;

            // we are done
            if(m_currentValue >= m_targetValue)
            {
                // Snapping to the target removes any overshoot, and setting the target to zero
                // ends the refill before the bars swap back.
                m_currentValue = m_targetValue;
                m_targetValue = 0;

                m_foregroundGameObject.SetActive(true);
                m_foregroundTargetGameObject.SetActive(false);
            }

            // Runs every animated frame, which rescales the bars and also clamps the value to the
            // range.
            UpdateSize();
        }
    }

    /// <summary>
    /// Sets both values and then rebuilds the background mesh once.
    /// </summary>
    public void SetBorder(float borderSize, Color borderColor)
    {
        m_borderSize = borderSize;
        m_borderColor = borderColor;
        UpdateBackgroundMesh();
    }
}
