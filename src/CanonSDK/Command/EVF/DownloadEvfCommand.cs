/*
 * Fetches one live-view frame from the camera into an SDK memory stream, decodes it into a bitmap,
 * saves it to FullSizeLiveView.jpg and passes it to model observers. Nothing is done when the
 * model's EVF output device lacks the PC bit. Execute returns false when the camera is not ready
 * or busy. It returns true otherwise, and errors other than those two are sent as Error
 * notifications.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CanonSDK.Command.EVF
{
    public class DownloadEvfCommand : Command
    {
        private const uint EvfOutputDevicePC = 2;
        private const uint EvfZoomPositionPropertyId = 0x508;

        private string evfFilename;

        public DownloadEvfCommand(Camera.CameraModel model)
            : base(model)
        {
            evfFilename = "\\evf.jpg";
        }
        public DownloadEvfCommand(Camera.CameraModel model,String Filename)
            : base(model)
        {
            evfFilename = "\\evf.jpg";
            evfFilename = Filename;
        }


        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;
            
            IntPtr stream = new IntPtr();
            IntPtr image = new IntPtr();
            IntPtr evfImage = new IntPtr();
            uint length = 0;
            // The bitwise AND tests only the PC bit, so e.g. a device value of 3 continues, while
            // 1 returns true at once without downloading.
            if ((model.getEvfOutputDevice() & EvfOutputDevicePC) == 0 )
                return true;
            
            // The stream starts with length zero, and its actual size is read back with
            // EdsGetLength after the download.
            err = EDSDK.EdsCreateMemoryStream(length, out stream);
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The image ref and the EVF image ref are both created on the same stream, so the
                // frame that EdsDownloadEvfImage fetches is later read from that stream.
                err = EDSDK.EdsCreateImageRef(stream, out image);
            }
            else
            {
                MessageBox.Show("CreateFile Failed. Error:" + err + "");
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsCreateEvfImageRef(stream, out evfImage);
            }
            else
            {
                MessageBox.Show("CreateImageRef Failed. Error:" + err + "");
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsDownloadEvfImage(model.getCameraObject(), evfImage);
            }
            else
            {
                MessageBox.Show("CreateEvfImageRef Failed. Error:" + err + "");
            }
            if (err == EDSDK.EDS_ERR_OK)
            {

                uint Width = 0;
                IntPtr size = new IntPtr();
                EDSDK.EdsGetPropertyData(image, EvfZoomPositionPropertyId, 0, out Width);
                EDSDK.EdsGetPropertyData(image, EvfZoomPositionPropertyId, 0, Marshal.SizeOf(size), size);
            }

            // This 100x100 bitmap stays as the result if decoding throws, so observers still
            // receive a bitmap in that case.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(100, 100);


            IntPtr data = new IntPtr();
            // This copy runs whether or not the earlier steps succeeded. The SDK's length and raw
            // pointer are copied into a managed array and then into a MemoryStream for decoding.
            EDSDK.EdsGetLength(stream, out length);
            EDSDK.EdsGetPointer(stream, out data);
            Byte[] arr = new Byte[length];
            System.IO.Stream evfStream = new System.IO.MemoryStream((int)length);

            Marshal.Copy(data, arr, 0, (int)length);
            evfStream.Write(arr, 0, (int)length);

            try
            {
                System.Drawing.Image img = System.Drawing.Image.FromStream(evfStream);
                bmp = new System.Drawing.Bitmap(img);

                // The relative path resolves against the working directory, and each frame
                // replaces the previous file.
                bmp.Save("FullSizeLiveView.jpg");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            
            EDSDK.EdsRelease(stream);
            stream = new IntPtr();

            EDSDK.EdsRelease(evfImage);
            evfImage = new IntPtr();
            if (err == EDSDK.EDS_ERR_OK)
            {
                model.notifyObservers(commandName.EvfDataChanged, 0, bmp);
            }
            // A not-ready camera returns false with no notification, a busy camera sends Warning
            // and then returns false, and any other error sends Error and falls through to return
            // true.
            if (err != EDSDK.EDS_ERR_OK)
            {
                if (err == EDSDK.EDS_ERR_OBJECT_NOTREADY)
                {
                    return false;
                }

                if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    model.notifyObservers(commandName.Warning, (int)err);
                    return false;
                }
                model.notifyObservers(commandName.Error, (int)err);
            }
            return true;

        }
    }
}
