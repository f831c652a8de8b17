/*
 * Draws a polyline through poinsts as an NGUI widget. Each data point is scaled from the 0..XRange
 * by 0..YRange box into drawingDimensions. OnFill then emits quads textured with a generated disc
 * that is opaque inside its radius and transparent outside it. A single point becomes one square
 * dot, and each consecutive pair of points becomes three quads: a rounded start cap, a straight
 * body and a rounded end cap. Setters for the data, the width and the ranges call MarkAsChanged so
 * that the widget is refilled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Anti Aliased Line
/// </summary>
public class UILineTexture : UIBasicSprite
{
	//pass to material
    [HideInInspector][SerializeField] private Shader mShader;
    [SerializeField] public Material mMat;
	[HideInInspector][SerializeField] private Texture2D mMainTex;
    [HideInInspector][SerializeField] private Rect mRect = new Rect(0f, 0f, 1f, 1f);
    private const int TextureLength = 20;//20X20 ellipse sprite

	/// <summary>
	/// Equals halfWidth times the square root of 2, which is the distance from a segment endpoint
	/// to its cap corners; a width of 2 gives a halfWidth of 1 and a halfDiagonal of about 1.414.
	/// </summary>
	private float halfDiagonal;	//origin vertex
	private float halfWidth;	//origin vertex
	private float xRange = 100f;	//data range from min x to xRange
	private float yRange = 100f; // data range from min y to yRange
	private float lineWidth = 2;//2 px width of line
	/// <summary>
	/// data of graph
	/// </summary>
	[SerializeField]
	public List<Vector3> poinsts = new List<Vector3>();

	public override Texture mainTexture
	{
		get
		{
			// The disc texture is built lazily on first access, so the first OnFill triggers
			// GenerateTexture.
			if (mMainTex == null)  
			{
                GenerateTexture();
			}
			return mMainTex;
		}
	}

	public override Material material
	{
		get
		{
			if (mMat == null) mMat = new Material(shader);
			return mMat;
		}
		set
		{
			if (mMat != value)
			{
				RemoveFromPanel();
                mMat = value;
				MarkAsChanged();
			}
		}
	}

	public override Shader shader
	{
		get
		{
			if (mMat != null) return mMat.shader;
            // With neither a material nor a stored shader, the shader is looked up by name and
            // cached.
            if (mShader == null) mShader = ShaderManager.Find("Unlit/LineTextureClip",true);
			return mShader;
		}
		set
		{
			if (mShader != value)
			{
				// When this widget is alone in its draw call and has no material, only the draw
				// call's shader is swapped, so the widget need not leave and rejoin the panel.
				if (drawCall != null && drawCall.widgetCount == 1 && mMat == null)
				{
					// Re-use the existing draw call
					mShader = value;
					drawCall.shader = value;
				}
				else
				{
					RemoveFromPanel();
					mShader = value;
                    mMat = null;
					MarkAsChanged();
				}
			}
		}
	}
    public float LineWidth
    {
        get{
            return lineWidth;
        }
        set{
            lineWidth = value;
			// GenPointMesh and GenLineMesh read halfWidth and halfDiagonal, not lineWidth, so
			// these must be recomputed here as OnInit does for the initial width.
			halfWidth = LineWidth/2;
			halfDiagonal = Mathf.Sqrt(2*halfWidth*halfWidth);
            MarkAsChanged();
        }
    }

	/// <summary>
	/// data range from zero x to XRange
	/// </summary>
	public float XRange
	{
		get
		{
			return xRange;
		}
		set
		{
			xRange = value;
			MarkAsChanged();
		}
	}
	/// <summary>
	/// data range from zero y to YRange
	/// </summary>
	public float YRange
	{
		get
		{
			return yRange;
		}
		set
		{
			yRange = value;
			MarkAsChanged();
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		halfWidth = lineWidth / 2;
		halfDiagonal = Mathf.Sqrt(2*halfWidth*halfWidth);
	}


    void OnDestroy()
    {
        NGUITools.DestroyImmediate(mMainTex);
    }

    void GenerateTexture()
    {
        float width = TextureLength;
        float height = TextureLength;
        mMainTex = new Texture2D((int)width, (int)height);
        mMainTex.name = "gradient";

        // The radius is 10 and the centre is (10,10) measured against pixel corners; for example,
        // pixel (0,10) lies at distance 10, which is not less than 10, so it stays transparent.
        float square = width / 2.0f;
        Vector2 densityCenter = new Vector2(square, square);

        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                Vector2 pixelCenter = new Vector2(i, j);
                float distance = Vector2.Distance(densityCenter, pixelCenter);
                float alpha = 0;
                if (distance < square)
                {
                    alpha = 1;
                }
                mMainTex.SetPixel(i, j, new Color(1, 1, 1, alpha));
            }
        }
        mMainTex.Apply();
    }
	/// <summary>
	/// Clear all data
	/// </summary>
	public void Clear()
	{
		poinsts.Clear();
		MarkAsChanged();
	}


	/// <summary>
	/// set data
	/// </summary>
	/// <param name="datas">Datas.</param>
	public void SetData(IList<Vector3> datas)
	{
		poinsts.Clear();
		poinsts.AddRange(datas);
		MarkAsChanged();
	}

	public void SetData(Vector3[] datas)
	{
		poinsts.Clear();
		poinsts.AddRange(datas);
		MarkAsChanged();
	}
     /// <summary>
    /// Fill the geometry's buffers.
   /// </summary>
   
	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Texture tex = mainTexture;
		if (tex == null) return;
		int before = verts.size;
		// With no points the loop body never runs, so nothing is drawn.
		if (poinsts.Count == 1)
		{
			GenPointMesh(MapToDrawingDimensions(poinsts[0]),verts,uvs,cols);
		}
		else
		{
			// n points give n-1 segments of 12 vertices each.
			for(int i = 0; i+1 < poinsts.Count; i ++)
				GenLineMesh(MapToDrawingDimensions(poinsts[i]), MapToDrawingDimensions(poinsts[i+1]), verts,uvs,cols);
		}

        // before is the vertex index where this widget's geometry starts, so listeners can adjust
        // just what was added.
        if (onPostFill != null)
            onPostFill(this, before, verts, uvs, cols);
	}

	Vector3 MapToDrawingDimensions(Vector3 v)
	{
		var p = Vector3.zero;
		var d = drawingDimensions;
		// Mathf.Lerp clamps t, so data outside the range sticks to the edges; with XRange 100, x =
		// 50, d.x = -50 and d.z = 50, the result is 0.
		p.x = Mathf.Lerp(d.x , d.z ,v.x/XRange);
		p.y = Mathf.Lerp(d.y, d.w,v.y/YRange);
		return p;
	}
	
	void GenPointMesh(Vector3 p,BetterList<Vector3> verts,BetterList<Vector2> uvs,BetterList<Color32> cols)
	{
		// The square has side lineWidth, is centred on p, and spans the full UV range, so the
		// whole disc shows as a dot.
		var p0 = p + new Vector3(-halfWidth,-halfWidth,0);  //left-下
		var p1 = p0 + new Vector3(0,lineWidth,0);  //left-上
		var p2 = p1 + new Vector3(lineWidth,0,0); //right-上
		var p3 = p2 + new Vector3(0,-lineWidth,0); //right-下
		verts.Add(p0);
		verts.Add(p1);
		verts.Add(p2);
		verts.Add(p3);

		uvs.Add(new Vector2(0,0));
		uvs.Add(new Vector2(0,1));
		uvs.Add(new Vector2(1,1));
		uvs.Add(new Vector2(1,0));

		var c = drawingColor;
		for(int i = 0 ; i < 4 ; i ++)
			cols.Add(c);
	}

	/// <summary>
	/// according line createmesh
	/// </summary>
	void GenLineMesh(Vector3 start,Vector3 end,BetterList<Vector3> verts,BetterList<Vector2> uvs,BetterList<Color32> cols)
	{
		var v = (end-start).normalized;
		float cos = Mathf.Cos(135 * Mathf.Deg2Rad);  //down left, rotate 135 degree
		float sin = Mathf.Sin(135 * Mathf.Deg2Rad);
		// This rotates v clockwise by 135 degrees; for v = (1,0) and a width of 2, rot is
		// (-0.707,-0.707) and dir is (-0.707,0.707). This puts p0 at start+(-1,1) and p1 at
		// start+(-1,-1), which are halfWidth behind start on either side.
		var rot = new Vector3(v.x * cos + v.y * sin, -v.x * sin + v.y * cos,0).normalized;  //rotate the vecot
		var dir = new Vector3(rot.y,-rot.x,0).normalized;  //rot + 90 degree

		var p0 = start + dir*halfDiagonal;
		var p1 = start + rot*halfDiagonal;
		float d = (end-start).magnitude;

		// The start cap runs from halfWidth behind start up to start and samples the left half of
		// the disc.
		verts.Add(p0);
		verts.Add(p1);
		verts.Add(p1+v*halfWidth);
		verts.Add(p0+v*halfWidth);
		uvs.Add(new Vector2(0,0));
		uvs.Add(new Vector2(0,1));
		uvs.Add(new Vector2(0.5f,1));
		uvs.Add(new Vector2(0.5f,0));

		// The body samples only the disc's middle column at u 0.5, giving a solid stroke of length
		// d.
		verts.Add(p0+v*halfWidth);
		verts.Add(p1+v*halfWidth);
		verts.Add(p1+v*(d+halfWidth));
		verts.Add(p0+v*(d+halfWidth));
		uvs.Add(new Vector2(0.5f,0));
		uvs.Add(new Vector2(0.5f,1));
		uvs.Add(new Vector2(0.5f,1));
		uvs.Add(new Vector2(0.5f,0));

		// The end cap extends halfWidth past end using the right half of the disc, so the total
		// length is d plus 2*halfWidth.
		verts.Add(p0+v*(d+halfWidth));
		verts.Add(p1+v*(d+halfWidth));
		verts.Add(p1+v*(d+2*halfWidth));
		verts.Add(p0+v*(d+2*halfWidth));
		uvs.Add(new Vector2(0.5f,0));
		uvs.Add(new Vector2(0.5f,1));
		uvs.Add(new Vector2(1,1));
		uvs.Add(new Vector2(1,0));

		var c = drawingColor;
		for(int i = 0 ; i < 12 ; i ++)
			cols.Add(c);
	}
}
