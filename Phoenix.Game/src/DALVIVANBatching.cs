/*
 * Hands a mesh's drawing over to the batching manager singleton, once for each tagged entry in
 * m_batchInfo. The first Update after Start or OnEnable registers every entry and hides the
 * MeshRenderer. Each later change of the world matrix sends a position refresh. OnDisable removes
 * the entries and shows the renderer again. The manager reads geometry and materials back through
 * GetMesh and GetMaterial.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class DalviVanBatching : MonoBehaviour 
{
	/// <summary>
	/// Tag and lightmap are serialized. The other fields are runtime-only and are not written in
	/// this class.
	/// </summary>
	[Serializable]
	public class BatchInfo
	{
		[SerializeField]
		public string batchingTag;
		[SerializeField]
		public bool lightmap;

		[NonSerialized]
		public bool isBatched;
		[NonSerialized]
		public int batchIndex;
		[NonSerialized]
		public int vertexStartIndex;
		[NonSerialized]
		public int verticesCount;
		[NonSerialized]
		public int[] m_remap;
	}

	/// <summary>
	/// A single switch for all instances. When false, registration, updates and removal are all
	/// skipped.
	/// </summary>
	public static bool IsEnabled = true;

	[SerializeField]
	public BatchInfo[] m_batchInfo;

	MeshRenderer m_meshRenderer;
	MeshFilter m_meshFilter;

	private Matrix4x4 m_lastMatrix = Matrix4x4.identity;

	/// <summary>
	/// Set by Start or OnEnable and consumed by the next Update, so registration happens in Update.
	/// </summary>
	private bool m_addToBatching = false;

	private void Start () 
	{
		if (m_meshRenderer == null)
			m_meshRenderer = GetComponent<MeshRenderer>();

		if (m_meshFilter == null)
			m_meshFilter = GetComponent<MeshFilter>();

		if (m_meshRenderer != null && m_meshFilter != null && m_meshRenderer.enabled)
		{
			m_addToBatching = true;
		}
	}

	private void OnEnable()
	{
		if (m_meshRenderer == null)
			m_meshRenderer = GetComponent<MeshRenderer>();

		if (m_meshFilter == null)
			m_meshFilter = GetComponent<MeshFilter>();

		if (m_meshRenderer != null && m_meshFilter != null && m_meshRenderer.enabled)
		{
			m_addToBatching = true;
		}
	}

	private void OnDisable()
	{
		RemoveFromBatching();
	}

	void UpdatePosition()
	{
		if (!IsEnabled)
			return;

		if (DALVIVANBatchingManager.Instance == null)
			return;

		for (int i = 0; i < m_batchInfo.Length; ++i)
		{
			DALVIVANBatchingManager.Instance.RefreshPositionData(m_batchInfo[i].batchingTag, this, i);
		}
	}

	void AddToBatching()
	{
		if (!IsEnabled || m_meshRenderer == null)
			return;

		if (DALVIVANBatchingManager.Instance == null)
			return;

		for (int i = 0; i < m_batchInfo.Length; ++i)
		{
			DALVIVANBatchingManager.Instance.AddBatch(m_batchInfo[i].batchingTag, this, i);
		}

		m_meshRenderer.enabled = false;
	}

	void RemoveFromBatching()
	{
		if (!IsEnabled || m_meshRenderer == null)
			return;

		if (DALVIVANBatchingManager.Instance == null)
			return;

		for (int i = 0; i < m_batchInfo.Length; ++i)
		{
			DALVIVANBatchingManager.Instance.RemoveBatch(m_batchInfo[i].batchingTag, this, i);
		}

		m_meshRenderer.enabled = true;
	}


	// Update is called once per frame
	private void Update()
	{
		if (!IsEnabled)
			return;

		if (m_addToBatching && m_meshRenderer != null && m_meshFilter != null)
		{
			m_addToBatching = false;
			AddToBatching();
		}

		if (m_lastMatrix != transform.localToWorldMatrix)
		{
			m_lastMatrix = transform.localToWorldMatrix;
			UpdatePosition();
		}

		// Update runs only while the component is enabled, so this keeps the renderer hidden if
		// something turns it back on.
		if (m_meshRenderer != null && enabled == m_meshRenderer.enabled)
		{
			m_meshRenderer.enabled = !enabled;
		}
	}

	public Mesh GetMesh()
	{
		if (m_meshRenderer == null || m_meshFilter == null)
			return null;

		// Prefers sharedMesh and falls back to mesh only when no shared mesh is assigned.
		return (m_meshFilter.sharedMesh != null) ? m_meshFilter.sharedMesh : m_meshFilter.mesh;
	}

	public Material GetMaterial(int subMeshIndex)
	{
		if (m_meshRenderer == null || m_meshFilter == null)
			return null;

		// subMeshIndex must be less than the length of sharedMaterials, or the array index throws.
		return m_meshRenderer.sharedMaterials[subMeshIndex];
	}
}
