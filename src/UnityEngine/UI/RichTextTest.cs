/*
 * Draws a UI Text in which superscript and subscript digits and superscript plus and minus signs
 * are made by moving ordinary glyph quads. AddList replaces each such character with its plain
 * digit or sign and records the character's position in one of four lists. OnPopulateMesh reads
 * those lists and matches each generated quad against them. It raises or lowers and narrows the
 * marked glyphs, and pulls later glyphs left to close the gap. The lists are shared state, so the
 * marks line up only with text whose character positions match the most recent AddList call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
public class RichTextTest :Text
{
    /// <summary>
    /// The four index lists hold character positions from the last AddList call. OnPopulateMesh
    /// compares them with quad indices (vertex index / 4), so each marked character is taken to own
    /// four consecutive vertices.
    /// </summary>
    private List<int> sup = new List<int>();
    private List<int> sub = new List<int>();
    private List<int> plus = new List<int>();
    private List<int> minus = new List<int>();
    /// <summary>
    /// When this is set, its alignment is used for the pixel-snap reference point; otherwise the
    /// component's own alignment is used.
    /// </summary>
    private FontData fontData;
    
    /// <summary>
    /// Clears all four lists, then walks the input once. Each recognized character has its position
    /// added to sup, sub, plus or minus, and every occurrence of it in the builder is swapped for
    /// the plain digit or sign. Each swap replaces one character with one, so the returned string
    /// keeps the input's length and the recorded indices stay valid for it. Characters outside the
    /// switch pass through unchanged, and an empty string comes back empty with all lists cleared.
    /// </summary>
    public string AddList(string text)
    {
        sup.Clear();
        sub.Clear();
        plus.Clear();
        minus.Clear();
        var sb = new StringBuilder(text);
        for (int i = 0; i < text.Length; i++)
        {
            switch (text[i])
            {
                case '¹': sup.Add(i);
                    sb.Replace(text[i], '1');
                    break;
                case '²': sup.Add(i);
                    sb.Replace(text[i], '2');

                    break;
                case '³': sup.Add(i);
                    sb.Replace(text[i], '3');
                    break;
                case '⁴': sup.Add(i);

                    sb.Replace(text[i], '4');
                    break;
                case '⁵': sup.Add(i);

                    sb.Replace(text[i], '5');
                    break;
                case '⁶': sup.Add(i);

                    sb.Replace(text[i], '6');
                    break;
                case '⁷': sup.Add(i);

                    sb.Replace(text[i], '7');
                    break;
                case '⁸': sup.Add(i);

                    sb.Replace(text[i], '8');
                    break;
                case '⁹': sup.Add(i);

                    sb.Replace(text[i], '9');
                    break;
                case '⁰': sup.Add(i);

                    sb.Replace(text[i], '0');
                    break;
                case '⁺': plus.Add(i);

                    sb.Replace(text[i], '+');
                    break;
                case '⁻': minus.Add(i);

                    sb.Replace(text[i], '-');
                    break;
                
                case '₀': sub.Add(i);

                    sb.Replace(text[i], '0');
                    break;
                case '₁': sub.Add(i);

                    sb.Replace(text[i], '1');
                    break;
                case '₂': sub.Add(i);

                    sb.Replace(text[i], '2');
                    break;
                case '₃': sub.Add(i);

                    sb.Replace(text[i], '3');
                    break;
                case '₄': sub.Add(i);

                    sb.Replace(text[i], '4');
                    break;
                case '₅': sub.Add(i);

                    sb.Replace(text[i], '5');
                    break;
                case '₆': sub.Add(i);

                    sb.Replace(text[i], '6');
                    break;
                case '₇': sub.Add(i);

                    sb.Replace(text[i], '7');
                    break;
                case '₈': sub.Add(i);

                    sb.Replace(text[i], '8');
                    break;
                case '₉': sub.Add(i);

                    sb.Replace(text[i], '9');
                    break;

            }

        }


        text = sb.ToString();
        return text;
    }

    /// <summary>
    /// A four-slot buffer reused across vertices: slot i &amp; 3 receives each vertex, and the full
    /// quad is passed to the VertexHelper once slot 3 is written.
    /// </summary>
    private readonly UIVertex[] m_TempVerts = new UIVertex[4];
    
    protected override void OnPopulateMesh(VertexHelper toFill)
    {
      
        if (font == null)
            return;

        // Stays true while the generator populates and the mesh is built, and is cleared at the
        // end. The early return for a missing font happens before it is set.
        m_DisableFontTextureRebuiltCallback = true;

        Rect rect = rectTransform.rect;
        Vector2 size = rect.size;

        var generationSettings = GetGenerationSettings(size);

        cachedTextGenerator.Populate(text, generationSettings);

        Vector2 shift = Vector2.zero;

        rect = rectTransform.rect;
        Vector2 textAnchorPivot = Text.GetTextAnchorPivot(this.fontData != null ? this.fontData.alignment : alignment);
        // refPoint is the anchor point inside the rect; for example, a centered pivot of (0.5,
        // 0.5) gives the rect center. pixelOffset is how far that point moves when it is snapped
        // to the pixel grid.
        Vector2 refPoint = new Vector2(Mathf.Lerp(rect.xMin, rect.xMax, textAnchorPivot.x), Mathf.Lerp(rect.yMin, rect.yMax, textAnchorPivot.y));
        Vector2 pixelOffset = PixelAdjustPoint(refPoint) - refPoint;

        IList<UIVertex> verts = cachedTextGenerator.verts;
        // Generator positions are scaled by 1 / pixelsPerUnit; for example, a pixelsPerUnit of 2
        // halves every coordinate.
        float unitsPerPixel = 1f / pixelsPerUnit;
        // The generator's final four vertices are left out of the mesh.
        int vertCount = verts.Count - 4;

        toFill.Clear();

        IList<UILineInfo> lines = base.cachedTextGenerator.lines;

        // When a snap offset is needed, vertices are only scaled and offset, and the script-glyph
        // adjustments below are applied only in the other branch.
        if (pixelOffset != Vector2.zero)
        {
            for (int i = 0; i < vertCount; i++)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position.x += pixelOffset.x;
                m_TempVerts[tempVertsIndex].position.y += pixelOffset.y;
                if (tempVertsIndex == 3)
                {
                    toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
        }
        else
        {
            for (int l = 0; l < vertCount; l++)
            {
                int tempVertsIndex = l & 3;
                m_TempVerts[tempVertsIndex] = verts[l];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;

                bool isSup = false;
                bool isSub = false;
                bool isPlus = false;
                bool isMinus = false;

                // Only vertex 0 of a matching quad adds to the running shift, so each marked
                // character moves everything after it left by fontSize / 6. This is integer
                // division: a fontSize of 30 gives 5, and a fontSize of 5 gives 0.
                for (int v = 0; v < sup.Count; v++)
                {
                    if (l / 4 != sup[v]) continue;
                    if (l % 4 == 0)
                    {
                        shift -= new Vector2(fontSize / 6, 0);
                    }
                    isSup = true;
                    break;
                }

                for (int w = 0; w < sub.Count; w++)
                {
                    if (l / 4 != sub[w]) continue;
                    if (l % 4 == 0)
                    {
                        shift -= new Vector2(fontSize / 6, 0);
                    }
                    isSub = true;
                    break;
                }

                for (int x = 0; x < plus.Count; x++)
                {
                    if (l / 4 != plus[x]) continue;
                    if (l % 4 == 0)
                    {
                        shift -= new Vector2(fontSize / 6, 0);
                    }
                    isPlus = true;
                    break;
                }

                for (int y = 0; y < minus.Count; y++)
                {
                    if (l / 4 != minus[y]) continue;
                    if (l % 4 == 0)
                    {
                        shift -= new Vector2(fontSize / 6, 0);
                    }
                    isMinus = true;
                    break;
                }

                // At vertex 0 of a quad whose index equals a line's startCharIdx, the shift resets
                // to zero, so wrapped lines do not inherit the previous line's pull. Because the
                // reset comes after the subtraction above, a marked character that starts a line
                // leaves the shift at zero.
                if (l % 4 == 0)
                {
                    for (int k = 0; k < lines.Count; k++)
                    {
                        if ((l / 4) != lines[k].startCharIdx) continue;
                        shift = Vector2.zero;
                    }
                }

                // Worked example for fontSize 30: vertex 1 gets x -5 and y +3, vertex 2 gets y +10
                // and x -5, vertex 3 gets y +10, and vertex 0 is unchanged. Every vertex then adds
                // shift.x + 5, so the first marked glyph on a line (shift -5) keeps vertex 0 in
                // place while vertices 1 and 2 end 5 further left.
                if (isSup)
                {
                    if (l % 4 == 1)
                    {
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 6;
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 10f;
                    }
                    else if (l % 4 == 2)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 3;
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 6;
                    }
                    else if (l % 4 == 3)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 3;
                    }

                    m_TempVerts[tempVertsIndex].position.x += shift.x + (fontSize / 6);
                }
                else if (isSub)
                {
                    if (l % 4 == 0)
                    {
                        m_TempVerts[tempVertsIndex].position.y -= fontSize / 3;
                    }
                    else if (l % 4 == 1)
                    {
                        m_TempVerts[tempVertsIndex].position.y -= fontSize / 3;
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 6;
                    }
                    else if (l % 4 == 2)
                    {
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 6;
                    }

                    m_TempVerts[tempVertsIndex].position.x += shift.x + (fontSize / 6);
                }
                else if (isPlus)
                {
                    if (l % 4 == 0)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 10f;
                    }
                    else if (l % 4 == 1)
                    {
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 5;
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 10f;
                    }
                    else if (l % 4 == 2)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 3.5f;
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 5;
                    }
                    else if (l % 4 == 3)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 3.5f;
                    }

                    m_TempVerts[tempVertsIndex].position.x += shift.x + (fontSize / 6);
                }
                else if (isMinus)
                {
                    if (l % 4 == 0)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 5;
                    }
                    else if (l % 4 == 1)
                    {
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 5;
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 5;
                    }
                    else if (l % 4 == 2)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 5;
                        m_TempVerts[tempVertsIndex].position.x -= fontSize / 5;
                    }
                    else if (l % 4 == 3)
                    {
                        m_TempVerts[tempVertsIndex].position.y += fontSize / 5;
                    }

                    m_TempVerts[tempVertsIndex].position.x += shift.x + (fontSize / 6);
                }
                else
                {
                    m_TempVerts[tempVertsIndex].position.x += shift.x;
                }

                if (tempVertsIndex == 3)
                {
                    toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
        }

        // Cleared only on this path; the early return for a missing font exits before the flag is
        // ever set.
        m_DisableFontTextureRebuiltCallback = false;
       
    }
    



}
}
