/*
 * Integer platform codes: editor 0, Android 1, iOS 2, none -1.
 */
namespace EnumInfo
{
	//平台类型
	public static class PlatformType
	{
		public static int ForEditor = 0;
		public static int ForNone = -1;
		public static int ForAndroid = 1;
		public static int ForIos = 2;
	}
}
