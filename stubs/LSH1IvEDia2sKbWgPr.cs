// Stand-in for the obfuscator's hidden-string accessor
// CmD6QmcsgiPn76lhP6.LSH1IvEDia2sKbWgPr.ySdEOnZ47(int) that ThumbPagesControl's DualThumbnails
// calls. Its text is hidden and is not decoded: each call returns its number as text.
namespace CmD6QmcsgiPn76lhP6
{
	internal static class LSH1IvEDia2sKbWgPr
	{
		internal static string ySdEOnZ47(int id)
		{
			return id.ToString();
		}
	}
}
