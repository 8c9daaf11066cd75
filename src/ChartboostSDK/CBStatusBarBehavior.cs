/*
 * Three status bar options, numbered upward from zero.
 */
namespace ChartboostSDK {
	public enum CBStatusBarBehavior {
		Ignore = 0x0,
		RespectButtons,
		Respect
	}
}
