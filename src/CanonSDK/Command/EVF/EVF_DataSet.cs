using System;

namespace CanonSDK.Command.EVF
{
    /// <summary>
    /// stream is a raw pointer, so copying this struct copies only the address, not the JPEG data.
    /// </summary>
    public struct evf_DataSet
    {
        // IStream* Pointer to a IStream interface
        // This stream is the JPEG image data for LiveView.
        public IntPtr stream;

        // uint32_t
        // Magnification of the enlarged display area for Live View images in Live View
        // shooting is only support at pro-sumer models. If the LiveView zoom ratio will
        // be changed this member will be updated. 
        // Default:1 (full view) 
        public uint zoom;

        // Basic structure
        // Coordinates of the area displayed at the time of enlarged display of an Live View
        // image 
        public EDSDK.EdsPoint zoomPosition;

        // Basic structure
        // The upper left coordinates position of the image on an imager.
        // All coordinates specified as parameters in Live View related API using
        // the coordinate system that the upper left coordinates position of the image
        // on an imager are set as origins. 
        public EDSDK.EdsPoint imagePosition;

        /// <summary>
        /// Arrays are references: a default struct leaves histogram null, and copies of the struct
        /// share one array.
        /// </summary>
        public UInt32[] histogram;
    }

}
