public class TrackGenerator
{
	public static bool isTrack = false;
}
