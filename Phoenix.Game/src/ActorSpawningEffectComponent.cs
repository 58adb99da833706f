/*
 * Hides an actor's renderers for a set time after it is enabled and instead draws its graphics
 * with a spawning material, which the shader fades in through a progress factor. Start caches the
 * renderers, mesh filters and skinned renderers under the "Graphics" child and drops objects named
 * "shadow". It also builds one property block per submesh, copying the main and lightmap textures
 * and the renderer's vertical bounds. It then calls OnEnable, which hides the renderers, resets
 * the timer and subscribes to the actor's destruction. Update counts the timer down and draws each
 * submesh. Once the time runs out, it shows the renderers again and disables the component.
 */
using DalviVan.GameFramework.Unity;
using UnityEngine;

/// <summary>
/// Actor component that handle spawning effect
/// </summary>
[DisallowMultipleComponent]
public class ActorSpawningEffectComponent : MonoBehaviour
{
	#region Serialized fields

	/// <summary>
	/// Duration in seconds; 0 turns the effect off, since Start and OnEnable return early and the
	/// renderers are never hidden.
	/// </summary>
	[SerializeField]
	private float m_spawningTime = 0.2f;

	[SerializeField]
	private Material m_spawningMaterial = null;

	#endregion

	private ActorBehaviour m_actorBehaviour = null;

	/// <summary>
	/// Seconds left, counted down in Update.
	/// </summary>
	private float m_time = 0.2f;
	private bool m_enabled = true;
	private GameObject m_graphics = null;

	private Mesh m_bakedSkinnedMesh = null;
	private Mesh[] m_bakedSkinnedMeshes = null;

	private Renderer[] m_renderers = null;
	private MeshFilter[] m_meshFilters = null;
	private SkinnedMeshRenderer[] m_skinnedMeshFilters = null;

	/// <summary>
	/// Indexed [filter][submesh] in step with m_meshFilters; an entry stays null for shadow filters
	/// or filters without a mesh or renderer.
	/// </summary>
	private MaterialPropertyBlock[][] m_meshMaterialPropertyBlocks = null;
	private MaterialPropertyBlock[][] m_skinnedMaterialPropertyBlocks = null;

	private Phoenix.PhoenixActor m_actor = null;
	private bool m_eventsRegistered = false;

	#region MonoBehaviour

	/// <summary>
	/// Start method.
	/// </summary>
	private void Start()
	{
		if (m_spawningTime == 0.0f)
		{
			return;
		}

		m_time = m_spawningTime;

		Transform graphics = transform.FindChild("Graphics");
		if (graphics)
		{
			m_graphics = graphics.gameObject;

			if (m_graphics != null)
			{
				m_renderers = m_graphics.GetComponentsInChildren<Renderer>();
				m_meshFilters = m_graphics.GetComponentsInChildren<MeshFilter>();
				if (m_meshFilters != null && m_meshFilters.Length > 0)
				{
					m_meshMaterialPropertyBlocks = new MaterialPropertyBlock[m_meshFilters.Length][];

					for (int i = 0; i < m_meshMaterialPropertyBlocks.Length; i++)
					{
						// Remove shadow meshes
						if (m_meshFilters[i].gameObject.name.ToLower().Contains("shadow") == true)
						{
							// Nulling the slot keeps the arrays aligned by index; Update skips
							// null slots, so shadow objects get no spawning draw.
							m_meshFilters[i] = null;
							continue;
						}

						Mesh mesh = m_meshFilters[i].sharedMesh;
						if (mesh == null)
							continue;
						Renderer r = m_meshFilters[i].GetComponent<Renderer>();
						if (r == null)
							continue;

						CreateMaterialParametersBlockForMesh(r, mesh, ref m_meshMaterialPropertyBlocks[i]);
					}
				}

				m_skinnedMeshFilters = m_graphics.GetComponentsInChildren<SkinnedMeshRenderer>();
				if (m_skinnedMeshFilters != null && m_skinnedMeshFilters.Length > 0)
				{
					m_skinnedMaterialPropertyBlocks = new MaterialPropertyBlock[m_skinnedMeshFilters.Length][];

					for (int i = 0; i < m_skinnedMaterialPropertyBlocks.Length; i++)
					{
						// Remove shadow meshes
						if (m_skinnedMeshFilters[i].gameObject.name.ToLower().Contains("shadow") == true)
						{
							m_skinnedMeshFilters[i] = null;
							continue;
						}

						Renderer r = m_skinnedMeshFilters[i].GetComponent<Renderer>();
						if (r == null)
							continue;
						Mesh mesh = m_skinnedMeshFilters[i].sharedMesh;
						if (mesh == null)
							continue;

						CreateMaterialParametersBlockForMesh(r, mesh, ref m_skinnedMaterialPropertyBlocks[i]);
					}
				}
			}
		}

		// Unity's first OnEnable runs before Start, while m_renderers is still null, so it hides
		// nothing; this call hides the newly cached renderers and restarts the timer.
		OnEnable();
	}
	
	/// <summary>
	/// Starts monobehaviours.
	/// </summary>
	private void OnEnable()
	{
		if (m_spawningTime == 0.0f)
		{
			return;
		}

		m_actorBehaviour = GetComponent<ActorBehaviour>();

		EnableRenderers(false);

		m_enabled = true;
		m_time = m_spawningTime;

		RegisterEvents();
	}

	#endregion

	private void CreateMaterialParametersBlockForMesh(Renderer r, Mesh mesh, ref MaterialPropertyBlock[] mpbs)
	{
		// Sized by submesh count; slots past the renderer's material count or with a null material
		// stay null, and Update then draws that submesh without a block.
		mpbs = new MaterialPropertyBlock[mesh.subMeshCount];

		for (int i = 0; i < mesh.subMeshCount; i++)
		{
			if (i >= r.sharedMaterials.Length)
			{
				continue;
			}

			if (r.sharedMaterials[i] == null)
				continue;

			mpbs[i] = new MaterialPropertyBlock();
			UpdateMaterialParametersBlock(mpbs[i], r.sharedMaterials[i]);

			// _MinMaxY packs the renderer's world bounds as min y, max y, height and 1/height;
			// bounds from 0 to 2 give (0, 2, 2, 0.5).
			float height = r.bounds.max.y - r.bounds.min.y;
			mpbs[i].SetVector("_MinMaxY", new Vector4(r.bounds.min.y, r.bounds.max.y, height, 1.0f / height));
		}
	}

	private void UpdateMaterialParametersBlock(MaterialPropertyBlock mpb, Material mat)
	{
		UpdateTextureParameters(mpb, mat, "_MainTex");
		UpdateTextureParameters(mpb, mat, "_LightMapTex");
	}

	private void UpdateTextureParameters(MaterialPropertyBlock mpb, Material mat, string textureName)
	{
		if (mat.HasProperty(textureName) == true)
		{
			Texture t = mat.GetTexture(textureName);
			if (t != null)
			{
				mpb.SetTexture(textureName, t);
			}

			Vector2 scale = mat.GetTextureScale(textureName);
			Vector2 offset = mat.GetTextureOffset(textureName);
			Vector4 mst = new Vector4(scale.x, scale.y, offset.x, offset.y);
			// The _ST vector holds scale in xy and offset in zw, the tiling layout Unity shaders
			// read; it is set even when the texture is null.
			mpb.SetVector(textureName + "_ST", mst);
		}
	}

	private void RegisterEvents()
	{
		if (m_eventsRegistered)
		{
			return;
		}

		// Needs the ActorBehaviour fetched in OnEnable; without it, nothing subscribes.
		if (m_actorBehaviour == null)
		{
			return;
		}

		m_actor = m_actorBehaviour.Actor as Phoenix.PhoenixActor;

		if (m_actor != null)
		{
			m_actor.ActorDestroyed += OnActorDestroyed;
			m_eventsRegistered = true;
		}
	}

	private void UnregisterEvents()
	{
		if (m_eventsRegistered == false || m_actor == null)
		{
			return;
		}

		m_actor.ActorDestroyed -= OnActorDestroyed;

		m_eventsRegistered = false;
	}

	private void EnableRenderers(bool enable)
	{
		if (m_renderers != null)
		{
			for (int i = 0; i < m_renderers.Length; i++)
			{
				m_renderers[i].enabled = enable;
			}
		}
	}

	#region Behavior methods

	private void Update()
	{
		if (m_enabled == false || m_graphics == null || m_spawningMaterial == null)
		{
			return;
		}

		m_time -= Time.deltaTime;

		// Once the time drops below zero, the real renderers come back and the component disables
		// itself; enabling it again reruns OnEnable and restarts the effect.
		if (m_time < 0.0f)
		{
			m_enabled = false;
			EnableRenderers(true);
			enabled = false;
		}
		else
		{
			if (m_meshFilters != null && m_meshFilters.Length > 0)
			{
				for (int i = 0; i < m_meshFilters.Length; i++)
				{
					if (m_meshFilters[i] == null)
						continue;

					Transform t = m_meshFilters[i].transform;
					Mesh mesh = m_meshFilters[i].sharedMesh;
					if (mesh == null)
					{
						continue;
					}
					for (int j = 0; j < mesh.subMeshCount; j++)
					{
						MaterialPropertyBlock mpb = null;
						if (m_meshMaterialPropertyBlocks != null &&
							i < m_meshMaterialPropertyBlocks.Length &&
							m_meshMaterialPropertyBlocks[i] != null &&
							j < m_meshMaterialPropertyBlocks[i].Length)
						{
							mpb = m_meshMaterialPropertyBlocks[i][j];
						}

						if (mpb != null)
						{
							// The factor rises from 0 to 1; with a spawning time of 0.2 and 0.05
							// left, it is 1 - 0.25 = 0.75.
							mpb.SetFloat("_SpawningFactor", 1.0f - (m_time / m_spawningTime));
						}
						// One draw per submesh j, so each uses its own property block.
						Graphics.DrawMesh(mesh, t.localToWorldMatrix, m_spawningMaterial, 0, null, j, mpb);
					}
				}
			}

			if (m_skinnedMeshFilters != null && m_skinnedMeshFilters.Length > 0)
			{
				for (int i = 0; i < m_skinnedMeshFilters.Length; i++)
				{
					if (m_skinnedMeshFilters[i] == null)
						continue;

					// The array is reallocated whenever the skinned renderer count differs, giving
					// one reusable baked mesh per index.
					if (m_bakedSkinnedMeshes == null || m_bakedSkinnedMeshes.Length != m_skinnedMeshFilters.Length)
						m_bakedSkinnedMeshes = new Mesh[m_skinnedMeshFilters.Length];
					if (m_bakedSkinnedMeshes[i] == null)
						m_bakedSkinnedMeshes[i] = new Mesh();
					m_bakedSkinnedMesh = m_bakedSkinnedMeshes[i];

					Transform t = m_skinnedMeshFilters[i].transform;
					m_skinnedMeshFilters[i].BakeMesh(m_bakedSkinnedMesh);
					for (int j = 0; j < m_bakedSkinnedMesh.subMeshCount; j++)
					{
						MaterialPropertyBlock mpb = null;
						if (m_skinnedMaterialPropertyBlocks != null &&
							i < m_skinnedMaterialPropertyBlocks.Length &&
							m_skinnedMaterialPropertyBlocks[i] != null &&
							j < m_skinnedMaterialPropertyBlocks[i].Length)
						{
							mpb = m_skinnedMaterialPropertyBlocks[i][j];
						}

						if (mpb != null)
						{
							mpb.SetFloat("_SpawningFactor", 1.0f - (m_time / m_spawningTime));
						}
						Graphics.DrawMesh(m_bakedSkinnedMesh, t.localToWorldMatrix, m_spawningMaterial, 0, null, j, mpb);
					}
				}
			}
		}
	}

	#endregion


	#region Event handlers

	private void OnActorDestroyed()
	{
		UnregisterEvents();
	}

	#endregion
}
