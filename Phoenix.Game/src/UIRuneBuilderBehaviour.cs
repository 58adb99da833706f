/*
 * Assembles a layered 3D rune icon from four atlas-backed meshes (back, frame, center with decal,
 * glow) plus an optional effect prefab. A public Rebuild resolves the rune's icon records and
 * atlases, and the private Rebuild only queues a delegate. Update runs that delegate every frame,
 * and it starts one coroutine per layer plus TurnOnWhenReady once no build is in progress. Each
 * layer coroutine lowers m_partsLoading before its texture load and raises it afterwards, so the
 * counter is negative while work is pending. TurnOnWhenReady then shows m_runeBuild, which Start
 * hides.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections;
using UnityEngine;

public class UIRuneBuilderBehaviour : MonoBehaviour
{
	/// <summary>
	/// True when no layer coroutine sits between its decrement and increment, which also holds
	/// before any build has started.
	/// </summary>
	public bool IsReady {
		get {
			return m_partsLoading == 0;
		}
	}

    [SerializeField] GameObject m_meshBack;
    [SerializeField] GameObject m_meshCenter;
    [SerializeField] GameObject m_meshFrame;
    [SerializeField] GameObject m_meshGlow;
    [SerializeField] Vector2 m_iconBorder;
    [SerializeField] GameObject m_runeBuild;

    GameObject m_effect;
    RuneEntityData m_runeEntityData;
    int m_inventoryId = -1;
    int m_partsLoading = 0;
    /// <summary>
    /// Set while a build's coroutines run, so the per-frame delegate starts them only once;
    /// TurnOnWhenReady clears it.
    /// </summary>
    bool m_rebuilding = false;

    void Start() 
    {
        if (m_runeBuild) {
            m_runeBuild.SetActive(false);
        }
    }

    /// <summary>
    /// Unity stops an object's coroutines when it is deactivated, so a build cut off midway would
    /// leave m_rebuilding set and block every later build; clearing it lets the pending delegate
    /// start over.
    /// </summary>
    void OnEnable() {
        m_rebuilding = false;
    }

    /// <summary>
    /// Returns false if there is no game instance or the inventory lookup fails; the lookup writes
    /// m_runeEntityData directly through its out parameter.
    /// </summary>
    public bool Rebuild(int runeInventoryID)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return false;
        
        m_inventoryId = runeInventoryID;
        
        Rune rune = null;
        RuneData runeData = null;
        
        
		if (!game.Player.GetRuneDatasFromInventoryID(runeInventoryID, out rune, out m_runeEntityData, out runeData, true)) {
			return false;
		}
		
		return Rebuild(m_runeEntityData);
	}

    /// <summary>
    /// The first missing icon record or atlas returns false with nothing queued, though
    /// m_runeEntityData is already replaced. True means a build was queued, not finished; IsReady
    /// and m_runeBuild show completion.
    /// </summary>
    public bool Rebuild(RuneEntityData runeEntityData)
    {
        if (runeEntityData == null) {
            PhoenixLog.LogError("Cannot build rune icon, rune entity data is null!");
            return false;
        }
        m_runeEntityData = runeEntityData;

        RuneIconData frame = PhoenixGame.RuneIconFrameDataManager.FindDataByID(m_runeEntityData.FrameID);
        if (frame == null) return false;

        RuneIconAtlasData frameAtlas = PhoenixGame.RuneIconAtlasDataManager.FindDataByID(frame.Atlas);
        if (frameAtlas == null) return false;

        RuneIconData icon = PhoenixGame.RuneIconDataManager.FindDataByID(m_runeEntityData.IconID);
        if (icon == null) return false;

        RuneIconAtlasData iconAtlas = PhoenixGame.RuneIconAtlasDataManager.FindDataByID(icon.Atlas);
        if (iconAtlas == null) return false;

        RuneIconData center = PhoenixGame.RuneIconCenterDataManager.FindDataByID(m_runeEntityData.CenterID);
        if (center == null) return false;

        RuneIconAtlasData centerAtlas = PhoenixGame.RuneIconAtlasDataManager.FindDataByID(center.Atlas);
        if (centerAtlas == null) return false;

        RuneIconData glow = PhoenixGame.RuneIconGlowDataManager.FindDataByID(m_runeEntityData.GlowID);
        if (glow == null) return false;

        RuneIconAtlasData glowAtlas = PhoenixGame.RuneIconAtlasDataManager.FindDataByID(glow.Atlas);
        if (glowAtlas == null) return false;

        Rebuild(frame, frameAtlas, icon, iconAtlas, center, centerAtlas, glow, glowAtlas);
		return true;
	}

	public RuneEntityData RuneEntity {
		get {
			return m_runeEntityData;
		}
	}

	/// <summary>
	/// With no frame mesh it exits before touching the counter, so it never holds up readiness.
	/// </summary>
	IEnumerator SetupFrame(RuneIconData frame, RuneIconAtlasData frameAtlas)
	{
        if (m_meshFrame == null) {
            yield break;
        }
        // StartCoroutine runs this synchronously up to the first yield, so the decrement lands
        // before TurnOnWhenReady's first check.
        m_partsLoading--;

        PhoenixGameFramworkBehavior fwb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        Renderer frameRend = m_meshFrame.GetComponent<Renderer>();
        if (frameRend != null && frameRend.material != null)
        {
            MaterialPropertyBlock mpb = new MaterialPropertyBlock();

            AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
            yield return StartCoroutine(fwb.CreateTextureCoroutine(frameAtlas.AtlasTexturePath, result));
            Texture texture = result.texture;

            mpb.SetTexture("_MainTex", texture);
            // Unity shaders read _MainTex_ST as tiling in xy and offset in zw; GetUV fills both to
            // pick one atlas cell.
            mpb.SetVector("_MainTex_ST", GetUV(frameAtlas, texture, frame.Index, Vector2.zero));
            frameRend.SetPropertyBlock(mpb);
        }
        m_partsLoading++;
    }

    /// <summary>
    /// The main texture shows the center cell and the decal shows the icon cell, each tinted with
    /// the entity's colour; m_iconBorder widens the sampled icon cell.
    /// </summary>
    IEnumerator SetupCenter(RuneIconData icon, RuneIconAtlasData iconAtlas, RuneIconData center, RuneIconAtlasData centerAtlas)
    {
        if (m_meshCenter == null) {
            yield break;
        }
        m_partsLoading--;

        var fwb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        Renderer centerRend = m_meshCenter.GetComponent<Renderer>();
        if (centerRend != null && centerRend.material != null) {

            MaterialPropertyBlock mpb = new MaterialPropertyBlock();

            AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
            yield return StartCoroutine(fwb.CreateTextureCoroutine(centerAtlas.AtlasTexturePath, result));
            Texture centerTexture = result.texture;    

            mpb.SetTexture("_MainTex", centerTexture);
            mpb.SetColor("_MainColor", m_runeEntityData.CenterColor);
            mpb.SetVector("_MainTex_ST", GetUV(centerAtlas, centerTexture, center.Index, Vector2.zero));

            mpb.SetTexture("_DecalTex", fwb.Prefabs.GetTexture(iconAtlas.AtlasTexturePath));
            mpb.SetColor("_DecalColor", m_runeEntityData.IconColor);
            mpb.SetVector("_DecalTex_ST", GetUV(iconAtlas, centerTexture, icon.Index, m_iconBorder));
            centerRend.SetPropertyBlock(mpb);
        }
        m_partsLoading++;
    }

    IEnumerator SetupBack(RuneIconAtlasData frameAtlas)
    {
        if (m_meshBack == null) {
            yield break;
        }
        m_partsLoading--;

        PhoenixGameFramworkBehavior fwb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        Renderer backRend = m_meshBack.GetComponent<Renderer>();
        if (backRend != null && backRend.material != null)
        {
            MaterialPropertyBlock mpb = new MaterialPropertyBlock();

			AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
            yield return StartCoroutine(fwb.CreateTextureCoroutine(frameAtlas.AtlasTexturePath, result));
            Texture texture = result.texture;

            mpb.SetTexture("_MainTex", texture);
            // The back reuses the frame atlas at cell 24 plus the rarity value, e.g. rarity 2
            // selects cell 26.
            mpb.SetVector("_MainTex_ST", GetUV(frameAtlas, texture, 24 + (int)m_runeEntityData.Rarity, Vector2.zero));
            backRend.SetPropertyBlock(mpb);
        }
        m_partsLoading++;
    }

    /// <summary>
    /// Replaces any earlier effect instance and textures the glow mesh, or hides it when the glow
    /// ID is 0. The effect load is started without being awaited and stays outside the counter, so
    /// readiness does not wait for it.
    /// </summary>
    IEnumerator SetupGlow(RuneIconData glow, RuneIconAtlasData glowAtlas)
    {
        if (m_meshGlow == null) {
            yield break;
        }
        m_partsLoading--;

        PhoenixGameFramworkBehavior fwb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        m_meshGlow.SetActive(true);

        if (m_effect != null)
        {
            GameObject.Destroy(m_effect);
        }

        if (glow.EffectPrefabPath != null)
        {
            // Needs the glow mesh to have a parent and a grandparent; the effect attaches to the
            // grandparent.
            StartCoroutine(CreateEffectCoroutine(glow.EffectPrefabPath, m_meshGlow.transform.parent.parent));
        }

        if (glow.ID != 0)
        {
            Renderer glowRend = m_meshGlow.GetComponent<Renderer>();
            if (glowRend != null && glowRend.material != null)
            {
                MaterialPropertyBlock mpb = new MaterialPropertyBlock();

                AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
                yield return StartCoroutine(fwb.CreateTextureCoroutine(glowAtlas.AtlasTexturePath, result));
                Texture texture = result.texture;

                mpb.SetTexture("_MainTex", texture);
                mpb.SetVector("_MainTex_ST", GetUV(glowAtlas, texture, glow.Index, Vector2.zero));
                glowRend.SetPropertyBlock(mpb);
            }
        }
        else
        {
            m_meshGlow.SetActive(false);
        }
        m_partsLoading++;
    }

    /// <summary>
    /// Captures the delegate that started it and clears m_onActivated only if that is still
    /// current, so a Rebuild queued meanwhile survives and runs on the next Update once
    /// m_rebuilding is false.
    /// </summary>
    IEnumerator TurnOnWhenReady()
    {
        UpdateWhenActivatedDelegate started = m_onActivated;
        for (;;) {
            if (m_partsLoading == 0 && m_runeBuild != null) {
                m_runeBuild.SetActive(true);
                m_rebuilding = false;
                if (m_onActivated == started) m_onActivated = null;
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Only queues the build: Update runs the delegate every frame, but it does work only when no
    /// build is in progress, and a later call replaces a build not yet started.
    /// </summary>
    void Rebuild(
        RuneIconData frame, 
        RuneIconAtlasData frameAtlas,
        RuneIconData icon,  
        RuneIconAtlasData iconAtlas,
        RuneIconData center, 
        RuneIconAtlasData centerAtlas,
        RuneIconData glow,
        RuneIconAtlasData glowAtlas) 
    {
        this.m_onActivated = delegate() {
            if (!m_rebuilding) {
                m_rebuilding = true;
                m_partsLoading = 0;
                StartCoroutine(SetupFrame(frame, frameAtlas));
                StartCoroutine(SetupCenter(icon, iconAtlas, center, centerAtlas));
                StartCoroutine(SetupBack(frameAtlas));
                StartCoroutine(SetupGlow(glow, glowAtlas));
                StartCoroutine(TurnOnWhenReady());
            }
        };
    }

    /// <summary>
    /// Kept in m_effect so the next SetupGlow can destroy it.
    /// </summary>
    IEnumerator CreateEffectCoroutine(AssetPath assetPath, Transform parent)
    {
        PhoenixGameFramworkBehavior fwb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        yield return StartCoroutine(fwb.CreatePrefabCoroutine(assetPath, parent, result));
        m_effect = result.asset;
    }

    /// <summary>
    /// u and v reduce to 1/ImagesHorizontal and 1/ImagesVertical, and row 0 maps to the top of the
    /// texture. Example: 4x4 grid, index 6, no border gives col 2, row 1, scale (0.25, 0.25),
    /// offset (0.5, 0.5). A border in cell units grows the scale and shifts the offset back by
    /// half: border 0.2 gives scale 0.3 and offset 0.475. An ImagesHorizontal of 0 throws on the
    /// integer division.
    /// </summary>
    Vector4 GetUV(RuneIconAtlasData atlas, Texture texture, int index, Vector2 border) {
        int col = index % atlas.ImagesHorizontal;
        int row = index / atlas.ImagesHorizontal;
        float u = ((float) texture.width / (float)atlas.ImagesHorizontal) / texture.width;
        float v = ((float) texture.height / (float)atlas.ImagesVertical) / texture.height;
        Vector2 vBorder = new Vector2(u * border.x, v * border.y);
        return new Vector4(u + vBorder.x, v + vBorder.y, u * col - vBorder.x * 0.5f, v * (atlas.ImagesVertical - row - 1) - vBorder.y * 0.5f);
    }

    delegate void UpdateWhenActivatedDelegate();
    UpdateWhenActivatedDelegate m_onActivated;
    void Update() 
    {
        if (m_onActivated != null) {
            m_onActivated();
        }
    }
}
