/*
 * UI graphic that draws an externally built mesh, sharedMesh, through its CanvasRenderer instead
 * of generating its own vertices. An optional texture overrides the material's texture, and
 * changing it marks the material dirty. The mesh is pushed to the renderer on the PreRender
 * rebuild and again on every Update, which also runs in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DragonBones
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
    public class UnityUGUIDisplay : MaskableGraphic
    {
        [HideInInspector]
        public Mesh sharedMesh;
        private Texture _Texture;

        public override Texture mainTexture
        {
            get
            {
                // When no texture has been assigned, the material's own main texture is used.
                return this._Texture == null ? this.material.mainTexture : this._Texture;
            }
        }

        public Texture texture
        {
            get
            {
                return this._Texture;
            }

            set
            {
                // Assigning the same texture returns early, which avoids an extra material
                // rebuild.
                if (this._Texture == value)
                {
                    return;
                }

                this._Texture = value;
                this.SetMaterialDirty();
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // No vertices are generated here, because the geometry comes only from sharedMesh.
            vh.Clear();
        }

        public override void Rebuild(CanvasUpdate update)
        {
            base.Rebuild(update);

            // A culled renderer skips the mesh upload.
            if (this.canvasRenderer.cull)
            {
                return;
            }

            if (update == CanvasUpdate.PreRender)
            {
                this.canvasRenderer.SetMesh(this.sharedMesh);
            }
        }

        private void Update()
        {
            // Pushing the mesh every frame shows changes made to sharedMesh without waiting for a
            // canvas rebuild.
            this.canvasRenderer.SetMesh(this.sharedMesh);
        }
    }
}
