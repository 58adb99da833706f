/*
 * Renders the main camera, limited to layers 31 and 29, into a render texture half the screen
 * wide. It publishes that texture and the inverse projection and view matrices as global shader
 * values for distortion. LateUpdate skips the render unless the camera matrices changed, a
 * selection is or just was active, or a map load is pending. CheckRT rebuilds the texture only
 * when the aspect changes. Selection and map-load events are subscribed once the game instance
 * exists.
 */
using UnityEngine;
using Phoenix;

[ExecuteInEditMode]
public class RenderTerrainForDistortion : MonoBehaviour
{
    [SerializeField] Shader m_renderDepthShader;
    RenderTexture			m_terrainForDistortionRT;
	float					m_lastAspect = 0;
	bool m_initDone;
	PhoenixGameFramworkBehavior m_gameFramework;
	Matrix4x4 m_rtProjMat;
	Matrix4x4 m_rtWTCMat;
	bool m_somethingIsSelected = false;
	bool m_somethingWasSelected = false;
	bool m_updateAfterLoad = false;

	void Start()
	{
		CheckRT(Camera.main);
		m_gameFramework = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
	}

	void CheckRT(Camera camera)
	{
		if (camera == null || camera.aspect == m_lastAspect)
		{
			return;
		}
		m_lastAspect = camera.aspect;
		int width = Screen.width / 2;
		// Height follows the aspect; a 1920-wide screen at 16:9 gives a 960 by 540 texture.
		int height = (int)(width / camera.aspect);
		if (m_terrainForDistortionRT == null || m_terrainForDistortionRT.width != width || m_terrainForDistortionRT.height != height)
		{
			if (m_terrainForDistortionRT != null)
			{
				m_terrainForDistortionRT.Release();
				DestroyImmediate(m_terrainForDistortionRT);
			}
			m_terrainForDistortionRT = new RenderTexture( width, height, 16, RenderTextureFormat.ARGB32);
			m_terrainForDistortionRT.useMipMap = false;
			m_terrainForDistortionRT.generateMips = false;
		}
	}
	void SelectionChange(PhoenixActor actorTargeted, bool first, bool unselect)
	{
		m_somethingIsSelected = !unselect;
	}

	/// <summary>
	/// Called from every LateUpdate through CheckSelection until the framework and game instance
	/// exist, then subscribes only once.
	/// </summary>
	void InitSelectionCheck()
	{
		if (m_initDone || DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance == null || DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance == null)
		{
			return;
		}
		DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.ActorSelected += SelectionChange;
		DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.MapLoaded += OnMapLoaded;
		m_gameFramework = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		m_initDone = true;
	}
	void OnDestroy()
	{
		if (m_terrainForDistortionRT != null)
		{
			m_terrainForDistortionRT.Release();
			DestroyImmediate(m_terrainForDistortionRT);
		}
		// Handlers are added only after m_initDone is set, so unsubscribing is skipped otherwise.
		if (!m_initDone)
		{
			return;
		}
		PhoenixGame gameinstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (gameinstance == null)
		{
			return;
		}
		gameinstance.ActorSelected -= SelectionChange;
		gameinstance.MapLoaded -= OnMapLoaded;
	}

	void OnMapLoaded()
	{
		m_updateAfterLoad = true;
	}

	bool CheckSelection()
	{
		InitSelectionCheck();
		// Also returns true for the frame right after a deselection, so one more render follows
		// it.
		bool retVal = m_somethingIsSelected || m_somethingWasSelected;
		m_somethingWasSelected = m_somethingIsSelected;
		return retVal;
	}

	bool IsBuildingMoving ()
	{
		if (UIEditModeBehaviour.Instance == null)
		{
			return false;
		}
		return UIEditModeBehaviour.Instance.IsMovingBuilding();
	}

    void LateUpdate()
    {
		Camera cam = Camera.main;
		if (cam == null)
		{
			return;
		}
		
		bool somethingIsSelected = CheckSelection();

		bool needsRacalc = m_rtWTCMat != cam.worldToCameraMatrix || m_rtProjMat != cam.projectionMatrix;
		if (!somethingIsSelected && needsRacalc == false && m_updateAfterLoad == false)
		{
			return;
		}

		CheckRT(cam);
        Shader.SetGlobalTexture("_DistortionInputTex", null);
		Shader.SetGlobalMatrix("_Phoenix_MATRIX_IP", cam.projectionMatrix.inverse);
		Shader.SetGlobalMatrix("_Phoenix_MATRIX_IV", cam.worldToCameraMatrix.inverse);

		m_rtWTCMat = cam.worldToCameraMatrix;
		m_rtProjMat = cam.projectionMatrix;

		// The camera's target and culling mask are saved and restored around the manual Render, so
		// the camera's normal frame render is unchanged.
		RenderTexture oldTarget = cam.targetTexture;
		int oldCullingMask = cam.cullingMask;
		cam.cullingMask = int.MinValue; // Last layer
		cam.cullingMask = cam.cullingMask| (1 << 29); // Edit mode canvas

		cam.targetTexture = m_terrainForDistortionRT;
        cam.Render();

		cam.cullingMask = oldCullingMask;
		cam.targetTexture = oldTarget;
        Shader.SetGlobalTexture("_DistortionInputTex", m_terrainForDistortionRT);
		// The post-load flag keeps forcing a render every frame until the framework reports
		// loading is finished.
		if (m_updateAfterLoad && m_gameFramework.IsMapLoading == false)
		{
			m_updateAfterLoad = false;
		}
    }
}
