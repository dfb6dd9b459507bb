using System;
using System.Collections.Generic;

namespace CanonSDK.Camera
{
    /// <summary>
    /// One connected camera: its SDK handle, its property values (read from the camera) and the
    /// allowed-value lists that GetPropertyDescCommand stores.
    /// </summary>
    public class CameraModel : Observable
    {
        private IntPtr camera;
        private Dictionary<uint, EDSDK.EdsPropertyDesc> propertyDesc = new Dictionary<uint, EDSDK.EdsPropertyDesc>();

        public CameraModel(IntPtr camera)
        {
            this.camera = camera;
        }

        public IntPtr getCameraObject()
        {
            return camera;
        }

        /// <summary>
        /// Legacy (older EOS) cameras need their UI locked around each command.
        /// </summary>
        public virtual bool isLegacy()
        {
            return false;
        }

        /// <summary>
        /// Current value of a property; 0 when the camera cannot give it.
        /// </summary>
        public uint getPropertyUInt32(uint propertyID)
        {
            uint data = 0;
            EDSDK.EdsGetPropertyData(camera, propertyID, 0, out data);
            return data;
        }

        public uint getEvfMode()
        {
            return getPropertyUInt32(EDSDK.PropID_Evf_Mode);
        }

        public uint getEvfOutputDevice()
        {
            return getPropertyUInt32(EDSDK.PropID_Evf_OutputDevice);
        }

        public EDSDK.EdsPropertyDesc getPropertyDesc(uint propertyID)
        {
            EDSDK.EdsPropertyDesc desc;
            lock (propertyDesc)
            {
                if (!propertyDesc.TryGetValue(propertyID, out desc))
                {
                    desc.PropDesc = new int[128];
                }
            }
            return desc;
        }

        public void setPropertyDesc(uint propertyID, EDSDK.EdsPropertyDesc desc)
        {
            lock (propertyDesc)
            {
                propertyDesc[propertyID] = desc;
            }
        }
    }

    public class CameraModelLegacy : CameraModel
    {
        public CameraModelLegacy(IntPtr camera) : base(camera)
        {
        }

        public override bool isLegacy()
        {
            return true;
        }
    }
}
