/*
 * Holds ten integer constants, numbered consecutively from 0 to 9, each a distinct code named for
 * an error, close, progress, download, property or live-view event.
 */
using System;

namespace CanonSDK.Command
{
	public sealed class commandName
    {
        public const int Error = 0;
        public const int Close = 1;
        public const int Progress = 2;
        public const int StartDownload = 3;
        public const int Completed = 4;
        public const int Warning = 5;
        public const int UpdateProperty = 6;
        public const int UpdatePropertyList = 7;
        public const int EvfDataChanged = 8;
        public const int EvfCheckCompatible = 9;
    }
}
