/// <summary>
/// Ten states: idle, run, five jump and three slide variants.
/// </summary>
public enum RajiniStates
{
	IDLE,
	RUN,
	JUMP1,
	JUMP2,
	JUMP3,
	JUMP4,
	JUMP5,
	SLIDE1,
	SLIDE2,
	SLIDE3
}
