/*
 * Delay seconds after each enable, hands the object to the framework's prefab cache under its
 * asset path, or destroys it when Initialize set no path.
 */
using DalviVan;
using UnityEngine;

using System.Collections;

public class TimedObjecMoveToCache : MonoBehaviour {

	public float Delay = 1.0f;

	private string m_assetPath;

	private void OnEnable()
	{
		StartCoroutine( MoveToCacheAfterTime() );
	}

	public void Initialize(string assetPath)
	{
		m_assetPath = assetPath;
	}

	public IEnumerator MoveToCacheAfterTime()
	{
		yield return new WaitForSeconds( Delay );

		// Initialize must run before the delay ends, or the object is destroyed instead of cached.
		if(m_assetPath != null)
		{
			PhoenixGameFramworkBehavior pghost = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
			pghost.Prefabs.StorePrefab(gameObject, m_assetPath);
		}
		else
		{
			Destroy(gameObject);
		}


	}
}
