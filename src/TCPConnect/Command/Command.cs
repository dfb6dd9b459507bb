using System;

namespace TCPConnect.Command
{
    /// <summary>
    /// Requests from the master. On the wire each is "Master" + the name + an optional parameter,
    /// in ASCII, so the names are part of the protocol.
    /// </summary>
    public enum MasterCommand
    {
        MasterGetCameraInfo,
        MasterGetCameraSet,
        MasterGetCameraDesc,
        MasterCapture,
        MasterGetFileProp,
        MasterGetImage,
        MasterDisconnect,
        MasterSetCameraSet,
        MasterGetEvfCompatible,
        MasterStartEvf,
        MasterEndEvf,
        MasterGetImageEvf,
        MasterGetEvfComplete
    }

    /// <summary>
    /// Replies from the slave: the name, then ",field" for each value. The master splits on
    /// "Slave", so the word appears only as the prefix.
    /// </summary>
    public enum SlaveCommand
    {
        SlaveConnected,
        SlaveDisconnected,
        SlaveCameraInfoReturn,
        SlaveCameraStatusReturn,
        SlaveCameraSetReturn,
        SlaveCameraDescReturn,
        SlaveCapture,
        SlaveFilePropReturn,
        SlaveImageSend,
        SlaveEvfReturn,
        SlaveEvfImageSend,
        SlaveEvfCompatible
    }

    /// <summary>
    /// A file on the slave: name, size in bytes and folder.
    /// </summary>
    public struct FileProp
    {
        public string Name;
        public Int64 Size;
        public string Directory;
    }

    public struct CamInfo
    {
        public string Name;
    }

    public class Command
    {
    }
}
