/*
 * Writes one 32-bit property value to the camera as a command object. For legacy models the camera
 * UI is locked first and unlocked afterwards, but only if the lock succeeded; an unlock error is
 * reported only when the write itself succeeded. A busy device is passed to observers as a Warning
 * and returns false, while any other failure is sent with code 1 and still returns true.
 */
using System;
using System.Runtime.InteropServices;

using CanonSDK.Camera;

namespace CanonSDK.Command
{
    public class SetPropertyCommand : Command
    {
        private Int32 data;
        private Int32 propertyID;
        public SetPropertyCommand(CameraModel model, Int32 propertyID, Int32 data) : base(model)
        {
            this.propertyID = propertyID;
            this.data = data;
        }

        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;
            bool forLegacy = false;
            if(this.model.isLegacy())
            {
                err = EDSDK.EdsSendStatusCommand(this.model.getCameraObject(), EDSDK.CameraState_UILock, 0);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    forLegacy = true;
                }
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The size passed is that of Int32, four bytes, which matches the value being
                // written.
                err = EDSDK.EdsSetPropertyData(this.model.getCameraObject(), (uint)this.propertyID, 0, Marshal.SizeOf(this.data), this.data);
            }
            if (forLegacy)
            {
                uint unlockErr = EDSDK.EdsSendStatusCommand(this.model.getCameraObject(), EDSDK.CameraState_UIUnLock, 0);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = unlockErr;
                }
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    this.model.notifyObservers(commandName.Warning, (int)err);
                    return false;
                }
                this.model.notifyObservers(1, (int)err);
            }
            
            return true;
        }
    }
}
