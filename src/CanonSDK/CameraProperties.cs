/*
 * Builds lookup tables that pair numeric camera property codes with display text, and converts
 * between the two. The constructor fills six Prop arrays, several of them with text from
 * Resource.Core, and the Get methods read those arrays. GetAEMode indexes by position, while the
 * ISO, aperture and shutter-speed methods scan linearly on intVal or strVal. An input that matches
 * nothing returns a fixed result instead of throwing: the last ISO entry, the first aperture or
 * shutter entry, or an empty string for AE mode. Three nested structs only hold fields for other
 * code to fill, and nothing in this class reads them.
 */
using System;

using System.Collections.Generic;
using System.Text;
using System.Resources;

namespace CanonSDK
{
    public class CameraProperties
    {
        UInt32 err;

        /// <summary>
        /// Pairs a numeric code (intVal) with the text shown for it (strVal). Every table below is
        /// an array of these, and the lookups match on one field and return the other.
        /// </summary>
        public struct Prop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Prop(UInt32 intval, String strval)
            {
                // Both fields are set here, and the public fields stay writable afterwards, so
                // table entries can be changed in place.
                intVal = intval;
                strVal = strval;
            }
            public UInt32 intVal;
            public String strVal;
        };
        public Prop[] AEMode;
        public Prop[] DriveMode;
        public Prop[] ISOSpeedCamera;
        public Prop[] ISOSpeedImage;
        public Prop[] ApertureValue;
        public Prop[] ShutterSpeed;
        /// <summary>
        /// Returns the AE mode text by using the code directly as an array index. This only works
        /// because entries 0 to 15 sit at the positions equal to their codes. For example, mode 3
        /// reads AEMode[3], whose code is also 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetAEMode(uint mode)
        {
            String tmp = "";
            // Any code of 16 or above returns an empty string, including 255, so the table's final
            // entry is never reached through this method.
            if (mode < 0x10)
            {
                tmp = AEMode[(int)mode].strVal.ToString();
            }
            return tmp;
        }
        /// <summary>
        /// Scans for the first entry whose intVal equals value and returns its text. For example,
        /// 100 matches the entry at position 28 and gives "100". A code not in the table, such as
        /// 123, falls through to the last entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetISOSpeedCamera(uint value)
        {
            int intValue = 0;
            // The table is not sorted, with 50 to 3200 placed after 152, so a linear scan is used
            // instead of a binary search.
            for (intValue = 0; intValue < ISOSpeedCamera.Length; intValue++)
            {
                if (ISOSpeedCamera[intValue].intVal == value)
                    break;
            }
            // When the loop ends without a match, intValue equals Length, so it is pulled back to
            // the last slot. That slot must stay the Auto entry. An empty array would give index
            // -1 and throw.
            if (intValue >= ISOSpeedCamera.Length)
            {
                intValue = ISOSpeedCamera.Length - 1; //Auto
            }
            return ISOSpeedCamera[intValue].strVal.ToString();
        }
        /// <summary>
        /// This is the reverse of GetISOSpeedCamera: it matches on the text and returns the code.
        /// For example, "400" gives 400. Any unmatched string, including null, returns the Auto
        /// entry's code, UInt32.MaxValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public uint GetISOSpeed(String value)
        {
            int intValue = 0;
            for (intValue = 0; intValue < ISOSpeedCamera.Length; intValue++)
            {
                // String == in C# compares values ordinally and is case-sensitive, so "auto" only
                // matches if it is spelled exactly like the resource text.
                if (ISOSpeedCamera[intValue].strVal == value)
                    break;
            }
            // This shares the fallback with GetISOSpeedCamera, so moving the Auto entry away from
            // the end changes what both methods return for unknown input.
            if (intValue >= ISOSpeedCamera.Length)
            {
                intValue = ISOSpeedCamera.Length - 1; //Auto
            }

            return ISOSpeedCamera[intValue].intVal;
        }
        /// <summary>
        /// Linear scan over ApertureValue by code, returning the first matching entry's text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetApertureValue(UInt32 value)
        {
            int intValue = 0;
            for (intValue = 0; intValue < ApertureValue.Length; intValue++)
            {
                if (ApertureValue[intValue].intVal == value)
                    break;
            }
            // An unknown code falls back to position 0, the entry for code 8. For example, value 0
            // returns the same text as value 8. Reordering the table therefore changes the
            // fallback. An empty array would throw at index 0.
            if (intValue >= ApertureValue.Length)
            {
                intValue = 0;
            }
            
            // Code 65535 is listed with empty text, so an exact match on it returns "".
            return ApertureValue[intValue].strVal;
        }
        /// <summary>
        /// Works the same way as GetApertureValue but over ShutterSpeed. Codes are unique here,
        /// although some texts repeat (codes 128 and 132 share one), so a text-to-code search would
        /// stop at the earlier code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetShutterSpeed(UInt32 value)
        {
            int intValue = 0;
            for (intValue = 0; intValue < ShutterSpeed.Length; intValue++)
            {
                if (ShutterSpeed[intValue].intVal == value)
                    break;
            }
            // An unmatched code returns the text of the first entry, code 16. Any code not listed,
            // such as 17, gives that entry's text.
            if (intValue >= ShutterSpeed.Length)
            {
                intValue = 0;
            }

            return ShutterSpeed[intValue].strVal;
        }
        /// <summary>
        /// Fills every table once per instance. Resource strings are fetched here and kept in
        /// strVal, so later lookups return the text captured at construction. The lookup methods
        /// need these arrays, and this constructor is the only place in the class that assigns
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CameraProperties()
        {
            // Positions 0 to 15 must keep codes 0 to 15 in order because GetAEMode indexes by
            // position. Code 255 sits last, past the range that method accepts.
            AEMode = new Prop[]{
                new Prop(0,Resource.Core.GetString("STR_AE_MODE_PROGRAM")),
                new Prop(1,Resource.Core.GetString("STR_AE_MODE_TV")),
                new Prop(2,Resource.Core.GetString("STR_AE_MODE_AV")),
                new Prop(3,Resource.Core.GetString("STR_AE_MODE_MANUAL")),
                new Prop(4,Resource.Core.GetString("STR_AE_MODE_BULB")),
                new Prop(5,Resource.Core.GetString("STR_AE_MODE_A_DEP")),
                new Prop(6,Resource.Core.GetString("STR_AE_MODE_DEP")),
                new Prop(7,Resource.Core.GetString("STR_AE_MODE_CUSTOM")),
                new Prop(8,Resource.Core.GetString("STR_AE_MODE_LOCK")),
                new Prop(9,Resource.Core.GetString("STR_AE_MODE_GREEN")),
                new Prop(10,Resource.Core.GetString("STR_AE_MODE_NIGHT_PORTRAIT")),
                new Prop(11,Resource.Core.GetString("STR_AE_MODE_SPORT")),
                new Prop(12,Resource.Core.GetString("STR_AE_MODE_PORTRAIT")),
                new Prop(13,Resource.Core.GetString("STR_AE_MODE_LANDSCAPE")),
                new Prop(14,Resource.Core.GetString("STR_AE_MODE_CLOSEUP")),
                new Prop(15,Resource.Core.GetString("STR_AE_MODE_FLASH_OFF")),
                new Prop(255,Resource.Core.GetString("STR_AE_MODE_UNKNOWN"))
            };
            // The codes jump from 6 to 16, so positions stop matching codes after index 6.
            // Indexing this table by code the way GetAEMode does would pick the wrong entry. No
            // method in this class reads it.
            DriveMode = new Prop[]{
                                   new Prop(0,Resource.Core.GetString("STR_DRIVE_MODE_SINGLE")),
                                   new Prop(1,Resource.Core.GetString("STR_DRIVE_MODE_CONTINUOUS")),
                                   new Prop(2,Resource.Core.GetString("STR_DRIVE_MODE_VIDEO")),
                                   new Prop(3,Resource.Core.GetString("STR_DRIVE_MODE_HIGH_SPEED")),
                                   new Prop(4,Resource.Core.GetString("STR_DRIVE_MODE_LOW_SPEED")),
                                   new Prop(5,Resource.Core.GetString("STR_DRIVE_MODE_SILENT_SINGLE")),
                                   new Prop(6,Resource.Core.GetString("STR_DRIVE_MODE_SILENT_CONTINUOUS")),
                                   new Prop(16,Resource.Core.GetString("STR_DRIVE_MODE_TIMER_10")),
                                   new Prop(17,Resource.Core.GetString("STR_DRIVE_MODE_TIMER_2"))
                               };
            // The Auto entry, code UInt32.MaxValue, must remain the last element, because both ISO
            // lookups use Length - 1 as their fallback.
            ISOSpeedCamera = new Prop[]{
                                new Prop(40,"40"),
                                new Prop(48,"48"),
                                new Prop(56,"56"),
                                new Prop(64,"64"),
                                new Prop(72,"72"),
                                new Prop(75,"75"),
                                new Prop(77,"77"),
                                new Prop(80,"80"),
                                new Prop(83,"83"),
                                new Prop(85,"85"),
                                new Prop(88,"88"),
                                new Prop(91,"91"),
                                new Prop(93,"93"),
                                new Prop(96,"96"),
                                new Prop(99,"99"),
                                new Prop(101,"101"),
                                new Prop(104,"104"),
                                new Prop(107,"107"),
                                new Prop(109,"109"),
                                new Prop(112,"112"),
                                new Prop(115,"115"),
                                new Prop(117,"117"),
                                new Prop(120,"120"),
                                new Prop(128,"128"),
                                new Prop(136,"136"),
                                new Prop(144,"144"),
                                new Prop(152,"152"),
                                new Prop(50,"50"),
                                new Prop(100,"100"),
                                new Prop(200,"200"),
                                new Prop(400,"400"),
                                new Prop(800,"800"),
                                new Prop(1600,"1600"),
                                new Prop(3200,"3200"),
                                 new Prop(UInt32.MaxValue,Resource.Core.GetString("STR_ISO_SPEED_AUTO"))
                            };
            // This table has no Auto entry and no lookup method in this class. The trailing comma
            // after the last element is legal in a C# array initializer.
            ISOSpeedImage = new Prop[]{
                                new Prop(50,"50"),
                                new Prop(100,"100"),
                                new Prop(200,"200"),
                                new Prop(400,"400"),
                                new Prop(800,"800"),
                                new Prop(1600,"1600"),
                                new Prop(3200,"3200"),
                            };
            // The first entry doubles as the fallback for unknown codes in GetApertureValue. The
            // codes rise in order, but the lookup does not depend on that.
            ApertureValue = new Prop[]{
                new Prop(8,"800.40"),
                new Prop(11,"400.0"),
                new Prop(12,"800.0"),
                new Prop(13,"400.1"),
                new Prop(16,"800.1"),
                new Prop(19,"400.2"),
                new Prop(20,"800.2"),
                new Prop(21,"400.3"),
                new Prop(24,"800.3"),
                new Prop(27,"400.4"),
                new Prop(28,"800.4"),
                new Prop(29,"400.5"),
                new Prop(32,"800.5"),
                new Prop(35,"400.6"),
                new Prop(36,"800.6"),
                new Prop(37,"400.7"),
                new Prop(40,"800.7"),
                new Prop(43,"400.8"),
                new Prop(44,"800.8"),
                new Prop(45,"400.9"),
                new Prop(48,"800.9"),
                new Prop(51,"401.0"),
                new Prop(52,"801.0"),
                new Prop(53,"401.1"),
                new Prop(56,"801.1"),
                new Prop(59,"401.2"),
                new Prop(60,"801.2"),
                new Prop(61,"401.3"),
                new Prop(64,"801.3"),
                new Prop(67,"401.4"),
                new Prop(68,"801.4"),
                new Prop(69,"401.5"),
                new Prop(72,"801.5"),
                new Prop(75,"401.6"),
                new Prop(76,"801.6"),
                new Prop(77,"401.7"),
                new Prop(80,"801.7"),
                new Prop(83,"401.8"),
                new Prop(84,"801.8"),
                new Prop(85,"401.9"),
                new Prop(88,"801.9"),
                new Prop(91,"402.0"),
                new Prop(92,"802.0"),
                new Prop(93,"402.1"),
                new Prop(96,"802.1"),
                new Prop(99,"402.2"),
                new Prop(100,"802.2"),
                new Prop(101,"402.3"),
                new Prop(104,"802.3"),
                new Prop(107,"402.4"),
                new Prop(108,"802.4"),
                new Prop(109,"402.5"),
                new Prop(112,"802.5"),
                new Prop(65535,"")
            };
            // The first entry, code 16, is the fallback in GetShutterSpeed. Only intVal is
            // matched, so the repeated texts in this table do not affect lookups.
            ShutterSpeed = new Prop[]{
                    new Prop(16,"30"),
                    new Prop(19,"25"),
                    new Prop(20,"20"),
                    new Prop(21,"20.3"),
                    new Prop(24,"3015"),
                    new Prop(27,"5015"),
                    new Prop(28,"4015"),
                    new Prop(29,"4020.3"),
                    new Prop(32,"6020"),
                    new Prop(35,"8020"),
                    new Prop(36,"10015"),
                    new Prop(37,"10020.3"),
                    new Prop(40,"13015"),
                    new Prop(43,"16015"),
                    new Prop(44,"20013"),
                    new Prop(45,"20020.3"),
                    new Prop(48,"25013"),
                    new Prop(51,"32013"),
                    new Prop(52,"40013"),
                    new Prop(53,"40020.3"),
                    new Prop(56,"50013"),
                    new Prop(59,"64013"),
                    new Prop(60,"80010"),
                    new Prop(61,"80020.3"),
                    new Prop(64,"100010"),
                    new Prop(67,"128010"),
                    new Prop(68,"160010"),
                    new Prop(69,"160020.3"),
                    new Prop(72,"200010"),
                    new Prop(75,"25608"),
                    new Prop(76,"320010"),
                    new Prop(77,"320020.3"),
                    new Prop(80,"40008"),
                    new Prop(83,"8000"),
                    new Prop(84,"500010"),
                    new Prop(85,"500020.3"),
                    new Prop(88,"6400"),
                    new Prop(91,"51206"),
                    new Prop(92,"640020.3"),
                    new Prop(93,"640025"),
                    new Prop(96,"800020.3"),
                    new Prop(99,"10005"),
                    new Prop(100,"8005"),
                    new Prop(101,"8006.3"),
                    new Prop(104,"10006.3"),
                    new Prop(107,"12805"),
                    new Prop(108,"102405"),
                    new Prop(109,"102406.3"),
                    new Prop(112,"128006.3"),
                    new Prop(115,"16005"),
                    new Prop(116,"160020.3"),
                    new Prop(117,"160022"),
                    new Prop(120,"200020.3"),
                    new Prop(123,"256010"),
                    new Prop(124,"2560205"),
                    new Prop(125,"2560222"),
                    new Prop(128,"32005"),
                    new Prop(131,"409810"),
                    new Prop(132,"32005"),
                    new Prop(133,"4000222"),
                    new Prop(136,"50005"),
                    new Prop(139,"64005"),
                    new Prop(140,"64004"),
                    new Prop(141,"64005"),
                    new Prop(144,"80004"),
                    new Prop(147,"10002"),
                    new Prop(148,"80004"),
                    new Prop(149,"80005"),
                    new Prop(152,"12505"),
                    new Prop(155,"16005"),
                    new Prop(156,"16004"),
                    new Prop(157,"160020.3"),
                    new Prop(160,"200020.3"),
                    new Prop(65535,"")
                };
        }

        /// Struct for setting properties
        public struct CameraSettingProperties
        {
            /// <summary>
            /// The struct holds one field per setting, and this class never assigns any of them. As
            /// a value type it is copied whole on assignment or when passed by value, so changes to
            /// a copy do not reach the original.
            /// </summary>
            public UInt32 ProductName;
            public UInt32 BodyID;
            public UInt32 OwnerName;
            public UInt32 MakerName;
            public UInt32 DateTime;
            public UInt32 FirmwareVersion;
            /// <summary>
            /// This field is Int32, unlike most of the unsigned fields around it, so negative
            /// values are representable and any conversion from a UInt32 source needs a cast.
            /// </summary>
            public Int32 BatteryLevel;
            public UInt32 CFn;
            public UInt32 PFn;
            public UInt32 BatteryQuality;
            public UInt32 UserWhiteBalanceData;
            public UInt32 UserToneCurveData;
            public UInt32 UserPictureStyleData;
            public UInt32 SaveTo;
            public UInt32 UserManualWhiteBalanceData;
            public UInt32 BatteryShutterCount;
            public UInt32 BatteryCalibration;
            public UInt32 BatteryName;

            public UInt32 HDDirectoryStructure;
            public UInt32 WFTStatus;
            public UInt32 QuickReviewTime;
            public UInt32 ShutterCounter;
            public UInt32 PhotoStudioMode;
            public UInt32 SpecialOption;
            public UInt32 DataInputTransmission;
            public UInt32 Wft_ProfileLockConfig;
            public UInt32 Wft_TransmissionConfig;
            public UInt32 Wft_TCPIPConfig;
            public UInt32 Wft_FTPConfig;
            public UInt32 Wft_WirelessConfig;
            public UInt32 Wft_WiredConfig;
            public UInt32 Wft_SettingsName;
            public UInt32 Wft_Info;
            public UInt32 ImageQuality;
            public UInt32 JpegQuality;
            public UInt32 Orientation;
            public UInt32 ICCProfile;
            public UInt32 FocusInfo;
            public UInt32 DigitalExposure;
            /// <summary>
            /// Like BatteryLevel, this field is signed, so code that fills the struct from unsigned
            /// values must cast.
            /// </summary>
            public Int32 WhiteBalance;
            public UInt32 ColorTemperature;
            public UInt32 WhiteBalanceShift;
            public UInt32 Contrast;
            public UInt32 ColorSaturation;
            public UInt32 ColorTone;
            public UInt32 Sharpness;
            public UInt32 ColorSpace;
            public UInt32 ToneCurve;
            public UInt32 PhotoEffect;
            public UInt32 FilterEffect;
            public UInt32 ToningEffect;
            public UInt32 ParameterSet;
            public UInt32 ColorMatrix;
            public UInt32 PictureStyle;
            public UInt32 PictureStyleDesc;
            public UInt32 PictureStyleCaption;
            public UInt32 CustomWBCaption;
        };

        /// <summary>
        /// All fields are UInt32 and none is set in this class. A default instance has every field
        /// at 0.
        /// </summary>
        public struct CaptureProperties
        {
            public UInt32 AEMode;
            public UInt32 DriveMode;
            public UInt32 ISOSpeed;
            public UInt32 MeteringMode;
            public UInt32 AFMode;
            public UInt32 Av;
            public UInt32 Tv;
            public UInt32 ExposureCompensation;
            public UInt32 FlashCompensation;
            public UInt32 FocalLength;
            public UInt32 AvailableShots;
            public UInt32 Bracket;
            public UInt32 WhiteBalanceBracket;
            public UInt32 LensName;
            public UInt32 AEBracket;
            public UInt32 FEBracket;
            public UInt32 ISOBracket;
            public UInt32 NoiseReduction;
            public UInt32 FlashOn;
            public UInt32 RedEye;
            public UInt32 FlashMode;
            public UInt32 TempStatus;
            public UInt32 LensStatus;
        };

        /// <summary>
        /// Each List field is null in a default or new() instance of this struct, so the lists must
        /// be created before calling Add or reading Count, or a NullReferenceException results.
        /// </summary>
        public struct PropertyDescript
        {
            public List<Int32> AEMode;
            public List<Int32> ISOSpeed;
            public List<Int32> MeteringMode;
            public List<Int32> Av;
            public List<Int32> Tv;
            public List<Int32> ExposureCompensation;
            public List<Int32> ImageQuality;
            public List<Int32> WhiteBalance;
        };
    }

}
