/*
 * Subclass of DragonBones TextureData that adds nothing beyond the base constructor.
 */
using UnityEngine;

namespace DragonBones
{
    public class UnityTextureData : TextureData
    {
        public UnityTextureData() : base()
        {

        }
    }
}
