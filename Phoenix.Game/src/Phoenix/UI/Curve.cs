using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Sprites;
using System.Collections.Generic;

namespace Phoenix.UI {
  [AddComponentMenu("GardeTia/UI/Curve")]
  [ExecuteInEditMode]
  public class Curve : Graphic {
    // variables /////////////////////////////////////////////////////////////////////////
    [SerializeField]           private Sprite             m_sprite;               // sprite used for rendering
    [SerializeField][Range(1.0f, 4.0f)]  private float    m_tangentScale = 4.0f;  // multiplier for tangent lengths, makes them somewhat below visually same as b-spline tangents
    [SerializeField][Range(1, 40)]  private int          m_divisions = 10;       // number of straight tesselation segments per curve
    [SerializeField]           private float              m_thickness = 10.0f;    // line thickness in canvas pixels
    [SerializeField]           private Vector2            m_p1 = Vector2.zero;    // first hermite control point ( specify in canvas pixels )
    [SerializeField]           private Vector2            m_p2 = new Vector2(100.0f, 0.0f); // second hermite control point ( specify in canvas pixels )
    [SerializeField]           private Vector2            m_t1 = new Vector2(25.0f, 0.0f); // first hermite tangent ( uf * m_tangentScale -> canvas pixels )
    [SerializeField]           private Vector2            m_t2 = new Vector2(-25.0f, 0.0f); // second hermite tangent ( uf * m_tangentScale -> canvas pixels )
    [SerializeField]           private bool               m_tiled;                // whether to tile the sprite (true) or stretch the uv mapping ( default )
    [SerializeField]           private TesselationMode    m_tesselationMode;      // mode of tesselation ( overlapping segments vs. normal continuous segments vs. box mesh segments )
    public Sprite Sprite {
      get { return m_sprite; }
      set { m_sprite = value; SetAllDirty(); }
    }
    public float TangentScale {
      get { return m_tangentScale; }
      set { m_tangentScale = value; SetVerticesDirty(); }
    }
    public int Divisions {
      get { return m_divisions; }
      set { m_divisions = value; SetVerticesDirty(); }
    }
    public float Thickness {
      get { return m_thickness; }
      set { m_thickness = value; SetVerticesDirty(); }
    }
    public Vector2 P1 {
      get { return m_p1; }
      set { m_p1 = value; SetVerticesDirty(); }
    }
    public Vector2 P2 {
      get { return m_p2; }
      set { m_p2 = value; SetVerticesDirty(); }
    }
    public Vector2 T1 {
      get { return m_t1; }
      set { m_t1 = value; SetVerticesDirty(); }
    }
    public Vector2 T2 {
      get { return m_t2; }
      set { m_t2 = value; SetVerticesDirty(); }
    }
    public bool Tiled {
      get { return m_tiled; }
      set { m_tiled = value; SetVerticesDirty(); }
    }

    public override Texture mainTexture {
      get {
        return m_sprite == null ? s_WhiteTexture : m_sprite.texture;
      }
    }
    // compute tangents
    private void PrecomputeData() {
      m_precomputedT1 = m_tangentScale * m_t1; // scale is just a multiplier to make visuals closer to b-splines and better defined
      // T2 is negated, so the stored second tangent points back along the curve; with the defaults
      // T1 (25,0) and T2 (-25,0) at scale 4, both precomputed tangents become (100,0).
      m_precomputedT2 = -m_tangentScale * m_t2;
    }
    // cubic hermite interpolant
    private Vector2 Hermite( float s ) {
      float sSquare = s * s;
      float sCube = sSquare * s;
      // Standard Hermite basis: at s = 0 this returns P1, at s = 1 it returns P2, and the tangent
      // terms only shape the curve in between.
      float x = ( 2.0f * sCube - 3.0f * sSquare + 1.0f ) * m_p1.x + ( -2.0f * sCube + 3.0f * sSquare ) * m_p2.x + ( sCube - 2.0f * sSquare + s ) * m_precomputedT1.x + ( sCube - sSquare ) * m_precomputedT2.x;
      float y = ( 2.0f * sCube - 3.0f * sSquare + 1.0f ) * m_p1.y + ( -2.0f * sCube + 3.0f * sSquare ) * m_p2.y + ( sCube - 2.0f * sSquare + s ) * m_precomputedT1.y + ( sCube - sSquare ) * m_precomputedT2.y;
      return new Vector2( x, y );
    }
    // base implementations
    protected override void OnPopulateMesh( VertexHelper vh ) {
      List<UIVertex> vbo = new List<UIVertex>();
      OnFillVBOInternal( vbo );
      // The list is a flat triangle stream, three vertices per triangle, so its count must stay a
      // multiple of three.
      vh.AddUIVertexTriangleStream( vbo ); // set all quads at once
    }
    // main implementation
    private void OnFillVBOInternal( List<UIVertex> vbo ) {
      // compute the two tangents from the control tangents - as far as I hermite curves are control points with two tangents
      PrecomputeData();
      // inits vbo verts
      vbo.Clear();
      // define vertices
      UIVertex v1 = UIVertex.simpleVert;
      v1.color = color;
      UIVertex v2 = UIVertex.simpleVert;
      v2.color = color;
      UIVertex v3 = UIVertex.simpleVert;
      v3.color = color;
      // compute initial and final uv coordinates ( divisions define number of vertical strips used for texture tiling )
      Vector4 outerUv = m_sprite != null ? DataUtility.GetOuterUV( m_sprite ) : Vector4.zero;
      // With no sprite outerUv is all zero, so every vertex gets uv (0,0) on the white texture.
      float uvWidth = ( outerUv.z - outerUv.x );
      // track previous quad with last verts
      float halfThickness = m_thickness * 0.5f;
      Vector2 prevControlPoint = Hermite( 0.0f );
      // The first start edge uses the normal to T1, so the first Ribon quad starts square to the
      // curve's initial direction.
      Vector2 prevExtrusion = new Vector2(-m_precomputedT1.y, m_precomputedT1.x).normalized * halfThickness;
      // compute step for parameterizing the curve with texture coordinates
      float step = 1.0f / m_divisions;
      // for each straight segment
      List<Vector2> cachedControlPoints = new List<Vector2>( m_divisions + 1 ); // cache control points to avoid recalculating points
      // compute arc lengths
      float fullArcLength = 0.0f;
      cachedControlPoints.Add( prevControlPoint );
      // This first pass only measures total chord length, because each quad's u range in stretched
      // mode needs the fraction of that total, e.g. segments of 30, 50 and 20 give u splits at 0.3
      // and 0.8.
      for ( int k = 1; k <= m_divisions; ++k ) {
        float localS = k * step;
        Vector2 nextControlPoint = Hermite( localS );
        fullArcLength += ( nextControlPoint - prevControlPoint ).magnitude;
        cachedControlPoints.Add( nextControlPoint );
        prevControlPoint = nextControlPoint;
      }
      // get first control points
      prevControlPoint = cachedControlPoints[0];
      float partialArcLength = 0.0f;
      float prevPartialArcLength = 0.0f;
      // for each straight segment calculate and extrude its vertices
      for ( int k = 1; k <= m_divisions; ++k ) {
        // control points
        Vector2 nextControlPoint = cachedControlPoints[k];
        // partial arc length up until this segment
        partialArcLength += ( nextControlPoint - prevControlPoint ).magnitude;
       // compute tangent
        Vector2 tangent = nextControlPoint - prevControlPoint;
        // compute tangent to make it closer to circular
        if ( m_tesselationMode == TesselationMode.Ribon ) {
          // except for last curve segment
           if ( k < m_divisions ) {
            // ensure tangent estimation to make closer to b-splines ( pretty much the average of the adjacent segments )
            tangent = tangent.normalized + ( cachedControlPoints[k + 1] - nextControlPoint ).normalized;

          }
           // for last curve
          if ( k == m_divisions ) {
            // set tangent to second tangent ( cause enough to make it circular since its last curve )
            tangent = m_precomputedT2;
          }
        }
        // compute extrusion vector to expand surface around the curve
        Vector2 extrusion = new Vector2(-tangent.y, tangent.x).normalized * halfThickness;
        // compute uv parameter bounds for current quad
        float sPrev = prevPartialArcLength / fullArcLength;
        // If P1 equals P2 and both tangents are zero, fullArcLength is 0 and these fractions
        // become NaN.
        float s = partialArcLength / fullArcLength;
        // precompute uv coordinate bounds
        Vector4 uv = m_tiled
          ? outerUv                                                                                                       // in tiled mode keep the entire uv width
          : new Vector4( outerUv.x + uvWidth * sPrev, outerUv.y, outerUv.x + uvWidth * s, outerUv.w );                    // in stretched mode use 0.0f to 1.0f for u so it stretches uniformly
        // compute ( possibly extruded ) vertices of quad pair
        Vector2 p1, p2, extrusion2 = extrusion;
        // Only Ribon reuses the previous end extrusion as this quad's start edge, which keeps
        // neighbouring quads joined; Rects extrude both ends along the same normal and may overlap
        // at bends.
        switch ( m_tesselationMode ) {
          case TesselationMode.Ribon: // normal continuous segments
            p1 = prevControlPoint;
            p2 = nextControlPoint;
            extrusion2 = prevExtrusion; // start edge is shared with the previous quad
            break;
          case TesselationMode.Rects: // overlapping segments
            p1 = prevControlPoint;
            p2 = nextControlPoint;
            break;
          case TesselationMode.Squares: // square shaped box segments
            // offset control points so all extrude into a square shape
            Vector2 centerPoint = 0.5f * ( prevControlPoint + nextControlPoint );
            Vector2 normalizedTangent = ( nextControlPoint - prevControlPoint ).normalized;
            // Squares replace the segment with a box of side m_thickness centred on the chord
            // midpoint, ignoring the segment length.
            p1 = centerPoint - normalizedTangent * halfThickness;
            p2 = centerPoint + normalizedTangent * halfThickness;
            extrusion2 = extrusion; // also use same extrusion vector instead of the precomputed from the curve tangent
            break;
          default:
            p1 = prevControlPoint;
            p2 = nextControlPoint;
            break;
        }
        // set curve vertices
        v1.position = p1 - extrusion2;
        v1.uv0 = new Vector2( uv.x, uv.y );
        vbo.Add( v1 );
        v2.position = p1 + extrusion2;
        v2.uv0 = new Vector2( uv.x, uv.w );
        vbo.Add( v2 );
        // Vertex order is v1, v2, v3 then v3, p2 - extrusion, v1; changing it flips winding or
        // breaks the quad.
        v3.position = p2 + extrusion;
        v3.uv0 = new Vector2( uv.z, uv.w );
        vbo.Add( v3 );
        // curve: triangle 1 -> 3rd vertex done
        vbo.Add( v3 );
        // curve: triangle 2 -> 1st vertex from below
        v2.position = p2 - extrusion;
        v2.uv0 = new Vector2( uv.z, uv.y );
        vbo.Add( v2 );
        // curve: triangle 2 -> 3rd vertex from above
        vbo.Add( v1 );
        // keep track for next pair
        prevControlPoint = nextControlPoint;
        prevExtrusion = extrusion;
        prevPartialArcLength = partialArcLength;
      }
    }
    /// <summary>
    /// Ribon, Rects and Squares select the branches in the tessellation switch; the default branch
    /// treats any other value like Rects.
    /// </summary>
    private enum TesselationMode {
      Ribon,                                                                                          // normal continuous segments
      Rects,                                                                                          // overlapping segments
      Squares,                                                                                        // square shaped box segments that line up with neighbour boxes
    };
    private Vector2 m_precomputedT1 = Vector2.zero;
    private Vector2 m_precomputedT2 = Vector2.zero;
  }
}
