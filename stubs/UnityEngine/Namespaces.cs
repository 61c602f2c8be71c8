// Stand-in for Unity modules that the game's scripts only name in using lines: one empty type
// each, so the namespaces exist.
namespace UnityEngine.Video
{
    public class VideoPlayer { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
