/*
 * A sliced NGUI sprite that can have one or two rectangular holes cut into it. SetHole turns
 * UI-space rectangles into normalized 0..1 widget coordinates, switches the center to Invisible
 * and forces a rebuild. OnFill then takes the hole path: it subtracts the holes from the unit
 * square, draws each remaining free rectangle as a flat quad that samples one inner-UV point, and
 * draws each hole as a 3x3 grid whose corners show the quarters of the sprite's inner region.
 * ClearHole returns to normal sliced filling. holeWidget is sized separately through
 * SetHoleColliderTo and ClearHoleCollider.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Unity {
[ExecuteInEditMode]
public class UIPlainWithHole : UISprite
{
    /// <summary>
    /// Stored in normalized widget space with y flipped. Only SetHole fills this list, and
    /// ClearHole leaves the stored holes in place.
    /// </summary>
    private readonly List<Rect> holes = new List<Rect>(2);
    public bool showHole = true;
    public bool showFree = true;
    /// <summary>
    /// Scales how large the inner region's corner pieces are drawn around each hole, in
    /// CalculateRenderRect.
    /// </summary>
    public float textureScale = 1f;
    public UIWidget holeWidget;

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        Texture tex = mainTexture;
        if (tex == null)
            return;

        // The sprite is looked up lazily by name. Without it nothing is drawn.
        if (mSprite == null) mSprite = atlas.GetSprite(spriteName);
        if(mSprite == null) return;
        // outer is the sprite's rectangle in the atlas. inner is that rectangle minus its borders,
        // and both are then turned into texture UVs.
        Rect outer = new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height);
        Rect inner = new Rect(outer.xMin + mSprite.borderLeft, outer.yMin + mSprite.borderTop,
                              mSprite.width - mSprite.borderLeft - mSprite.borderRight,
                              mSprite.height - mSprite.borderBottom - mSprite.borderTop);

        outer = NGUIMath.ConvertToTexCoords(outer, tex.width, tex.height);
        inner = NGUIMath.ConvertToTexCoords(inner, tex.width, tex.height);


        // Invisible is the mode set by SetHole and is what selects the hole path. Any other mode
        // uses the inherited Fill.
        if(centerType == AdvancedType.Invisible)
            FillHole(verts, uvs, cols, outer, inner);
        else
            this.Fill(verts, uvs, cols, outer, inner);
    }
    /// <summary>
    /// MarkAsChanged followed by Update rebuilds the geometry at once instead of waiting for the
    /// next frame.
    /// </summary>
    public void SetHole(Rect rect)
    {
        centerType = AdvancedType.Invisible;
        holes.Clear();
        holes.Add(CalculateTargetRectWithRectInUI(rect));
        MarkAsChanged();
        Update();
    }

    public void SetHole(Rect rect1, Rect rect2)
    {
        centerType = AdvancedType.Invisible;
        holes.Clear();
        holes.Add(CalculateTargetRectWithRectInUI(rect1));
        holes.Add(CalculateTargetRectWithRectInUI(rect2));
        MarkAsChanged();
        Update();
    }

    /// <summary>
    /// Switching back to Sliced is enough to stop drawing the holes, because OnFill only reads
    /// holes in Invisible mode.
    /// </summary>
    public void ClearHole()
    {
        centerType = AdvancedType.Sliced;
        MarkAsChanged();
        Update();
    }

    public void SetHoleColliderTo(Rect rect)
    {
        if (holeWidget != null)
        {
            holeWidget.SetRect(rect.x, rect.y, rect.width, rect.height);
        }
    }

    public void ClearHoleCollider()
    {
        if (holeWidget != null)
        {
            holeWidget.SetRect(0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Maps a rectangle given in UI units, centered on the root, into 0..1 widget space with y
    /// flipped. Example: root size 1280x720 and rect x -64..64, y -36..36 give left 0.45, right
    /// 0.55, bottom 0.45 and top 0.55, which is Rect(0.45, 0.45, 0.1, 0.1).
    /// </summary>
    private Rect CalculateTargetRectWithRectInUI(Rect rect)
    {
        // With no panel yet, start-up and panel lookup are forced here. If there is still no
        // panel, a zero-size rect results, and CutOff ignores it.
        if(panel == null){
            Start();
            CreatePanel();
        }

        if(panel == null) return new Rect(0, 0, 0, 0);

        Vector2 uiSize = NGUIToolsEx.RootSize(panel.root);
        float left = rect.xMin / uiSize.x + .5f;
        float right = rect.xMax / uiSize.x + .5f;
        float bottom = rect.yMin / uiSize.y + .5f;
        float top = rect.yMax / uiSize.y + .5f;

        return new Rect(left, 1 - top, right - left, top - bottom);
    }

    /// <summary>
    /// The border is half of the inner region's on-screen size, as a fraction of the widget, shrunk
    /// so that two borders never exceed the hole. Example: an inner UV width of 0.25 on a 256 px
    /// texture is 64 px, half of that is 32 px, and on a 320 px widget that gives 0.1. A hole 0.1
    /// wide gives zoom 0.5, so each border becomes 0.05.
    /// </summary>
    private void CalculateRenderRect(Rect hole, Rect inner, out float borderWidth, out float borderHeight)
    {
        Texture tex = mainTexture;
        if(tex != null)
        {
            float rpp = atlas.pixelSize * textureScale;
            borderWidth = inner.width / 2f * tex.width * rpp / width;
            borderHeight = inner.height / 2f * tex.height * rpp / height;

            float zoom = 1f;
            if(borderWidth > 0)
            {
                zoom = Math.Min(zoom, hole.width / 2f / borderWidth);
            }
            if(borderHeight > 0)
            {
                zoom = Math.Min(zoom, hole.height / 2f / borderHeight);
            }
            if(zoom < 1)
            {
                borderWidth = borderWidth * zoom;
                borderHeight = borderHeight * zoom;
            }

        }
        else
        {
            borderWidth = borderHeight = 0;
        }
    }

    /// <summary>
    /// Free space starts as the whole unit square. Each hole is first passed through
    /// UITool.ClipTo01 and then subtracted from it. The holes are then drawn from their stored
    /// rectangles.
    /// </summary>
    private void FillHole(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Rect uvOuter, Rect uvInner)
    {
        Texture tex = mainTexture;
        if (tex == null)
            return;
        using (TempList<Rect> freeSpace = TempList<Rect>.Alloc())
        {
            freeSpace.Add(new Rect(0, 0, 1, 1));
            for (int i = 0; i < holes.Count; ++i)
            {
                CutOff(freeSpace, UITool.ClipTo01(holes[i]));
            }

            Color32 color32 = GetColor();
            Vector4 size = drawingDimensions;
            if (showFree)
            {
                for (int i = 0; i < freeSpace.Count; i++)
                {
                    DrawNoneHole(verts, uvs, cols, freeSpace[i], uvInner, size, color32);
                }
            }

            if (showHole)
            {
                for (int i = 0; i < holes.Count; ++i)
                {
                    DrawHole(verts, uvs, cols, holes[i], uvInner, size, color32);
                }
            }
        }
    }

    /// <summary>
    /// A free rectangle that r covers fully is dropped. One that r only overlaps is peeled into
    /// left and right strips, then bottom and top strips, and the overlapping remainder is thrown
    /// away. Edges that merely touch do not count as overlap, because the tests are strict.
    /// </summary>
    private void CutOff(TempList<Rect> freeSpace, Rect r)
    {
        if (r.width == 0 || r.height == 0)
        {
            return;
        }

        using (TempList<Rect> newFreeSpace = TempList<Rect>.Alloc())
        {
            newFreeSpace.Capacity = freeSpace.Count + 3;
            foreach (var it in freeSpace)
            {
                Rect item = it;
                // Example: the unit square minus (0.4,0.4,0.2,0.2) yields (0,0,0.4,1),
                // (0.6,0,0.4,1), (0.4,0,0.2,0.4) and (0.4,0.6,0.2,0.4).
                if (r.x < item.xMax && r.xMax > item.x && r.y < item.yMax && r.yMax > item.y)
                {
                    // cut off
                    if(r.x <= item.x && r.y <= item.y && r.xMax >= item.xMax && r.yMax >= item.yMax)
                    { 
                        continue;
                    }

                    // cut l-r
                    if (r.x > item.x && r.x < item.xMax)
                    {
                        newFreeSpace.Add(new Rect(item.x, item.y, r.x - item.x, item.height));
                        item = new Rect(r.x, item.y, item.xMax - r.x, item.height);
                    }
                    if (r.xMax > item.x && r.xMax < item.xMax)
                    {
                        newFreeSpace.Add(new Rect(r.xMax, item.y, item.xMax - r.xMax, item.height));
                        item = new Rect(item.x, item.y, r.xMax - item.x, item.height);
                    }

                    // cut top -bottom
                    if (r.y > item.y && r.y < item.yMax)
                    {
                        newFreeSpace.Add(new Rect(item.x, item.y, item.width, r.y - item.y));
                        item = new Rect(item.x, r.y, item.width, item.yMax - r.y);
                    }
                    if (r.yMax > item.y && r.yMax < item.yMax)
                    {
                        newFreeSpace.Add(new Rect(item.x, r.yMax, item.width, item.yMax - r.yMax));
                    }
                }
                else
                {
                    newFreeSpace.Add(item);
                }
            }
            // FillHole reads freeSpace after this call as the new free area.
            CollectionUtils.Copy(newFreeSpace, freeSpace);
        }
    }

    /// <summary>
    /// The UV rect has zero size at the inner region's minimum corner, so the whole quad takes one
    /// texel's color.
    /// </summary>
    private void DrawNoneHole(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Rect rect, Rect uvInner, Vector4 canvas, Color32 color32)
    {
        NGUIToolsEx.AddVert(new Rect(rect.xMin * width + canvas.x, rect.yMin * height + canvas.y, rect.width * width, rect.height * height),
            new Rect(uvInner.xMin, uvInner.yMin, 0, 0),
            color32, verts, uvs, cols);
    }

    /// <summary>
    /// The split points on each axis are the hole edges and the hole edges moved inward by the
    /// border. Their UVs are the inner minimum, the inner center twice, and the inner maximum. The
    /// corner cells therefore show the quarters of the inner region, while the edge cells and the
    /// center cell stretch the center line or the center point.
    /// </summary>
    private void DrawHole(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Rect rect, Rect uvInner, Vector4 canvas, Color32 color32)
    {
        float borderWidth, borderHeight;
        CalculateRenderRect(rect, uvInner, out borderWidth, out borderHeight);

        using (TempList<Vector2> vertSplitPoints = TempList<Vector2>.Alloc())
        {
            using (TempList<Vector2> uvSplitPoints = TempList<Vector2>.Alloc())
            {
                vertSplitPoints.Add(new Vector2(rect.xMin * width + canvas.x, rect.yMin * height + canvas.y));
                vertSplitPoints.Add(new Vector2((rect.xMin + borderWidth) * width + canvas.x, (rect.yMin + borderHeight) * height + canvas.y));
                vertSplitPoints.Add(new Vector2((rect.xMax - borderWidth) * width + canvas.x, (rect.yMax - borderHeight) * height + canvas.y));
                vertSplitPoints.Add(new Vector2(rect.xMax * width + canvas.x, rect.yMax * height + canvas.y));

                uvSplitPoints.Add(new Vector2(uvInner.xMin, uvInner.yMin));
                uvSplitPoints.Add(new Vector2(uvInner.center.x, uvInner.center.y));
                uvSplitPoints.Add(new Vector2(uvInner.center.x, uvInner.center.y));
                uvSplitPoints.Add(new Vector2(uvInner.xMax, uvInner.yMax));

                for (int i = 0; i < vertSplitPoints.Count-1; ++i)
                {
                    for (int j = 0; j < vertSplitPoints.Count - 1; ++j)
                    {
                        Vector2 bottomLeft = new Vector2(vertSplitPoints[i].x, vertSplitPoints[j].y);
                        Vector2 topRight = new Vector2(vertSplitPoints[i + 1].x, vertSplitPoints[j + 1].y);
                        Vector2 uvBottomLeft = new Vector2(uvSplitPoints[i].x, uvSplitPoints[j].y);
                        Vector2 uvTopRight = new Vector2(uvSplitPoints[i + 1].x, uvSplitPoints[j + 1].y);

                        // Skips cells of zero or negative size, which occur when the borders meet
                        // in the middle of the hole.
                        if (bottomLeft.x < topRight.x && bottomLeft.y < topRight.y)
                        {
                            NGUIToolsEx.AddVert(new Rect(bottomLeft.x, bottomLeft.y, topRight.x - bottomLeft.x, topRight.y - bottomLeft.y),
                                new Rect(uvBottomLeft.x, uvBottomLeft.y, uvTopRight.x - uvBottomLeft.x, uvTopRight.y - uvBottomLeft.y),
                                color32, verts, uvs, cols);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The widget color's alpha is multiplied by the panel alpha, and the color is premultiplied
    /// when the atlas uses premultiplied alpha.
    /// </summary>
    private Color32 GetColor()
    {
        Color c = color;
        c.a *= panel.alpha;
        Color32 color32 = atlas.premultipliedAlpha ? NGUITools.ApplyPMA(c) : c;
        return color32;
    }
}
}
