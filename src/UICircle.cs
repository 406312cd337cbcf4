/*
 * Draws a ring or a filled disc as a UI Graphic, with one quad per degree up to fillPercent of a
 * full turn. Update clamps the thickness to half the rect width, and OnFillVBO uses that value
 * when it rebuilds the mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UICircle : Graphic
{
    [Range(0f, 100f)]
    public int fillPercent = 0;
    public bool fill = true;
    public int thikness = 5;

    private void Update()
    {
        thikness = (int)Mathf.Clamp(thikness, 0f, rectTransform.rect.width / 2);
    }
    
     protected override void OnFillVBO(List<UIVertex> vbo)
    {
        // The radius comes from pivot and width. With pivot 0.5 and width 200 it is -100, so the
        // 0-degree point lies at (-100, 0).
        float deltaWidth = -rectTransform.pivot.x * rectTransform.rect.width;
        float deltaWidthInner = -rectTransform.pivot.x * rectTransform.rect.width + thikness;
        
         vbo.Clear();
         
         UIVertex vert = UIVertex.simpleVert;
         Vector2 prevOuter = Vector2.zero;
         Vector2 prevInner = Vector2.zero;
         
         float fillFraction = fillPercent / 100f;
         // 361 steps cover 0 to 360 degrees. For example, fillPercent 50 gives (int)180.5 = 180
         // quads.
         int totalVertexCount = (int)(361f * fillFraction);
         
         for (int i = 0; i < totalVertexCount; i++)
         {
             float angle = Mathf.Deg2Rad * i;
             float cos = Mathf.Cos(angle);
             float sin = Mathf.Sin(angle);
           
             vert.color = color;
             // Each quad starts at the previous outer point, so the first quad begins at the
             // origin.
             vert.position = prevOuter;
             vbo.Add(vert);
             
             prevOuter = new Vector2(deltaWidth * cos, deltaWidth * sin);
             vert.position = prevOuter;
             vbo.Add(vert);
             
             // Filled mode closes each quad at the centre by adding the origin twice, which makes
             // a pie slice.
             if (fill) {
                 vert.position = Vector2.zero;
                 vbo.Add(vert);
                 vbo.Add(vert);
                 
             }
         
             else{
                 vert.position = new Vector2( deltaWidthInner*cos, deltaWidthInner*sin);
                 vbo.Add(vert);
                 
                 vert.position = prevInner;
                 vbo.Add(vert);
                 
                 prevInner = new Vector2( deltaWidthInner*cos, deltaWidthInner*sin);
             }
         }    
    }
}
