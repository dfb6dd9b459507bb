/*
 * Downloads one camera directory item to a local file and reports progress and outcome as observer
 * messages. execute reads the item info, appends the camera file's extension to fileName, creates
 * the file, registers ProgressFunc, downloads, marks the download complete, then releases the item
 * and stream handles. StartDownload and Progress messages go through CameraControl.model, while
 * Completed or the error go through the model given to the constructor.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using CanonSDK;
using CanonSDK.Camera;

namespace CanonSDK.Command
{
    public class DownloadImagesCommand : Command
    {
        private IntPtr directoryItem;
        public EDSDK.EdsProgressCallback inProgressCallback;

        public String fileName = "";

        /// <summary>
        /// This constructor sets no directory item; only the three-argument one does.
        /// </summary>
        public DownloadImagesCommand(CameraModel inModel) : base(inModel)
        {
            fileName = "";
            inProgressCallback = new EDSDK.EdsProgressCallback(ProgressFunc);
            fileName = "";
        }
        /// <summary>
        /// From here the command owns dirItem: execute and the finalizer release it.
        /// </summary>
        public DownloadImagesCommand(CameraModel inModel, IntPtr dirItem, string FileName) : base(inModel)
        {
            fileName = "";
            inProgressCallback = new EDSDK.EdsProgressCallback(ProgressFunc);
            directoryItem = dirItem;
            fileName = FileName;
        }
        public override bool execute()
        { 
            uint err = 0;
            // Download image
            IntPtr stream = IntPtr.Zero;
            EDSDK.EdsDirectoryItemInfo dirItemInfo = new EDSDK.EdsDirectoryItemInfo();
            err = EDSDK.EdsGetDirectoryItemInfo(directoryItem, out dirItemInfo);

            if (err == EDSDK.EDS_ERR_OK)
            {
                CameraControl.model.notifyObservers(commandName.StartDownload, 0);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                FileInfo info = new FileInfo(dirItemInfo.szFileName);
                string extension = info.Extension;

                CameraControl.fileExtension = extension;
                // Example: fileName C:\shots\img with camera file IMG_0001.JPG gives
                // C:\shots\img.JPG; CreateAlways overwrites an existing file. The extension is
                // also stored in CameraControl.fileExtension.
                fileName += extension;
                err = EDSDK.EdsCreateFileStream(fileName,
                    EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // refer the current instance as the context in progress handler
                GCHandle handleRef = GCHandle.Alloc(this);
                // A GCHandle to this command is passed as the callback context; ProgressFunc
                // ignores it and reports through CameraControl.model.
                err = EDSDK.EdsSetProgressCallback(stream, inProgressCallback, EDSDK.EdsProgressOption.Periodically, (IntPtr)handleRef);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Writes dirItemInfo.Size bytes to the stream; EdsDownloadComplete follows only on
                // success.
                err = EDSDK.EdsDownload(directoryItem, dirItemInfo.Size, stream);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsDownloadComplete(directoryItem);
            }
            // The release results are reported only when the earlier steps succeeded.
            uint releaseItemErr = EDSDK.EdsRelease(directoryItem);
            directoryItem = IntPtr.Zero;
            uint releaseStreamErr = EDSDK.EdsRelease(stream);
            stream = IntPtr.Zero;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = (releaseItemErr != EDSDK.EDS_ERR_OK) ? releaseItemErr : releaseStreamErr;
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                model.notifyObservers(commandName.Completed, 0);
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                // Failure sends message 1 with the SDK error code as data.
                model.notifyObservers(1, (int)err);
            }

            // Always true; success or failure is visible only through the observer messages.
            return true;
        }

        ~DownloadImagesCommand()
        {
            // execute zeroes directoryItem after releasing it, so after a run this releases a zero
            // handle.
            EDSDK.EdsRelease(this.directoryItem);
            this.directoryItem = IntPtr.Zero;
        }
        /// <summary>
        /// 프로그래스바를 갱신
        /// </summary>
        /// <param name="inPercent"> 프로그래스바</param>
        /// <param name="inContext">보관 장소</param>
        /// <param name="outCancel"> 파일 캔슬</param>
        /// <returns></returns>
        public static uint ProgressFunc(uint inPercent, IntPtr inContext, ref bool outCancel)
        {
            // Forwards the SDK's percent; outCancel is never set, so progress reporting never
            // cancels the transfer.
            CameraControl.model.notifyObservers(commandName.Progress, (int)inPercent);
            return EDSDK.EDS_ERR_OK;
        }


    }
}
