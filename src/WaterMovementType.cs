/// <summary>
/// Four water movement modes: directional, island, flowmap and still.
/// </summary>
public enum WaterMovementType
{
	directional,
	island,
	flowmap,
	still
}
