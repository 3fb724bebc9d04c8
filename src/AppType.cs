/// <summary>
/// Lists two app type values a build can be tagged with.
/// </summary>
public enum AppType
{
	GooglePlay_iOsFree,
	Amazon_iOsFull
}
