/*
 * Draws an outline around a graphic, usually text, by adding four copies of its triangle stream.
 * Each copy is shifted diagonally by plus or minus the offset on both axes and drawn in the
 * outline color. The original vertices are added last so they draw on top. The setters skip
 * unchanged values and mark vertices dirty, and Offset clamps negatives to zero. Scratch lists are
 * static and shared by every instance, with a lock around their use.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Phoenix.UI {
	[AddComponentMenu("GardeTia/UI/DalviVanTextOutline")]
	[ExecuteInEditMode]
	public class DalviVanTextOutline : BaseMeshEffect {
		[SerializeField]
		[Range(0, 10)]
		float m_offset = 1;
		
		[SerializeField]
		Color32 m_color = new Color32(0, 0, 0, 255);

		[SerializeField]
		bool m_useGraphicAlpha = true;

		static List<UIVertex> m_tmpUIVertices = new List<UIVertex>();
		static List<UIVertex> m_tmpOrigUIVertices = new List<UIVertex>();

		public float Offset {
			get { return m_offset; }

			set {
				if (m_offset == value) {
					return;
				}
				if (value < 0) value = 0;

				m_offset = value;
				if (graphic != null) {
					graphic.SetVerticesDirty();
				}
			}
		}

		public Color32 Color {
			get { return m_color; }

			set {
				if (m_color.Equals(value)) {
					return;
				}
				m_color = value;
				if (graphic != null) {
					graphic.SetVerticesDirty();
				}
			}
		}

		public bool UseGraphicAlpha {
			get { return m_useGraphicAlpha; }

			set {
				if (m_useGraphicAlpha.Equals(value)) {
					return;
				}
				m_useGraphicAlpha = value;
				if (graphic != null) {
					graphic.SetVerticesDirty();
				}
			}
		}

		public override void ModifyMesh(VertexHelper vh) {
			Vector3[] direction = new Vector3[] { new Vector3(m_offset, m_offset, 0), new Vector3(-m_offset, -m_offset, 0), new Vector3(m_offset, -m_offset, 0), new Vector3(-m_offset, m_offset, 0) };
			// The index count matches the triangle stream's length; one glyph quad has 4 vertices
			// and 6 indices, giving 6 stream entries.
			var vertCount = vh.currentIndexCount;

			// Four shifted copies plus the original: the 6-entry glyph becomes 30 entries.
			var neededCpacity = vertCount * 5;
			lock (m_tmpUIVertices) {
				m_tmpUIVertices.Clear();
				m_tmpOrigUIVertices.Clear();

				if (m_tmpUIVertices.Capacity < neededCpacity) {
					m_tmpUIVertices.Capacity = neededCpacity;
				}
				if (m_tmpOrigUIVertices.Capacity < vh.currentVertCount) {
					m_tmpOrigUIVertices.Capacity = vh.currentVertCount;
				}

				vh.GetUIVertexStream(m_tmpOrigUIVertices);

				UIVertex v = UIVertex.simpleVert;

				Color32 c = m_color;
				if (m_useGraphicAlpha && m_tmpOrigUIVertices.Count > 0) {
					// Alpha is taken from the first vertex only; outline alpha 255 with text alpha
					// 128 gives 255 * 128 / 255 = 128.
					c.a = (byte)(m_color.a * m_tmpOrigUIVertices[0].color.a / 255);
				}	
				v.color = c;
				
				for (int iOutline = 0; iOutline < 4; iOutline++) {
					for (int i = 0; i < vertCount; i++) {
						v.position = m_tmpOrigUIVertices[i].position + direction[iOutline];
						v.uv0 = m_tmpOrigUIVertices[i].uv0;
						v.uv1 = m_tmpOrigUIVertices[i].uv1;
						m_tmpUIVertices.Add(v);
					}
				}

				// Originals go after the copies so the fill is drawn over the outline.
				m_tmpUIVertices.AddRange(m_tmpOrigUIVertices);

				vh.AddUIVertexTriangleStream(m_tmpUIVertices);
			}
		}
	}
}
