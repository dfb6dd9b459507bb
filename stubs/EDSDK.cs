// Stand-in for Canon's EDSDK.dll and its C# wrapper class CanonSDK.EDSDK: a simulated camera in
// plain managed code, with the members this project calls and Canon's published constant values.
// EDSDK_SIM_CAMERAS sets how many cameras are connected (default 2). Each shot photographs the next
// image of the folder named by EDSDK_SIM_SCENE (name order, cycling; a plain generated frame when
// unset) and hands it over as a JPEG directory item. Handles are real unmanaged blocks. Camera
// events come from the SDK's own event thread; progress callbacks run inside EdsDownload/EdsGetImage.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace CanonSDK
{
    public class EDSDK
    {
        public const uint EDS_ERR_OK = 0x00000000;
        public const uint EDS_ERR_NOT_SUPPORTED = 0x00000007;
        public const uint EDS_ERR_FILE_NOT_FOUND = 0x00000022;
        public const uint EDS_ERR_FILE_OPEN_ERROR = 0x00000023;
        public const uint EDS_ERR_INVALID_PARAMETER = 0x00000060;
        public const uint EDS_ERR_INVALID_HANDLE = 0x00000061;
        public const uint EDS_ERR_INVALID_INDEX = 0x00000063;
        public const uint EDS_ERR_DEVICE_NOT_FOUND = 0x00000080;
        public const uint EDS_ERR_DEVICE_BUSY = 0x00000081;
        public const uint EDS_ERR_SESSION_NOT_OPEN = 0x00002003;
        public const uint EDS_ERR_OBJECT_NOTREADY = 0x0000A102;

        public const uint PropID_BatteryLevel = 0x00000008;
        public const uint PropID_SaveTo = 0x0000000b;
        public const uint PropID_ImageQuality = 0x00000100;
        public const uint PropID_WhiteBalance = 0x00000106;
        public const uint PropID_AEMode = 0x00000400;
        public const uint PropID_ISOSpeed = 0x00000402;
        public const uint PropID_MeteringMode = 0x00000403;
        public const uint PropID_Av = 0x00000405;
        public const uint PropID_Tv = 0x00000406;
        public const uint PropID_ExposureCompensation = 0x00000407;
        public const uint PropID_Evf_OutputDevice = 0x00000500;
        public const uint PropID_Evf_Mode = 0x00000501;

        public const uint PropertyEvent_All = 0x00000100;
        public const uint PropertyEvent_PropertyChanged = 0x00000101;
        public const uint PropertyEvent_PropertyDescChanged = 0x00000102;

        public const uint ObjectEvent_All = 0x00000200;
        public const uint ObjectEvent_VolumeInfoChanged = 0x00000201;
        public const uint ObjectEvent_VolumeUpdateItems = 0x00000202;
        public const uint ObjectEvent_FolderUpdateItems = 0x00000203;
        public const uint ObjectEvent_DirItemCreated = 0x00000204;
        public const uint ObjectEvent_DirItemRemoved = 0x00000205;
        public const uint ObjectEvent_DirItemInfoChanged = 0x00000206;
        public const uint ObjectEvent_DirItemContentChanged = 0x00000207;
        public const uint ObjectEvent_DirItemRequestTransfer = 0x00000208;
        public const uint ObjectEvent_DirItemRequestTransferDT = 0x00000209;
        public const uint ObjectEvent_DirItemCancelTransferDT = 0x0000020a;

        public const uint StateEvent_All = 0x00000300;
        public const uint StateEvent_ShutDown = 0x00000301;
        public const uint StateEvent_JobStatusChanged = 0x00000302;
        public const uint StateEvent_WillSoonShutDown = 0x00000303;
        public const uint StateEvent_ShutDownTimerUpdate = 0x00000304;
        public const uint StateEvent_CaptureError = 0x00000305;
        public const uint StateEvent_InternalError = 0x00000306;

        public const uint CameraCommand_TakePicture = 0x00000000;
        public const uint CameraCommand_PressShutterButton = 0x00000004;
        public const uint CameraState_UILock = 0x00000000;
        public const uint CameraState_UIUnLock = 0x00000001;

        public enum EdsAccess : uint { Read = 0, Write, ReadWrite, Error = 0xFFFFFFFF }
        public enum EdsFileCreateDisposition : uint { CreateNew = 0, CreateAlways, OpenExisting, OpenAlways, TruncateExsisting }
        public enum EdsProgressOption : uint { NoReport = 0, Done, Periodically }
        public enum EdsImageSource : uint { FullView = 0, Thumbnail, Preview, RAWThumbnail, RAWFullView }
        public enum EdsTargetImageType : uint { Unknown = 0, Jpeg = 1, RGB = 9 }
        public enum EdsSaveTo : uint { Camera = 1, Host = 2, Both = 3 }
        public enum ImageQuality : uint
        {
            EdsImageQuality_LJ = 0x0010ff0f, EdsImageQuality_LJF = 0x0013ff0f, EdsImageQuality_LJN = 0x0012ff0f,
            EdsImageQuality_MJF = 0x0113ff0f, EdsImageQuality_MJN = 0x0112ff0f,
            EdsImageQuality_SJF = 0x0213ff0f, EdsImageQuality_SJN = 0x0212ff0f,
            EdsImageQuality_LR = 0x0064ff0f, EdsImageQuality_LRLJF = 0x00640013, EdsImageQuality_LRLJN = 0x00640012,
            EdsImageQuality_LRMJF = 0x00640113, EdsImageQuality_LRMJN = 0x00640112,
            EdsImageQuality_LRSJF = 0x00640213, EdsImageQuality_LRSJN = 0x00640212,
            EdsImageQuality_SR = 0x0264ff0f, EdsImageQuality_SRLJF = 0x02640013, EdsImageQuality_SRLJN = 0x02640012,
            EdsImageQuality_SRMJF = 0x02640113, EdsImageQuality_SRMJN = 0x02640112
        }

        public delegate uint EdsProgressCallback(uint inPercent, IntPtr inContext, ref bool outCancel);
        public delegate uint EdsCameraAddedHandler(IntPtr inContext);
        public delegate uint EdsPropertyEventHandler(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext);
        public delegate uint EdsObjectEventHandler(uint inEvent, IntPtr inRef, IntPtr inContext);
        public delegate uint EdsStateEventHandler(uint inEvent, uint inParameter, IntPtr inContext);

        public struct EdsPoint { public int x; public int y; }
        public struct EdsRect { public int x; public int y; public int width; public int height; }
        public struct EdsSize { public int width; public int height; }
        public struct EdsDeviceInfo
        {
            public string szPortName;
            public string szDeviceDescription;
            public uint DeviceSubType;
            public uint reserved;
        }
        public struct EdsDirectoryItemInfo
        {
            public uint Size;
            public int isFolder;
            public uint GroupID;
            public uint Option;
            public string szFileName;
            public uint format;
            public uint dateTime;
        }
        public struct EdsImageInfo
        {
            public uint Width;
            public uint Height;
            public uint NumOfComponents;
            public uint ComponentDepth;
            public EdsRect EffectiveRect;
        }
        public struct EdsPropertyDesc
        {
            public int Form;
            public uint Access;
            public int NumElements;
            public int[] PropDesc;
        }

        // ---- the simulation ----
        class SimCamera
        {
            public int Index;
            public bool Session;
            public EdsPropertyEventHandler PropertyHandler;
            public EdsObjectEventHandler ObjectHandler;
            public EdsStateEventHandler StateHandler;
            public IntPtr PropertyContext, ObjectContext, StateContext;
            public Dictionary<uint, uint> Props = new Dictionary<uint, uint> {
                { PropID_BatteryLevel, 80 }, { PropID_SaveTo, (uint)EdsSaveTo.Camera },
                { PropID_ImageQuality, (uint)ImageQuality.EdsImageQuality_LJF }, { PropID_WhiteBalance, 0 },
                { PropID_AEMode, 3 }, { PropID_ISOSpeed, 0x48 }, { PropID_MeteringMode, 3 }, { PropID_Av, 0x30 },
                { PropID_Tv, 0x60 }, { PropID_ExposureCompensation, 0 }, { PropID_Evf_OutputDevice, 1 }, { PropID_Evf_Mode, 1 } };
        }
        class SimList { public int Count; }
        class SimItem { public string Name; public byte[] Data; }
        class SimStream
        {
            public Stream Data;
            public IntPtr Pointer;
            public EdsProgressCallback Progress;
            public IntPtr ProgressContext;
        }
        class SimImage { public Bitmap Picture; }
        class SimEvfImage { public SimStream Stream; }

        static readonly object sync = new object();
        static readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object>();
        static readonly List<IntPtr> cameras = new List<IntPtr>();
        static readonly BlockingCollection<Action> events = new BlockingCollection<Action>();
        static Thread eventThread;
        static string sceneFolder;
        static int shotCount;

        static readonly Dictionary<uint, int[]> descriptions = new Dictionary<uint, int[]> {
            { PropID_AEMode, new[] { 0, 1, 2, 3 } },
            { PropID_Tv, new[] { 0x48, 0x4B, 0x50, 0x53, 0x55, 0x58, 0x5B, 0x5D, 0x60, 0x63, 0x65, 0x68, 0x6B, 0x6D, 0x70 } },
            { PropID_Av, new[] { 0x20, 0x23, 0x25, 0x28, 0x2B, 0x2D, 0x30, 0x33, 0x35, 0x38, 0x3B, 0x3D, 0x40, 0x45, 0x48 } },
            { PropID_ISOSpeed, new[] { 0, 0x48, 0x50, 0x58, 0x60, 0x68, 0x70 } },
            { PropID_ExposureCompensation, new[] { 0x10, 0x0D, 0x0B, 0x08, 0x05, 0x03, 0x00, 0xFD, 0xFB, 0xF8, 0xF5, 0xF3, 0xF0 } },
            { PropID_WhiteBalance, new[] { 0, 1, 2, 3, 4, 5, 8, 9 } },
            { PropID_MeteringMode, new[] { 1, 3, 4, 5 } },
            { PropID_ImageQuality, new[] { 0x0013ff0f, 0x0012ff0f, 0x0113ff0f, 0x0112ff0f, 0x0213ff0f, 0x0212ff0f, 0x0064ff0f, 0x00640013 } } };

        static IntPtr NewHandle(object o)
        {
            IntPtr h = Marshal.AllocHGlobal(16);
            lock (sync) handles[h] = o;
            return h;
        }

        static T Get<T>(IntPtr h) where T : class
        {
            object o;
            lock (sync) handles.TryGetValue(h, out o);
            return o as T;
        }

        static int CameraCountSetting()
        {
            int n;
            return int.TryParse(Environment.GetEnvironmentVariable("EDSDK_SIM_CAMERAS"), out n) && n >= 0 ? n : 2;
        }

        // Camera events are raised one after another on the SDK's own thread.
        static void Post(Action a)
        {
            lock (sync)
            {
                if (eventThread == null)
                {
                    eventThread = new Thread(() => { foreach (Action e in events.GetConsumingEnumerable()) e(); });
                    eventThread.Name = "EDSDK events";
                    eventThread.IsBackground = true;
                    eventThread.Start();
                }
            }
            events.Add(a);
        }

        static byte[] Jpeg(Bitmap bmp)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        // What the camera sees: the scene image that the next shot takes, drawn at the given size.
        static Bitmap View(SimCamera cam, int width, int height, string caption)
        {
            string scene = Environment.GetEnvironmentVariable("EDSDK_SIM_SCENE");
            string[] files = new string[0];
            lock (sync)
            {
                if (scene != sceneFolder)
                {
                    sceneFolder = scene;
                    shotCount = 0;
                }
                if (!string.IsNullOrEmpty(scene) && Directory.Exists(scene))
                {
                    files = Directory.GetFiles(scene);
                    Array.Sort(files, StringComparer.Ordinal);
                }
                if (files.Length > 0)
                    scene = files[shotCount % files.Length];
            }
            if (files.Length > 0)
            {
                using (Image img = Image.FromFile(scene))
                {
                    if (width <= 0)
                        return new Bitmap(img);
                    Bitmap frame = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(frame))
                        g.DrawImage(img, 0, 0, width, height);
                    return frame;
                }
            }
            Bitmap plain = new Bitmap(width > 0 ? width : 1600, width > 0 ? height : 1200);
            using (Graphics g = Graphics.FromImage(plain))
            using (Font font = new Font(FontFamily.GenericSansSerif, plain.Height / 20f))
            {
                g.Clear(cam.Index % 2 == 0 ? Color.LightSteelBlue : Color.Wheat);
                g.DrawString("Canon EOS Simulated " + (cam.Index + 1) + "\n" + caption + "\n" + DateTime.Now.ToString("HH:mm:ss.fff"), font, Brushes.Black, 20, 20);
            }
            return plain;
        }

        static void RaiseProperty(SimCamera cam, uint ev, uint id)
        {
            EdsPropertyEventHandler h = cam.PropertyHandler;
            IntPtr ctx = cam.PropertyContext;
            if (h != null)
                Post(() => h(ev, id, 0, ctx));
        }

        static void TakePicture(SimCamera cam)
        {
            int shot;
            lock (sync) shot = shotCount;
            byte[] data;
            using (Bitmap bmp = View(cam, 0, 0, "shot " + (shot + 1)))
                data = Jpeg(bmp);
            lock (sync) shotCount++;
            IntPtr item = NewHandle(new SimItem { Name = string.Format("IMG_{0:0000}.JPG", shot % 9999 + 1), Data = data });
            EdsObjectEventHandler h = cam.ObjectHandler;
            IntPtr ctx = cam.ObjectContext;
            bool host = (cam.Props[PropID_SaveTo] & (uint)EdsSaveTo.Host) != 0;
            Post(() =>
            {
                Thread.Sleep(50);
                if (h != null)
                    h(host ? ObjectEvent_DirItemRequestTransfer : ObjectEvent_DirItemCreated, item, ctx);
            });
        }

        static uint Report(SimStream s, uint percent)
        {
            bool cancel = false;
            if (s.Progress != null)
                s.Progress(percent, s.ProgressContext, ref cancel);
            return EDS_ERR_OK;
        }

        // ---- functions ----
        public static uint EdsInitializeSDK() { return EDS_ERR_OK; }
        public static uint EdsTerminateSDK() { return EDS_ERR_OK; }

        public static uint EdsGetCameraList(out IntPtr outCameraListRef)
        {
            outCameraListRef = NewHandle(new SimList { Count = CameraCountSetting() });
            return EDS_ERR_OK;
        }

        public static uint EdsGetChildCount(IntPtr inRef, out int outCount)
        {
            SimList list = Get<SimList>(inRef);
            outCount = list != null ? list.Count : 0;
            return list != null ? EDS_ERR_OK : EDS_ERR_INVALID_HANDLE;
        }

        public static uint EdsGetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
        {
            outRef = IntPtr.Zero;
            SimList list = Get<SimList>(inRef);
            if (list == null)
                return EDS_ERR_INVALID_HANDLE;
            if (inIndex < 0 || inIndex >= list.Count)
                return EDS_ERR_INVALID_INDEX;
            lock (sync)
            {
                while (cameras.Count <= inIndex)
                    cameras.Add(IntPtr.Zero);
                if (cameras[inIndex] == IntPtr.Zero)
                {
                    IntPtr h = Marshal.AllocHGlobal(16);
                    handles[h] = new SimCamera { Index = inIndex };
                    cameras[inIndex] = h;
                }
                outRef = cameras[inIndex];
            }
            return EDS_ERR_OK;
        }

        public static uint EdsGetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo)
        {
            outDeviceInfo = new EdsDeviceInfo();
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            outDeviceInfo.szPortName = "SIM" + (cam.Index + 1);
            outDeviceInfo.szDeviceDescription = "Canon EOS Simulated " + (cam.Index + 1);
            outDeviceInfo.DeviceSubType = 1;
            return EDS_ERR_OK;
        }

        public static uint EdsRelease(IntPtr inRef)
        {
            object o;
            lock (sync)
            {
                if (!handles.TryGetValue(inRef, out o))
                    return EDS_ERR_INVALID_HANDLE;
                if (o is SimCamera)
                    return EDS_ERR_OK;
                handles.Remove(inRef);
            }
            SimStream s = o as SimStream;
            if (s != null)
            {
                s.Data.Dispose();
                if (s.Pointer != IntPtr.Zero)
                    Marshal.FreeHGlobal(s.Pointer);
            }
            if (o is SimImage && ((SimImage)o).Picture != null)
                ((SimImage)o).Picture.Dispose();
            Marshal.FreeHGlobal(inRef);
            return EDS_ERR_OK;
        }

        public static uint EdsOpenSession(IntPtr inCameraRef)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            cam.Session = true;
            return EDS_ERR_OK;
        }

        public static uint EdsCloseSession(IntPtr inCameraRef)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            lock (sync)
            {
                cam.Session = false;
                cam.Props[PropID_Evf_OutputDevice] &= ~2u;
            }
            return EDS_ERR_OK;
        }

        public static uint EdsSetPropertyEventHandler(IntPtr inCameraRef, uint inEvent, EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            cam.PropertyHandler = inPropertyEventHandler;
            cam.PropertyContext = inContext;
            return EDS_ERR_OK;
        }

        public static uint EdsSetObjectEventHandler(IntPtr inCameraRef, uint inEvent, EdsObjectEventHandler inObjectEventHandler, IntPtr inContext)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            cam.ObjectHandler = inObjectEventHandler;
            cam.ObjectContext = inContext;
            return EDS_ERR_OK;
        }

        public static uint EdsSetCameraStateEventHandler(IntPtr inCameraRef, uint inEvent, EdsStateEventHandler inStateEventHandler, IntPtr inContext)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            cam.StateHandler = inStateEventHandler;
            cam.StateContext = inContext;
            return EDS_ERR_OK;
        }

        public static uint EdsSendCommand(IntPtr inCameraRef, uint inCommand, int inParam)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            if (!cam.Session)
                return EDS_ERR_SESSION_NOT_OPEN;
            // PressShutterButton: 1 is a half press (focus only), 3 a full press.
            if (inCommand == CameraCommand_TakePicture || (inCommand == CameraCommand_PressShutterButton && (inParam & 0xFFFF) == 3))
                TakePicture(cam);
            return EDS_ERR_OK;
        }

        public static uint EdsSendStatusCommand(IntPtr inCameraRef, uint inCameraState, int inParam)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            return cam.Session ? EDS_ERR_OK : EDS_ERR_SESSION_NOT_OPEN;
        }

        public static uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out uint outPropertyData)
        {
            outPropertyData = 0;
            SimCamera cam = Get<SimCamera>(inRef);
            if (cam == null)
                return Get<object>(inRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_NOT_SUPPORTED;
            if (!cam.Session)
                return EDS_ERR_SESSION_NOT_OPEN;
            lock (sync)
                return cam.Props.TryGetValue(inPropertyID, out outPropertyData) ? EDS_ERR_OK : EDS_ERR_NOT_SUPPORTED;
        }

        public static uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData)
        {
            uint value;
            uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, out value);
            if (err == EDS_ERR_OK && outPropertyData != IntPtr.Zero && inPropertySize >= 4)
                Marshal.WriteInt32(outPropertyData, unchecked((int)value));
            return err;
        }

        public static uint EdsSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, object inPropertyData)
        {
            SimCamera cam = Get<SimCamera>(inRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            if (!cam.Session)
                return EDS_ERR_SESSION_NOT_OPEN;
            lock (sync)
            {
                if (!cam.Props.ContainsKey(inPropertyID))
                    return EDS_ERR_NOT_SUPPORTED;
                cam.Props[inPropertyID] = inPropertyData is int ? unchecked((uint)(int)inPropertyData) : Convert.ToUInt32(inPropertyData);
            }
            RaiseProperty(cam, PropertyEvent_PropertyChanged, inPropertyID);
            return EDS_ERR_OK;
        }

        public static uint EdsGetPropertyDesc(IntPtr inRef, uint inPropertyID, out EdsPropertyDesc outPropertyDesc)
        {
            outPropertyDesc = new EdsPropertyDesc { PropDesc = new int[128] };
            SimCamera cam = Get<SimCamera>(inRef);
            if (cam == null)
                return EDS_ERR_INVALID_HANDLE;
            if (!cam.Session)
                return EDS_ERR_SESSION_NOT_OPEN;
            int[] list;
            if (descriptions.TryGetValue(inPropertyID, out list))
            {
                list.CopyTo(outPropertyDesc.PropDesc, 0);
                outPropertyDesc.NumElements = list.Length;
            }
            return EDS_ERR_OK;
        }

        public static uint EdsGetDirectoryItemInfo(IntPtr inDirItemRef, out EdsDirectoryItemInfo outDirItemInfo)
        {
            outDirItemInfo = new EdsDirectoryItemInfo();
            SimItem item = Get<SimItem>(inDirItemRef);
            if (item == null)
                return EDS_ERR_INVALID_HANDLE;
            outDirItemInfo.Size = (uint)item.Data.Length;
            outDirItemInfo.szFileName = item.Name;
            outDirItemInfo.format = 0x3801;
            return EDS_ERR_OK;
        }

        public static uint EdsDownload(IntPtr inDirItemRef, uint inReadSize, IntPtr outStream)
        {
            SimItem item = Get<SimItem>(inDirItemRef);
            SimStream s = Get<SimStream>(outStream);
            if (item == null || s == null)
                return EDS_ERR_INVALID_HANDLE;
            int size = (int)Math.Min(inReadSize, (uint)item.Data.Length);
            Report(s, 0);
            for (int part = 1; part <= 10; part++)
            {
                int from = size * (part - 1) / 10;
                s.Data.Write(item.Data, from, size * part / 10 - from);
                Thread.Sleep(5);
                Report(s, (uint)(part * 10));
            }
            s.Data.Flush();
            return EDS_ERR_OK;
        }

        public static uint EdsDownloadComplete(IntPtr inDirItemRef)
        {
            return Get<SimItem>(inDirItemRef) != null ? EDS_ERR_OK : EDS_ERR_INVALID_HANDLE;
        }

        public static uint EdsCreateFileStream(string inFileName, EdsFileCreateDisposition inCreateDisposition, EdsAccess inDesiredAccess, out IntPtr outStream)
        {
            outStream = IntPtr.Zero;
            FileMode[] modes = { FileMode.CreateNew, FileMode.Create, FileMode.Open, FileMode.OpenOrCreate, FileMode.Truncate };
            FileAccess access = inDesiredAccess == EdsAccess.Read ? FileAccess.Read : inDesiredAccess == EdsAccess.Write ? FileAccess.Write : FileAccess.ReadWrite;
            try
            {
                outStream = NewHandle(new SimStream { Data = new FileStream(inFileName, modes[(int)inCreateDisposition], access) });
                return EDS_ERR_OK;
            }
            catch (FileNotFoundException) { return EDS_ERR_FILE_NOT_FOUND; }
            catch (DirectoryNotFoundException) { return EDS_ERR_FILE_NOT_FOUND; }
            catch (Exception) { return EDS_ERR_FILE_OPEN_ERROR; }
        }

        public static uint EdsCreateMemoryStream(uint inBufferSize, out IntPtr outStream)
        {
            outStream = NewHandle(new SimStream { Data = new MemoryStream((int)inBufferSize) });
            return EDS_ERR_OK;
        }

        public static uint EdsGetPointer(IntPtr inStream, out IntPtr outPointer)
        {
            outPointer = IntPtr.Zero;
            SimStream s = Get<SimStream>(inStream);
            if (s == null)
                return EDS_ERR_INVALID_HANDLE;
            MemoryStream ms = s.Data as MemoryStream;
            if (ms == null)
                return EDS_ERR_NOT_SUPPORTED;
            byte[] data = ms.ToArray();
            if (s.Pointer != IntPtr.Zero)
                Marshal.FreeHGlobal(s.Pointer);
            s.Pointer = Marshal.AllocHGlobal(Math.Max(data.Length, 1));
            Marshal.Copy(data, 0, s.Pointer, data.Length);
            outPointer = s.Pointer;
            return EDS_ERR_OK;
        }

        public static uint EdsGetLength(IntPtr inStream, out uint outLength)
        {
            SimStream s = Get<SimStream>(inStream);
            outLength = s != null ? (uint)s.Data.Length : 0;
            return s != null ? EDS_ERR_OK : EDS_ERR_INVALID_HANDLE;
        }

        public static uint EdsSetProgressCallback(IntPtr inRef, EdsProgressCallback inProgressFunc, EdsProgressOption inProgressOption, IntPtr inContext)
        {
            SimStream s = Get<SimStream>(inRef);
            if (s == null)
                return EDS_ERR_INVALID_HANDLE;
            s.Progress = inProgressOption == EdsProgressOption.NoReport ? null : inProgressFunc;
            s.ProgressContext = inContext;
            return EDS_ERR_OK;
        }

        // Decodes the whole stream at once; an empty stream gives an empty image.
        public static uint EdsCreateImageRef(IntPtr inStream, out IntPtr outImageRef)
        {
            outImageRef = IntPtr.Zero;
            SimStream s = Get<SimStream>(inStream);
            if (s == null)
                return EDS_ERR_INVALID_HANDLE;
            Bitmap picture = null;
            if (s.Data.Length > 0)
            {
                MemoryStream copy = new MemoryStream();
                s.Data.Position = 0;
                s.Data.CopyTo(copy);
                try
                {
                    using (Image img = Image.FromStream(copy))
                        picture = new Bitmap(img);
                }
                catch (ArgumentException)
                {
                    return EDS_ERR_NOT_SUPPORTED;
                }
            }
            outImageRef = NewHandle(new SimImage { Picture = picture });
            return EDS_ERR_OK;
        }

        public static uint EdsGetImageInfo(IntPtr inImageRef, EdsImageSource inImageSource, out EdsImageInfo outImageInfo)
        {
            outImageInfo = new EdsImageInfo();
            SimImage img = Get<SimImage>(inImageRef);
            if (img == null)
                return EDS_ERR_INVALID_HANDLE;
            if (img.Picture == null)
                return EDS_ERR_OBJECT_NOTREADY;
            outImageInfo.Width = (uint)img.Picture.Width;
            outImageInfo.Height = (uint)img.Picture.Height;
            outImageInfo.NumOfComponents = 3;
            outImageInfo.ComponentDepth = 8;
            outImageInfo.EffectiveRect = new EdsRect { width = img.Picture.Width, height = img.Picture.Height };
            return EDS_ERR_OK;
        }

        // Writes the source rectangle scaled to inDstSize as packed R,G,B bytes, rows without padding.
        public static uint EdsGetImage(IntPtr inImageRef, EdsImageSource inImageSource, EdsTargetImageType inImageType, EdsRect inSrcRect, EdsSize inDstSize, IntPtr outStreamRef)
        {
            SimImage img = Get<SimImage>(inImageRef);
            SimStream s = Get<SimStream>(outStreamRef);
            if (img == null || s == null)
                return EDS_ERR_INVALID_HANDLE;
            if (inImageType != EdsTargetImageType.RGB)
                return EDS_ERR_NOT_SUPPORTED;
            if (img.Picture == null || inDstSize.width <= 0 || inDstSize.height <= 0)
                return EDS_ERR_INVALID_PARAMETER;
            using (Bitmap dst = new Bitmap(inDstSize.width, inDstSize.height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(dst))
                    g.DrawImage(img.Picture, new Rectangle(0, 0, dst.Width, dst.Height),
                        new Rectangle(inSrcRect.x, inSrcRect.y, inSrcRect.width, inSrcRect.height), GraphicsUnit.Pixel);
                BitmapData bits = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[bits.Stride];
                for (int y = 0; y < dst.Height; y++)
                {
                    Marshal.Copy(bits.Scan0 + y * bits.Stride, row, 0, bits.Stride);
                    for (int x = 0; x < dst.Width; x++)
                    {
                        byte b = row[x * 3];
                        row[x * 3] = row[x * 3 + 2];
                        row[x * 3 + 2] = b;
                    }
                    s.Data.Write(row, 0, dst.Width * 3);
                }
                dst.UnlockBits(bits);
            }
            return Report(s, 100);
        }

        public static uint EdsCreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef)
        {
            outEvfImageRef = IntPtr.Zero;
            SimStream s = Get<SimStream>(inStreamRef);
            if (s == null)
                return EDS_ERR_INVALID_HANDLE;
            outEvfImageRef = NewHandle(new SimEvfImage { Stream = s });
            return EDS_ERR_OK;
        }

        // A 640x424 live-view JPEG of what the camera sees, while the PC is an output device.
        public static uint EdsDownloadEvfImage(IntPtr inCameraRef, IntPtr inEvfImageRef)
        {
            SimCamera cam = Get<SimCamera>(inCameraRef);
            SimEvfImage evf = Get<SimEvfImage>(inEvfImageRef);
            if (cam == null || evf == null)
                return EDS_ERR_INVALID_HANDLE;
            if (!cam.Session)
                return EDS_ERR_SESSION_NOT_OPEN;
            lock (sync)
            {
                if ((cam.Props[PropID_Evf_OutputDevice] & 2) == 0)
                    return EDS_ERR_OBJECT_NOTREADY;
            }
            byte[] data;
            using (Bitmap frame = View(cam, 640, 424, "live view"))
                data = Jpeg(frame);
            evf.Stream.Data.SetLength(0);
            evf.Stream.Data.Write(data, 0, data.Length);
            return EDS_ERR_OK;
        }
    }
}
