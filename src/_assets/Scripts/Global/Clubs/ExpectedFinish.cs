/// <summary>
/// Season outcomes a club can be expected to reach, from winning to avoiding relegation.
/// </summary>
public enum ExpectedFinish
{
	Win,
	TopFour,
	QualifyEuropa,
	MidTable,
	LowerMid,
	AvoidRelegation,
	Promotion,
	Playoffs,
	UpperMid
}
