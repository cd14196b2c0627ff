/// <summary>
/// Selects the app store: Google Play or Amazon Appstore.
/// </summary>
public enum UniRateMarketType
{
	GooglePlay = 0,
	AmazonAppstore = 1,
}
