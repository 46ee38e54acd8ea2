/*
 * Trade direction and trade state enums; Buy and Wait are the zero values.
 */
namespace MiscProtocolServer
{
	public enum DealType
	{
		Buy,
		Sell
	}
	public enum DealStatus
	{
		Wait,
		Dealing
	}
}
