/*
 * Holds one shared static dictionary mapping strings to integers; this class never creates it, so
 * it stays null until it is assigned.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Windows.Forms;

using Process.Imaging.Filters;
using Process.Imaging;
using PictureControl;
using ThumbPagesControl;
using Process.Math;

using System.Runtime.CompilerServices;
using System.Security.Permissions;

internal class StringSwitchCache
{
    internal static Dictionary<string, int> switchMap;
}
