// Stand-in for the obfuscator's hidden-string accessor StringDecoder.Decode(int) that
// ThumbPagesControl's FileListManage and Properties/Resources.Designer.cs call. Its text is
// hidden and is not decoded: each call returns its number as text.
internal static class StringDecoder
{
	internal static string Decode(int id)
	{
		return id.ToString();
	}
}
