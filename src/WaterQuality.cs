/// <summary>
/// Three water quality levels valued 0 to 2, declared from highest down.
/// </summary>
public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0,
}
