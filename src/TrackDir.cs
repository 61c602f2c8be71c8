/// <summary>
/// Type of PlayerControllerScript's track direction field, which nothing reads.
/// </summary>
public class TrackDir
{
}
