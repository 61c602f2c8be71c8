/// <summary>
/// Ten tile pools; TrackGenerator tries them in turn, starting from a random one.
/// </summary>
public enum PoolType
{
	VillageTile1,
	VillageTile2,
	VillageTile3,
	VillageTile4,
	VillageTile5,
	VillageTile6,
	VillageTile7,
	VillageTile8,
	VillageTile9,
	VillageTile10
}
