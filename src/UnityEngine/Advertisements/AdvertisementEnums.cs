/*
 * Ad enums: image orientation, image part, local or remote image source, and the result of showing
 * an ad.
 */
namespace UnityEngine.Advertisements
{
	public enum ImageOrientation
	{
		Landscape = 0,
		Portrait = 1,
	}

	public enum ImageType
	{
		Frame = 0,
		Base = 1,
		Close = 2,
		CloseActiveArea = 3,
	}

	public enum ImageURLType
	{
		Local = 0,
		Remote = 1,
	}

	public enum ShowResult
	{
		Failed = 0,
		Skipped = 1,
		Finished = 2,
	}
}
