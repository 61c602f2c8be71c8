// Stand-in for Unity's UI module (not the module itself): texts, images and buttons keep their
// state; graphics marked dirty are rebuilt once at the end of the frame, as the canvas does.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender }

    /// <summary>Holds no vertices: nothing is drawn.</summary>
    public class VertexHelper
    {
        public void Clear() { }
    }

    /// <summary>Holds what the canvas would draw for its graphic.</summary>
    public class CanvasRenderer : Component
    {
        public bool cull { get; set; }
        public Mesh mesh { get; private set; }
        public Texture texture { get; private set; }
        public void SetMesh(Mesh value) => mesh = value;
        public void SetTexture(Texture value) => texture = value;
    }

    public class Graphic : MonoBehaviour
    {
        internal static readonly HashSet<Graphic> dirty = new HashSet<Graphic>();
        bool materialDirty, verticesDirty;
        public virtual Material material { get; set; } = new Material();
        public virtual Texture mainTexture => material.mainTexture;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();

        protected virtual void OnEnable() { SetMaterialDirty(); SetVerticesDirty(); }
        public virtual void SetMaterialDirty() { materialDirty = true; dirty.Add(this); }
        public virtual void SetVerticesDirty() { verticesDirty = true; dirty.Add(this); }
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            if (verticesDirty) OnPopulateMesh(new VertexHelper());
            if (materialDirty) canvasRenderer.SetTexture(mainTexture);
            verticesDirty = materialDirty = false;
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
