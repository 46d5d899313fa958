// Stands in for the UnbiasedTime clock plug-in: Now() is the system clock.
using System;

public class UnbiasedTime
{
	public static readonly UnbiasedTime Instance = new UnbiasedTime();
	public DateTime Now() => DateTime.Now;
}
