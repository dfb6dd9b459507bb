// Stand-in for RenteRo's hidden-string table (StringTable.Get). The texts are hidden and are not
// decoded here: each id comes back as its number in text.
namespace RenteRo
{
    internal static class StringTable
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }
}
