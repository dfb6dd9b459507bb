/*
 * Each static callback reads the shared CameraControl.model and CameraControl.controller on every
 * call. Events that arrive while either one is null are dropped, apart from the release of object
 * references. Property changes go straight to observers. Work that talks to the camera, such as
 * reading a property description or downloading a picture, is posted to the controller's worker
 * instead of being done inside the callback. Every handler returns EDS_ERR_OK whatever happened.
 */
using System;
using CanonSDK.Command;

namespace CanonSDK.Camera
{
    /// <summary>
    /// Receives the camera's events on the SDK's thread and hands them to CameraControl's model and
    /// controller (the handlers are registered without a context).
    /// </summary>
    public class CameraEventListener
    {
        public static uint handlePropertyEvent(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext)
        {
            // Both fields are read once into locals, so the null check and the later use see the
            // same objects.
            CameraModel model = CameraControl.model;
            CameraController controller = CameraControl.controller;
            if (model != null && controller != null)
            {
                switch (inEvent)
                {
                    case EDSDK.PropertyEvent_PropertyChanged:
                        model.notifyObservers(commandName.UpdateProperty, (int)inPropertyID);
                        break;
                    case EDSDK.PropertyEvent_PropertyDescChanged:
                        // Queued instead of run here, so the callback returns at once while the
                        // worker fetches the new allowed values.
                        controller.postCommand(new GetPropertyDescCommand(model, (int)inPropertyID));
                        break;
                }
            }
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// A picture that the camera asks to transfer is downloaded to CameraControl.FileName; the
        /// other items are released.
        /// </summary>
        public static uint handleObjectEvent(uint inEvent, IntPtr inRef, IntPtr inContext)
        {
            CameraModel model = CameraControl.model;
            CameraController controller = CameraControl.controller;
            if (inEvent == EDSDK.ObjectEvent_DirItemRequestTransfer && model != null && controller != null)
            {
                // The item reference goes to DownloadCommand and is not released here.
                controller.postCommand(new DownloadCommand(model, inRef, CameraControl.FileName));
            }
            else if (inRef != IntPtr.Zero)
            {
                // Every other non-null reference is released here, including a transfer request
                // that arrives while model or controller is null.
                EDSDK.EdsRelease(inRef);
            }
            return EDSDK.EDS_ERR_OK;
        }

        public static uint handleStateEvent(uint inEvent, uint inParameter, IntPtr inContext)
        {
            CameraModel model = CameraControl.model;
            if (model != null)
            {
                // A shutdown reaches observers as Close with data 0, and an error passes the SDK's
                // parameter on as data. Other state events are ignored.
                switch (inEvent)
                {
                    case EDSDK.StateEvent_ShutDown:
                        model.notifyObservers(commandName.Close, 0);
                        break;
                    case EDSDK.StateEvent_CaptureError:
                    case EDSDK.StateEvent_InternalError:
                        model.notifyObservers(commandName.Error, (int)inParameter);
                        break;
                }
            }
            return EDSDK.EDS_ERR_OK;
        }
    }
}
