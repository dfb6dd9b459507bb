/*
 * Downloads one directory item from the camera into a local file through a chain of SDK calls,
 * where each step runs only if every earlier step returned EDS_ERR_OK. Observers hear of the
 * start, periodic progress, completion or the error code. Start and progress go through the static
 * CameraControl.model, while completion and errors go through the inherited model field. Execute
 * always returns true, so the outcome reaches callers only through these notifications.
 */
using System;
using System.IO;

using System.Runtime.InteropServices;

namespace CanonSDK.Command
{
    public class DownloadCommand : Command
    {
        private IntPtr directoryItem;
        public EDSDK.EdsProgressCallback inProgressCallback;
        public String fileName;
        public DownloadCommand(Camera.CameraModel inModel, IntPtr dirItem, String FileName) : base(inModel) 
        {
            fileName = ""; 
            // The delegate is kept in a field so it stays reachable while the SDK calls it back
            // during the download.
            inProgressCallback = new EDSDK.EdsProgressCallback(ProgressFunc);
            directoryItem =  dirItem;
            fileName = FileName;
        }
        public override bool execute()
        {
            uint err = 0;
            IntPtr stream = new IntPtr();
            EDSDK.EdsDirectoryItemInfo dirItemInfo = new EDSDK.EdsDirectoryItemInfo();

            //Notification of the start of download.

            err = EDSDK.EdsGetDirectoryItemInfo(directoryItem, out dirItemInfo);
            if (err == EDSDK.EDS_ERR_OK)
            {
                CameraControl.model.notifyObservers(commandName.StartDownload, 0);
                
            }
            //Get file stream
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The camera-side extension is appended to the caller's base name, e.g. base
                // C:\shot plus IMG_0001.CR2 gives C:\shot.CR2, and it is also stored in
                // CameraControl.fileExtension.
                FileInfo asInfo = new FileInfo(dirItemInfo.szFileName);
                String ext =  asInfo.Extension;
                CameraControl.fileExtension = ext;
                fileName += ext;
                err = EDSDK.EdsCreateFileStream(
                    fileName,
                    EDSDK.EdsFileCreateDisposition.CreateAlways,
                    EDSDK.EdsAccess.ReadWrite,
                    out stream);
            }
            //Set Progress
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The handle to this command is passed as the callback context, but ProgressFunc
                // does not read it.
                GCHandle gch = GCHandle.Alloc(this);
                err = EDSDK.EdsSetProgressCallback(
                    stream,
                    inProgressCallback,
                    EDSDK.EdsProgressOption.Periodically,
                    (IntPtr)gch);

            }


            //Download
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsDownload(
                    directoryItem,
                    dirItemInfo.Size,
                    stream);

            }

            //Completion of download
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsDownloadComplete(directoryItem);
            }

            //Release Item
            uint releaseErr = EDSDK.EdsRelease(directoryItem);
            if (err == EDSDK.EDS_ERR_OK) err = releaseErr;

            // Clearing the handle leaves the finalizer a zero pointer rather than the already
            // released item.
            directoryItem = new IntPtr();
            //Release Stream
            releaseErr = EDSDK.EdsRelease(stream);
            if (err == EDSDK.EDS_ERR_OK) err = releaseErr;
            stream = new IntPtr();

            if (err == EDSDK.EDS_ERR_OK)
            {
                model.notifyObservers(commandName.Completed, 0);
                
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                // A failure is reported with event code 1 and the SDK error as the value.
                model.notifyObservers(1, (int)err);
            }

            return true;
        }

        /// <summary>
        /// Releases the directory item if execute never ran and so never cleared it.
        /// </summary>
        ~DownloadCommand()
        {
            EDSDK.EdsRelease(directoryItem);
            directoryItem = new IntPtr();
        }

        /// <summary>
        /// Matches the EdsProgressCallback signature and forwards the percentage, e.g. 40, as a
        /// Progress notification. It never sets outCancel, so the download is not cancelled from
        /// here.
        /// </summary>
        public static uint ProgressFunc(uint inPercent, IntPtr inContext, ref bool outCancel)
        {
            CameraControl.model.notifyObservers(commandName.Progress, (int)inPercent);
            return EDSDK.EDS_ERR_OK;
        }
   
    }
}
