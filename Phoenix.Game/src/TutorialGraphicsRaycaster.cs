/*
 * Replaces the UI canvas raycaster so that, in tutorial focus mode, only graphics on one layer
 * receive pointer hits. The component registers itself with the tutorial engine on Start, and
 * SwitchToTutorialMode swaps the blocking mask and turns an optional 2D collider off or on.
 * Raycast converts the pointer to viewport space and finds the nearest blocking 3D or 2D physics
 * hit. It then collects canvas graphics whose layer is in the mask, drops those that face away or
 * lie farther than that hit, and appends the rest as results. The static helper filters graphics
 * under the pointer and sorts them deepest first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("GardeTia/Tutorial/TutorialGraphicsRaycaster")]
[RequireComponent(typeof(Canvas))]
[DisallowMultipleComponent]
public class TutorialGraphicsRaycaster : UnityEngine.UI.GraphicRaycaster
{
	/// <summary>
	/// The blocking mask as configured, restored when focus mode ends.
	/// </summary>
	private int m_originalMask;
	private Canvas canvas;
	private BoxCollider2D sceneInput;
	[NonSerialized]
	private List<UnityEngine.UI.Graphic> m_RaycastResults = new List<UnityEngine.UI.Graphic>();

	private void Start()
	{
		base.Start();

		// Without a tutorial engine, canvas is never assigned, so Raycast returns no hits for this
		// canvas.
		if(TutorialEngine.Instance == null)
		{
			return;
		}

		m_originalMask = m_BlockingMask.value;

		canvas = GetComponent<Canvas>();

		sceneInput = GetComponent<BoxCollider2D>();

		TutorialEngine.Instance.RegisterTutorialGraphicsRaycasters(this);

		// Refresh when this is active
		SwitchToTutorialMode(TutorialEngine.Instance.IsFocusedMode);
	}

	private void OnDestroy()
	{
		base.OnDestroy();
		if(TutorialEngine.Instance == null)
		{
			return;
		}

		TutorialEngine.Instance.UnregisterTutorialGraphicsRaycasters(this);
	}
	/// <summary>
	/// Switch to tutorial mode.
	/// </summary>
	/// <param name="switchToTutorialMode">If set to <c>true</c> switch the raycasting mask to tutorial mode.</param>
	public void SwitchToTutorialMode(bool switchToTutorialMode)
	{	
		if(switchToTutorialMode)
		{
			// 4096 is 1 << 12, the layer TutorialObject.SetFocus moves objects to, so only focused
			// objects pass the layer test.
			m_BlockingMask = 4096; // Which is the mask for Focus Layer
		}
		else
		{
			m_BlockingMask = m_originalMask;
		}

		if(sceneInput != null)
		{
			sceneInput.enabled = !switchToTutorialMode;
		}
	}

	/// <summary>
	/// Perform the raycast and filter the results with the graphic's raycast function before handing it off to the event system.
	/// </summary>
	/// <param name="eventData">Current event data</param>
	/// <param name="resultAppendList">List of hit objects to append new results to.</param>
	public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
	{
		if(canvas == null)
		{
			return;
		}

		Vector2 pos;

		if(eventCamera == null)
		{
			pos = new Vector2(eventData.position.x / Screen.width, eventData.position.y / Screen.height);
		}
		else
		{
			pos = eventCamera.ScreenToViewportPoint(eventData.position);
		}

		// A pointer outside this camera's viewport, for example at x = 1.2, produces no hits.
		if(pos.x < 0f || pos.x > 1f || pos.y < 0f || pos.y > 1f)
		{
			return;
		}

		// This stays at MaxValue when nothing blocks, so no graphic is excluded by distance.
		float hitDistance = float.MaxValue;

		Ray ray = new Ray();

		if(eventCamera != null)
		{
			ray = eventCamera.ScreenPointToRay(eventData.position);
		}

		// Here eventCamera is dereferenced, so non-overlay canvases with blocking objects need a
		// camera.
		if(canvas.renderMode != RenderMode.ScreenSpaceOverlay && blockingObjects != BlockingObjects.None)
		{
			float distanceToClipPlane = eventCamera.farClipPlane - eventCamera.nearClipPlane;

			if(blockingObjects == BlockingObjects.ThreeD || blockingObjects == BlockingObjects.All)
			{
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit, distanceToClipPlane, m_BlockingMask))
				{
					hitDistance = hit.distance;
				}
			}

			if(blockingObjects == BlockingObjects.TwoD || blockingObjects == BlockingObjects.All)
			{
				RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, distanceToClipPlane, m_BlockingMask);

				if(hit.collider != null)
				{
					// Physics2D reports a fraction of the cast length, so a fraction of 0.25 with
					// a 100-unit range gives 25. When both checks run, this overwrites the 3D
					// distance.
					hitDistance = hit.fraction * distanceToClipPlane;
				}
			}
		}

		m_RaycastResults.Clear();

		// The mask also filters graphics by layer, so in focus mode only focus-layer graphics come
		// back, ordered deepest first.
		Raycast(canvas, eventCamera, eventData.position, m_RaycastResults, m_BlockingMask.value);

		for(int index = 0; index < m_RaycastResults.Count; ++index)
		{
			GameObject go = m_RaycastResults[index].gameObject;
			bool validElement = true;

			if(ignoreReversedGraphics)
			{
				if(eventCamera == null)
				{
					Vector3 n = go.transform.rotation * Vector3.forward;
					// Without a camera, graphics facing away from +Z count as reversed and are
					// skipped.
					validElement = Vector3.Dot(Vector3.forward, n) > 0;
				}
				else
				{
					Vector3 cameraFoward = eventCamera.transform.rotation * Vector3.forward;
					Vector3 dir = go.transform.rotation * Vector3.forward;
					validElement = Vector3.Dot(cameraFoward, dir) > 0;
				}
			}

			if(validElement)
			{
				float dist = 0;

				if(eventCamera == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
				{
					dist = 0;
				}
				else
				{
					// This is the ray's distance to the graphic's plane: the offset from the ray
					// origin projected on the plane normal, divided by the ray direction's
					// component along that normal.
					dist = Vector3.Dot(go.transform.forward, go.transform.position - ray.origin) / Vector3.Dot(go.transform.forward, ray.direction);

					// Check to see if the go is behind the camera.
					if(dist < 0)
					{
						continue;
					}
				}

				// Graphics at or beyond the nearest blocking hit are treated as occluded.
				if(dist >= hitDistance)
				{
					continue;
				}

				// index records the append position, so later entries keep the helper's depth
				// order.
				RaycastResult castResult = new RaycastResult
				{
					gameObject = go,
					module = this,
					distance = dist,
					index = resultAppendList.Count,
					depth = m_RaycastResults[index].depth,
					sortingLayer = canvas.sortingLayerID,
					sortingOrder = canvas.sortingOrder
				};
				resultAppendList.Add(castResult);
			}
		}
	}

	/// <summary>
	/// A static scratch list shared by all instances; it is cleared on each call and copied out
	/// before returning.
	/// </summary>
	[NonSerialized]
	private static readonly List<UnityEngine.UI.Graphic> s_SortedGraphics = new List<UnityEngine.UI.Graphic>();
	private static void Raycast(Canvas canvas, Camera eventCamera, Vector2 pointerPosition, List<UnityEngine.UI.Graphic> results, int blockingMask)
	{
		// These are all graphics registered to this canvas; the tests below narrow them to the
		// ones actually under the pointer.
		var foundGraphics = UnityEngine.UI.GraphicRegistry.GetGraphicsForCanvas(canvas);

		s_SortedGraphics.Clear();

		for(int i = 0; i < foundGraphics.Count; ++i)
		{
			UnityEngine.UI.Graphic graphic = foundGraphics[i];
			// The layer becomes a single-bit mask; for example, layer 12 gives 4096, which matches
			// the focus-mode mask.
			var requiredMask = 1 << graphic.gameObject.layer;

			// -1 means it hasn't been processed by the canvas, which means it isn't actually drawn
			if(graphic.depth == -1 || (requiredMask & blockingMask) == 0 ||
				!RectTransformUtility.RectangleContainsScreenPoint(graphic.rectTransform, pointerPosition, eventCamera) ||
				!graphic.Raycast(pointerPosition, eventCamera))
				continue;

			s_SortedGraphics.Add(graphic);
		}

		// Sorting by descending depth puts the topmost drawn graphic first.
		s_SortedGraphics.Sort((g1, g2) => g2.depth.CompareTo(g1.depth));

		for(int i = 0; i < s_SortedGraphics.Count; ++i)
		{
			results.Add(s_SortedGraphics[i]);
		}
	}
}
