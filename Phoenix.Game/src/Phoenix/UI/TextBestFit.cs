/*
 * Scales a Text's generated vertices so the text fits its RectTransform. It measures the bounding
 * box of the glyph stream, adds lineSpacing to its height, and takes the smaller of the width and
 * height ratios. Vertices are scaled about a point set by the text alignment, shrinking when
 * minimize is on and growing when maximize is on, optionally clamped. OnEnable and Start cache the
 * Text and RectTransform components that ModifyMesh and GetPivot read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Phoenix.UI {
	[AddComponentMenu("GardeTia/UI/TextBestFit")]
	[ExecuteInEditMode]
	[RequireComponent(typeof(Text))]
	public class TextBestFit : BaseMeshEffect {
		[SerializeField] bool m_maximize = false;
		[SerializeField] bool m_minimize = true;
		/// <summary>
		/// The clamp range is applied only when m_clampScale is set and only after the decision to
		/// scale has been made.
		/// </summary>
		[SerializeField] float m_clampScaleMax = 1.2f;
		[SerializeField] float m_clampScaleMin = 0.8f;
		[SerializeField] bool m_clampScale = false;
		
		Text m_text = null;
		RectTransform m_rectTransform = null;
		
		public bool Maximize {
			get { return m_maximize; }
			set {
				if (m_maximize == value) {
					return;
				}
				m_maximize = value;
				if (graphic!=null) {
					graphic.SetVerticesDirty();
				}
			}
		}
		
		public bool Minimize {
			get { return m_minimize; }
			set {
				if (m_minimize.Equals(value)) {
					return;
				}
				m_minimize = value;
				if (graphic != null) {
					graphic.SetVerticesDirty();
				}
			}
		}
		        
        protected override void OnEnable() {
            base.OnEnable();
            CacheComponents();
        }

        protected override void Start() {
            base.Start();
            CacheComponents();
        }

        private void CacheComponents() {
            m_text = this.GetComponent<Text>();
            m_rectTransform = this.GetComponent<RectTransform>();
        }

		public override void ModifyMesh(VertexHelper vh) {
			Vector3 pivot = GetPivot();
			// The index count equals the length of the triangle stream read below.
			var vertCount = vh.currentIndexCount;
			
			lock(m_tmpOrigUIVertices) {
				m_tmpOrigUIVertices.Clear();
				if (m_tmpOrigUIVertices.Capacity < vh.currentVertCount) {
					m_tmpOrigUIVertices.Capacity = vh.currentVertCount;
				}
				
				vh.GetUIVertexStream(m_tmpOrigUIVertices);
				
				UIVertex v = UIVertex.simpleVert;
				{
					// Start at the extremes so the first vertex sets both corners; with no
					// vertices the scaling loop runs zero times and nothing changes.
					Vector2 minMax1 = new Vector2(float.MaxValue, float.MaxValue);
					Vector2 minMax2 = new Vector2(float.MinValue, float.MinValue);
					for (int i = 0; i < vertCount; i++) {
						v = m_tmpOrigUIVertices[i];
						minMax1.x = Mathf.Min(minMax1.x, v.position.x);
						minMax1.y = Mathf.Min(minMax1.y, v.position.y);
						minMax2.x = Mathf.Max(minMax2.x, v.position.x);
						minMax2.y = Mathf.Max(minMax2.y, v.position.y);
					}
					
					Vector2 textSize = minMax2 - minMax1;
					textSize.y += m_text.lineSpacing;
					
					Vector2 scale = Vector2.one;
					scale.x = m_rectTransform.rect.width / textSize.x;
					scale.y = m_rectTransform.rect.height / textSize.y;
					// Example: rect 200x50, text 250x40 with lineSpacing 1 gives height 41, so
					// scale is (0.8, about 1.22) and the factor is 0.8, which shrinks when
					// minimize is on.
					float scaleFactor = Mathf.Min(scale.x, scale.y);
					
					if ((scaleFactor < 1.0f && m_minimize) || (scaleFactor > 1.0f && m_maximize)) {
						if (m_clampScale) {
							// With the default range, a factor of 0.5 becomes 0.8, so the text may
							// still overflow.
							scaleFactor = Mathf.Clamp(scaleFactor, m_clampScaleMin, m_clampScaleMax);	
						}
						
						for (int i = 0; i < vertCount; i++) {
							v = m_tmpOrigUIVertices[i];
							// Scaling about the alignment point keeps the aligned edge or center
							// fixed.
							v.position = (v.position - pivot) * scaleFactor + pivot;
							m_tmpOrigUIVertices[i] = v;
						}
					}
				}
				
				vh.AddUIVertexTriangleStream(m_tmpOrigUIVertices);
			}
		}
		
		/// <summary>
		/// Returns the alignment point in the rect's local space, whose origin is the pivot: offset
		/// runs from the pivot to the left and bottom edges, offsetMax to the right and top. For
		/// size 200x100 with pivot (0.5, 0.5), UpperLeft gives (-100, 50); the center cases use 0,
		/// the pivot itself.
		/// </summary>
		Vector3 GetPivot() {
            Vector2 offset = m_rectTransform.rect.size;
            offset.x *= m_rectTransform.pivot.x;
            offset.y *= m_rectTransform.pivot.y;
            Vector2 offsetMax = m_rectTransform.rect.size - offset;
			Vector3 ret = Vector3.zero;
			
			switch(m_text.alignment) {
			case TextAnchor.UpperLeft:
				ret.x = -offset.x;
				ret.y = offsetMax.y;
				break;
			case TextAnchor.UpperCenter:
				ret.x = 0.0f;
				ret.y = offsetMax.y;
				break;
			case TextAnchor.UpperRight:
				ret.x = offsetMax.x;
				ret.y = offsetMax.y;
				break;
				
			case TextAnchor.MiddleLeft:
				ret.x = -offset.x;
				ret.y = 0.0f;
				break;
			case TextAnchor.MiddleCenter:
				ret.x = 0.0f;
				ret.y = 0.0f;
				break;
			case TextAnchor.MiddleRight:
				ret.x = offsetMax.x;
				ret.y = 0.0f;
				break;
				
			case TextAnchor.LowerLeft:
				ret.x = -offset.x;
				ret.y = -offset.y;
				break;
			case TextAnchor.LowerCenter:
				ret.x = 0.0f;
				ret.y = -offset.y;
				break;
			case TextAnchor.LowerRight:
				ret.x = offsetMax.x;
				ret.y = -offset.y;
				break;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Shared by every instance and guarded by a lock in ModifyMesh.
		/// </summary>
		static List<UIVertex> m_tmpOrigUIVertices = new List<UIVertex>();
	}
}
