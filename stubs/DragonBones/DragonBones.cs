// Stand-in for the DragonBones runtime (not the runtime itself): the base texture data and an
// armature whose animation can be stopped.
using UnityEngine;

namespace DragonBones
{
    public class TextureData
    {
    }

    public class Animation
    {
        public bool isPlaying { get; private set; } = true;

        /// <summary>Stops the named animation; null stops them all.</summary>
        public void Stop(string animationName) => isPlaying = false;
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public Animation animation { get; } = new Animation();
    }
}
