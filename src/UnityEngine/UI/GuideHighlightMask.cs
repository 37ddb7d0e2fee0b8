/*
 * Draws a full-rect coloured overlay with a rectangular hole where `arrow` sits, and lets pointer
 * events through the hole. Each Update calls DoUpdate, which copies arrow's anchoredPosition and
 * sizeDelta into center and size. Only a change marks the graphic dirty, and that rebuilds the
 * mesh in OnPopulateMesh. The mesh is four quads around the hole. center is treated as a point in
 * this graphic's local space. IsRaycastLocationValid blocks rays outside the hole, or everywhere
 * when AllMask is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class GuideHighlightMask : MaskableGraphic, ICanvasRaycastFilter
    {

        public RectTransform arrow;
        // 是否全部遮罩
        public bool AllMask = false;

        /// <summary>
        /// The hole's center and size in this rect's local space; overwritten from arrow whenever
        /// arrow is set.
        /// </summary>
        public Vector2 center = Vector2.zero;
        public Vector2 size = new Vector2(100, 100);


        public GuideHighlightMask()
        { }


        public void DoUpdate()
        {

            if (arrow)
            {
                // Comparing first avoids rebuilding the mesh every frame.
                if (center != arrow.anchoredPosition || size != arrow.sizeDelta)
                {
                    center = arrow.anchoredPosition;
                    size = arrow.sizeDelta;
                    this.SetAllDirty();
                }
            }
        }

        // 响应射线事件
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            // True means this graphic takes the ray. False inside arrow lets the ray reach the UI
            // beneath, so only the highlighted area stays clickable.
            return AllMask || !RectTransformUtility.RectangleContainsScreenPoint(arrow, sp, eventCamera);
        }

        // 重绘
        protected override void OnPopulateMesh(VertexHelper vh)
        {

            // Left, bottom, right and top of this rect, measured from its pivot. Example: 800x600
            // with pivot 0.5 gives (-400,-300,400,300).
            Vector4 viewSize = new Vector4(
                -rectTransform.pivot.x * rectTransform.rect.width,
                -rectTransform.pivot.y * rectTransform.rect.height,
                (1 - rectTransform.pivot.x) * rectTransform.rect.width,
                (1 - rectTransform.pivot.y) * rectTransform.rect.height);
            // Left, bottom, right and top of the hole. Example: center (100,50) and size (200,100)
            // give (0,0,200,100).
            Vector4 arrowViewSize = new Vector4(
                center.x - size.x / 2,
                center.y - size.y / 2,
                center.x + size.x * 0.5f,
                center.y + size.y * 0.5f);

            vh.Clear();

            UIVertex vertex = UIVertex.simpleVert;

            // First quad: a full-height strip from the rect's left edge to the hole's left edge,
            // vertices 0 to 3.
            vertex.position = new Vector2(viewSize.x, viewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(viewSize.x, viewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.x, viewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.x, viewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            // Each quad adds four vertices, so the triangle indices of each later quad start 4
            // higher.
            vh.AddTriangle(0, 1, 2); vh.AddTriangle(2, 3, 0);


            //第二个矩形

            //顶点着色
            vertex.position = new Vector2(arrowViewSize.x, arrowViewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.x, viewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.z, viewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.z, arrowViewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            //使用准备好的顶点画两个三角形
            vh.AddTriangle(4, 5, 6); vh.AddTriangle(6, 7, 4);


            //第三个矩形

            //顶点着色
            vertex.position = new Vector2(arrowViewSize.z, viewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.z, viewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(viewSize.z, viewSize.w);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(viewSize.z, viewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            //使用准备好的顶点画两个三角形
            vh.AddTriangle(8, 9, 10); vh.AddTriangle(10, 11, 8);


            //第四个矩形

            //顶点着色
            vertex.position = new Vector2(arrowViewSize.x, viewSize.y);
            // Fourth quad: below the hole, between its left and right edges; together the four
            // quads cover everything but the hole.
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.x, arrowViewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.z, arrowViewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            vertex.position = new Vector2(arrowViewSize.z, viewSize.y);
            vertex.color = color;
            vh.AddVert(vertex);

            //使用准备好的顶点画两个三角形
            vh.AddTriangle(12, 13, 14); vh.AddTriangle(14, 15, 12);

        }

        void Update()
        {
            DoUpdate();
        }



    }
}
