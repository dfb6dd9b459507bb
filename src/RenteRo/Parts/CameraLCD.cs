/*
 * Shows a small camera-settings panel made of image-backed labels and an ExposureCompensation
 * meter, and lets the user pick one item and step its value through the list the camera reports.
 * Callers push current values through CamSetProperty and CaptureProperty, and the allowed values
 * through CamPropDesc. SetCamImage and SetCapImage then redraw the labels by choosing image
 * indexes, where each setting owns a small group of images in its ImageList (normal, hover,
 * focused). A click, or CircleSelect, records a single focused item in itemFocus, highlights it
 * and raises Is_Focused; ChangeParameter then moves that setting along its descriptor list,
 * redraws and raises Property_Changed with the SDK property ID and the new raw value. A click on a
 * hidden item hands focus on to the next item, so focus skips whatever the current AE mode hides.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CanonSDK;

namespace RenteRo.Parts {

    /// <summary>
    /// Displays text values of capture and camera properties using Canon model <seealso cref="CameraProperties.CameraSettingProperties"/>
    /// and <seealso cref="CameraProperties.CaptureProperties"/>. 
    /// 
    /// These properties are considered crucial for the user to know and adjust.
    /// 
    /// Aditionally it displays the <seealso cref="ExposureCompensation"/>
    /// 
    /// </summary>
    public class CameraLCD : UserControl {
        /// <summary>
        /// Names the item that holds the highlight. Apart from None, the members are declared in
        /// the order that CircleSelect and the click fall-through chain visit them; Exposure leads
        /// back to AEMode.
        /// </summary>
        public enum ItemFocused {
            None,
            AEMode,
            Tv,
            Av,
            WB,
            ImgQuality,
            ISO,
            Meter,
            Exposure
        }
        /// <summary>
        /// The PropertyChanged event delegate.
        /// </summary>
        public delegate void PropertyChanged ( uint PropertyID, uint data );
        /// <summary>
        /// Raised by ChangeParameter after each step, with the EDSDK property ID and the new raw
        /// value. It is invoked without a null check, so a handler must be attached before
        /// ChangeParameter runs while an item is focused.
        /// </summary>
        public event PropertyChanged Property_Changed;

        /// <summary>
        /// Signature for Is_Focused; the argument is the item that has just taken the highlight.
        /// </summary>
        public delegate void IsFocused ( ItemFocused focus );
        /// <summary>
        /// Raised by each click handler that takes the highlight. Like Property_Changed it is
        /// invoked without a null check, so a handler must be attached before the user can click an
        /// item or CircleSelect is called with an item focused.
        /// </summary>
        public event IsFocused Is_Focused;

        /// <summary>
        /// The one item that currently shows its focused image, or None after ClearFocusItem. Hover
        /// and leave handlers read it so they do not overwrite the focused image, and
        /// ChangeParameter reads it to decide which setting to step.
        /// </summary>
        private ItemFocused itemFocus;

        /// <summary>
        /// Used only to turn the raw Tv, Av and ISO values into label text in SetCapImage.
        /// </summary>
        private CameraProperties cprop = new CameraProperties();
        /// <summary>
        /// These three start as fresh instances so the drawing code has objects to read before a
        /// caller assigns them through the properties.
        /// </summary>
        private CameraProperties.CameraSettingProperties camProp = new CameraProperties.CameraSettingProperties();
        private CameraProperties.CaptureProperties capProp = new CameraProperties.CaptureProperties();
        /// <summary>
        /// Lists of allowed raw values per setting. ChangeParameter moves along these lists, and
        /// the AEMode list decides canSetAE in SetCamImage.
        /// </summary>
        private CameraProperties.PropertyDescript camPropDesc = new CameraProperties.PropertyDescript();

        /// <summary>
        /// Mirrors IsSelected; the click handlers set the field to true directly and so bypass the
        /// property setter.
        /// </summary>
        private bool isSelected = false;
        /// <summary>
        /// Set by SetCamImage when the descriptor offers more than one AE mode. It gates AE mode
        /// clicks, the AE hover and leave images and the AE reset in ClearFocusItem. Nothing in the
        /// class sets it back to false.
        /// </summary>
        private bool canSetAE = false;
        /// <summary>
        /// Value that FindInt compares against. ChangeParameter must store the current value here
        /// before each FindIndex call. Because the field is static, it is shared by every CameraLCD
        /// instance.
        /// </summary>
        private static int intfind;

        /// <summary>
        /// Container that owns the ImageLists created in InitializeComponent, so Dispose releases
        /// them together.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// 64 images in groups of four per AE mode: offset 0 for normal, 1 for hover, 2 for focused
        /// and 3 for the icon SetCapImage draws.
        /// </summary>
        private ImageList imgAEMode;
        /// <summary>
        /// 18 images, three per metering mode, so modes 0 to 5 have a group.
        /// </summary>
        private ImageList imgMeter;
        /// <summary>
        /// 57 images, read in steps of three per white-balance value.
        /// </summary>
        private ImageList imgWhitBalance;
        private Label lblISO;
        private Label lblTv;
        /// <summary>
        /// Image quality backgrounds, three per group number that ImageQIndex returns.
        /// </summary>
        private ImageList imgQ;
        private ExposureCompensation exposureMeter;
        /// <summary>
        /// imgISO backs lblISO, and imgBg56_15 backs lblTv and lblAv. Both hold three images, used
        /// directly as 0 normal, 1 hover and 2 focused.
        /// </summary>
        private ImageList imgISO, imgBg56_15;
        private Label lblAv;
        private Label lblImgQ;
        private Label lblAEMode;
        private Label lblWB;
        private Label lblMeter;

        /// <summary>
        /// Sets the size again after InitializeComponent; 160 by 57 matches the Size the designer
        /// code assigns.
        /// </summary>
        public CameraLCD () {
            InitializeComponent();

            this.Width = 160;
            this.Height = 57;
        }

        /// <summary>
        /// Ties item visibility to the control's Enabled state, so disabling the panel hides every
        /// item at once.
        /// </summary>
        protected override void OnEnabledChanged ( EventArgs e ) {
            base.OnEnabledChanged( e );

            SetEnable( this.Enabled );
        }

        /// <summary>
        /// Shows or hides every item together. Showing makes Tv and Av visible whatever the AE
        /// mode, until the next SetCapImage hides the ones that mode does not use.
        /// </summary>
        public void SetEnable ( bool enable ) {
            lblTv.Visible = enable;
            lblAv.Visible = enable;
            lblISO.Visible = enable;
            lblAEMode.Visible = enable;
            lblImgQ.Visible = enable;
            lblMeter.Visible = enable;
            lblWB.Visible = enable;
            exposureMeter.Visible = enable;
        }

        /// <summary>
        /// Set the camera property display.
        /// </summary>
        public CameraProperties.CameraSettingProperties CamSetProperty {
            // Assigning redraws white balance and image quality, and may turn on canSetAE from the
            // AE list in camPropDesc. That list is only read here, so CamPropDesc needs to be
            // assigned first for AE mode to become selectable.
            set {
                camProp = value;

                SetCamImage();
            }
            get {
                return camProp;
            }
        }
        /// <summary>
        /// Set the capture propertry display.
        /// </summary>
        public CameraProperties.CaptureProperties CaptureProperty {
            // Assigning redraws the AE icon, the Tv, Av and meter visibility, the Tv, Av and ISO
            // text, the metering icon and the exposure value from the new values.
            set {
                capProp = value;

                SetCapImage();
            }
            get {
                return capProp;
            }
        }
        /// <summary>
        /// Set the entire CameraLCD panels properties.
        /// </summary>
        public CameraProperties.PropertyDescript CamPropDesc {
            set {
                camPropDesc = value;

                // Only the capture items are redrawn here. canSetAE is not recomputed; that
                // happens when CamSetProperty is next assigned or when white balance or image
                // quality changes.
                SetCapImage();

                // More than 13 exposure steps selects the longer Scale3. For example, 19 steps
                // give Scale3 and 13 steps give Scale2.
                if ( camPropDesc.ExposureCompensation.Count > 13 ) {
                    exposureMeter.Scaler = ExposureCompensation.ScaleLength.Scale3;
                }
                else {
                    exposureMeter.Scaler = ExposureCompensation.ScaleLength.Scale2;
                }
            }
            get {
                return camPropDesc;
            }
        }
        /// <summary>
        /// Set the CameraLCD to yield focus to the selected property.
        /// </summary>
        public bool IsSelected {
            set {
                isSelected = value;
                // Clearing the selection removes every highlight and resets itemFocus to None.
                // Setting it to true only records the flag and focuses nothing.
                if ( !isSelected ) {
                    ClearFocusItem();
                }
            }
            get {
                return isSelected;
            }
        }

        /// <summary>
        /// Redraws the camera-setting items. White balance uses three images per value:
        /// WhiteBalance*3 normally and +2 when focused, so value 4 gives index 12, or 14 while
        /// focused.
        /// </summary>
        private void SetCamImage () {
            // Keeps the index inside imgWhitBalance. With 57 images, values up to 18 pass (18*3 =
            // 54) and 19 fails (57), leaving the previous image in place.
            if ( camProp.WhiteBalance * 3 < imgWhitBalance.Images.Count ) {
                if ( itemFocus == ItemFocused.WB ) {
                    lblWB.ImageIndex = ( camProp.WhiteBalance * 3 ) + 2;
                }
                else {
                    lblWB.ImageIndex = ( camProp.WhiteBalance * 3 );
                }
            }

            // Image Quality
            if ( itemFocus == ItemFocused.ImgQuality ) {
                // ImageQIndex gives the group and the focused offset is 2. MJN maps to group 24,
                // so the focused image is 74 and the plain image 72.
                lblImgQ.ImageIndex = ( ImageQIndex() * 3 ) + 2;
            }
            else {
                lblImgQ.ImageIndex = ( ImageQIndex( ) * 3 );
            }
            // Check for AEMode
            if ( camPropDesc.AEMode != null && camPropDesc.AEMode.Count > 1 ) {
                canSetAE = true;
            }
        }

        /// <summary>
        /// Redraws the capture items. This covers the AE icon, which of Tv, Av and the exposure
        /// meter the mode uses, the Tv, Av and ISO text, the metering icon and the exposure value.
        /// </summary>
        private void SetCapImage () {
            // The index uses four images per mode, so the check compares the AE mode with the
            // number of four-image groups in the list. For example, with 64 images, modes 0 to 15
            // are shown and higher modes leave the previous image.
            if ( capProp.AEMode < imgAEMode.Images.Count / 4 ) {
                // The icon uses offset 3 of the mode's group whatever the focus; mode 2 gives
                // 2*4+3 = 11.
                lblAEMode.ImageIndex = ( (int)capProp.AEMode * 4 ) + 3;
            }

            // Each AE mode shows only the fields it uses. Hidden Tv or Av labels are later skipped
            // by the click chain, so focus never lands on them.
            switch ( capProp.AEMode ) {
                case 0:
                    lblTv.Visible = false;
                    lblAv.Visible = false;
                    exposureMeter.Visible = true;
                    exposureMeter.EnablePoint = true;
                    break;
                case 1:
                    lblTv.Visible = true;
                    lblAv.Visible = false;
                    exposureMeter.Visible = true;
                    exposureMeter.EnablePoint = true;
                    break;
                case 2:
                    lblTv.Visible = false;
                    lblAv.Visible = true;
                    exposureMeter.Visible = true;
                    exposureMeter.EnablePoint = true;
                    break;
                case 3:
                    lblTv.Visible = true;
                    lblAv.Visible = true;
                    exposureMeter.Visible = true;
                    // The meter stays visible but its pointer is disabled, which stops
                    // exposureMeter_MouseClick from taking focus in this mode.
                    exposureMeter.EnablePoint = false;
                    break;
                // Modes 5 and 9 leave EnablePoint as the previous mode set it.
                case 5:
                    lblTv.Visible = false;
                    lblAv.Visible = false;
                    exposureMeter.Visible = true;
                    break;
                case 9:
                    lblTv.Visible = false;
                    lblAv.Visible = false;
                    exposureMeter.Visible = false;
                    break;
                // Any other mode hides Tv, Av and the meter, and turns the pointer back on for
                // when the meter is shown again.
                default:
                    lblAv.Visible = false;
                    lblTv.Visible = false;
                    exposureMeter.Visible = false;
                    exposureMeter.EnablePoint = true;
                    break;
            }

            // The text is refreshed even for hidden labels, so it is current when a later mode
            // shows them.
            lblTv.Text = cprop.GetShutterSpeed( capProp.Tv );
            lblAv.Text = cprop.GetApertureValue( capProp.Av );
            lblISO.Text = cprop.GetISOSpeedCamera( capProp.ISOSpeed );

            // Metering uses three images per mode. Mode 2 gives index 6, or 8 while focused.
            if ( itemFocus == ItemFocused.Meter ) {
                lblMeter.ImageIndex = ( (int)capProp.MeteringMode * 3 ) + 2;
            }
            else {
                lblMeter.ImageIndex = (int)capProp.MeteringMode * 3;
            }

            // The meter receives the raw compensation value and draws the point itself.
            exposureMeter.ExposureValue = capProp.ExposureCompensation;
        }

        /// <summary>
        /// Maps the SDK image quality value to an image group in imgQ. Callers multiply the group
        /// by three and add 0, 1 or 2 for normal, hover or focused. LJ and any value without a case
        /// give group 0.
        /// </summary>
        private int ImageQIndex () {
            int index = 0;

            switch ( (EDSDK.ImageQuality)camProp.ImageQuality ) {
                case EDSDK.ImageQuality.EdsImageQuality_LJ:
                    index = 0;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LJN:
                    index = 23;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LJF:
                    index = 20;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_MJN:
                    index = 24;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_MJF:
                    index = 21;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SJN:
                    index = 25;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SJF:
                    index = 22;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LRLJN:
                    index = 30;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LRLJF:
                    index = 27;
                    break;
                // Example: LRMJN returns 31, so the normal image is 93 and the hover image 94.
                case EDSDK.ImageQuality.EdsImageQuality_LRMJN:
                    index = 31;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LRMJF:
                    index = 28;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LRSJN:
                    index = 32;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LRSJF:
                    index = 29;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SRLJN:
                    index = 17;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SRLJF:
                    index = 14;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SRMJN:
                    index = 18;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SRMJF:
                    index = 15;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_SR:
                    index = 9;
                    break;
                case EDSDK.ImageQuality.EdsImageQuality_LR:
                    index = 4;
                    break;
                default:
                    break;
            }

            return index;
        }

        /// <summary>
        /// Takes the highlight for AE mode only when canSetAE is set; otherwise the click is passed
        /// on to the next item in the chain.
        /// </summary>
        private void lblAEMode_MouseClick ( object sender, MouseEventArgs e ) {
            if ( canSetAE ) {
                ClearFocusItem();
                // Same range check as SetCapImage. With 64 images, only modes below 16 get the
                // focused icon at offset 2.
                if ( capProp.AEMode < imgAEMode.Images.Count / 4 ) {
                    lblAEMode.ImageIndex = ( (int)capProp.AEMode * 4 ) + 2;
                }
                itemFocus = ItemFocused.AEMode;
                isSelected = true;
                // Listeners receive the new focus as the argument; itemFocus and isSelected are
                // already updated when the event fires.
                Is_Focused( itemFocus );
            }
            else {
                // Clicking an item that cannot take the highlight moves on to the next one: Tv,
                // then Av, WB, image quality, ISO, metering, exposure and back to AE mode. If none
                // of the items can take it, nothing happens.
                if ( lblTv.Visible || lblAv.Visible || lblWB.Visible || lblImgQ.Visible || lblISO.Visible
                    || lblMeter.Visible || ( exposureMeter.Visible && exposureMeter.EnablePoint ) ) {
                    lblTv_MouseClick( sender, e );
                }
            }
        }

        /// <summary>
        /// Hover and leave use offsets 1 and 0 of the mode's group. They leave the image alone
        /// while AE mode is focused, so the focused icon stays, and they do nothing when AE mode
        /// cannot be selected.
        /// </summary>
        private void lblAEMode_MouseHover ( object sender, EventArgs e ) {
            if ( canSetAE && capProp.AEMode < imgAEMode.Images.Count / 4 ) {
                if ( itemFocus != ItemFocused.AEMode ) {
                    lblAEMode.ImageIndex = ( (int)capProp.AEMode * 4 ) + 1;
                }
            }
        }

        private void lblAEMode_MouseLeave ( object sender, EventArgs e ) {
            if ( canSetAE && capProp.AEMode < imgAEMode.Images.Count / 4 ) {
                if ( itemFocus != ItemFocused.AEMode ) {
                    lblAEMode.ImageIndex = (int)capProp.AEMode * 4;
                }
            }
        }

        /// <summary>
        /// Tv is the first link in the fall-through chain. If the label is hidden because the AE
        /// mode does not use it, the click is handed to Av, and so on through to the exposure meter
        /// and back to AE mode.
        /// </summary>
        private void lblTv_MouseClick ( object sender, MouseEventArgs e ) {
            if ( lblTv.Visible ) {
                ClearFocusItem();
                // imgBg56_15 index 2 is the focused background. ClearFocusItem has already put
                // every other item back to its normal image, so only one highlight shows.
                lblTv.ImageIndex = 2;
                itemFocus = ItemFocused.Tv;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                lblAv_MouseClick( sender, e );
            }
        }

        /// <summary>
        /// Hover shows index 1 unless Tv holds the focus.
        /// </summary>
        private void lblTv_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Tv ) {
                lblTv.ImageIndex = 1;
            }
        }

        /// <summary>
        /// Leaving restores index 0, the normal background, unless Tv holds the focus.
        /// </summary>
        private void lblTv_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Tv ) {
                lblTv.ImageIndex = 0;
            }
        }

        /// <summary>
        /// A hidden Av label passes focus on to white balance.
        /// </summary>
        private void lblAv_MouseClick ( object sender, MouseEventArgs e ) {
            if ( lblAv.Visible ) {
                ClearFocusItem();
                lblAv.ImageIndex = 2;
                itemFocus = ItemFocused.Av;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                lblWB_MouseClick( sender, e );
            }
        }

        private void lblAv_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Av ) {
                lblAv.ImageIndex = 1;
            }
        }

        private void lblAv_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Av ) {
                lblAv.ImageIndex = 0;
            }
        }

        /// <summary>
        /// Within this class only SetEnable changes this label's visibility; when it is hidden,
        /// focus moves on to image quality.
        /// </summary>
        private void lblWB_MouseClick ( object sender, MouseEventArgs e ) {
            if ( lblWB.Visible ) {
                ClearFocusItem();
                // The focused image is offset 2 in the value's group; WhiteBalance 2 gives index
                // 8.
                lblWB.ImageIndex = ( camProp.WhiteBalance * 3 ) + 2;
                itemFocus = ItemFocused.WB;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                lblImgQ_MouseClick( sender, e );
            }
        }

        private void lblWB_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.WB ) {
                // The hover image is offset 1; WhiteBalance 2 gives index 7.
                lblWB.ImageIndex = ( camProp.WhiteBalance * 3 ) + 1;
            }
        }

        private void lblWB_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.WB ) {
                lblWB.ImageIndex = camProp.WhiteBalance * 3;
            }
        }

        /// <summary>
        /// When shown, the label takes focus with the focused image of its ImageQIndex group;
        /// otherwise focus passes to ISO.
        /// </summary>
        private void lblImgQ_MouseClick ( object sender, MouseEventArgs e ) {
            if ( lblImgQ.Visible ) {
                ClearFocusItem();
                lblImgQ.ImageIndex = ( ImageQIndex() * 3 ) + 2;
                itemFocus = ItemFocused.ImgQuality;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                lblISO_MouseClick( sender, e );
            }
        }

        private void lblImgQ_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.ImgQuality ) {
                lblImgQ.ImageIndex = ( ImageQIndex() * 3 ) + 1;
            }
        }

        private void lblImgQ_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.ImgQuality ) {
                lblImgQ.ImageIndex = ImageQIndex() * 3;
            }
        }

        /// <summary>
        /// ISO uses fixed indexes from imgISO because its background does not depend on the value;
        /// when hidden, focus moves to metering.
        /// </summary>
        private void lblISO_MouseClick ( object sender, MouseEventArgs e ) {
            if ( lblISO.Visible ) {
                ClearFocusItem();
                itemFocus = ItemFocused.ISO;
                lblISO.ImageIndex = 2;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                lblMeter_MouseClick( sender, e );
            }
        }

        /// <summary>
        /// Leaving restores index 0 unless ISO holds the focus.
        /// </summary>
        private void lblISO_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.ISO ) {
                lblISO.ImageIndex = 0;
            }
        }

        /// <summary>
        /// Hover shows index 1 unless ISO holds the focus.
        /// </summary>
        private void lblISO_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.ISO ) {
                lblISO.ImageIndex = 1;
            }
        }

        /// <summary>
        /// Metering focus uses group MeteringMode*3 with offset 2; when the label is hidden, focus
        /// moves to the exposure meter.
        /// </summary>
        private void lblMeter_MouseClick ( object sender, MouseEventArgs e ) {
            if ( lblMeter.Visible ) {
                ClearFocusItem();
                lblMeter.ImageIndex = ( (int)capProp.MeteringMode * 3 ) + 2;
                itemFocus = ItemFocused.Meter;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                exposureMeter_MouseClick( sender, e );
            }
        }

        private void lblMeter_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Meter ) {
                lblMeter.ImageIndex = ( (int)capProp.MeteringMode * 3 ) + 1;
            }
        }

        private void lblMeter_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Meter ) {
                lblMeter.ImageIndex = (int)capProp.MeteringMode * 3;
            }
        }

        /// <summary>
        /// The meter takes focus only when it is visible and its pointer is enabled, so in AE mode
        /// 3 it is skipped and focus goes back to AE mode. ImageBackGround uses the same 0, 1, 2
        /// for normal, hover and focused.
        /// </summary>
        private void exposureMeter_MouseClick ( object sender, MouseEventArgs e ) {
            if ( exposureMeter.Visible && exposureMeter.EnablePoint ) {
                ClearFocusItem();
                exposureMeter.ImageBackGround = 2;
                itemFocus = ItemFocused.Exposure;
                isSelected = true;
                Is_Focused( itemFocus );
            }
            else {
                // Closes the chain: AE mode either takes the focus or, through its own check,
                // restarts at Tv if any item can take it.
                lblAEMode_MouseClick( sender, e );
            }
        }

        private void exposureMeter_MouseHover ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Exposure ) {
                exposureMeter.ImageBackGround = 1;
            }
        }

        private void exposureMeter_MouseLeave ( object sender, EventArgs e ) {
            if ( itemFocus != ItemFocused.Exposure ) {
                exposureMeter.ImageBackGround = 0;
            }
        }

        /// <summary>
        /// Puts every item back to its normal image and sets itemFocus to None. Each click handler
        /// calls it before taking focus, so only one highlight shows at a time. It raises no event.
        /// </summary>
        private void ClearFocusItem () {
            // The AE icon is reset only when AE mode is selectable, matching the hover and leave
            // handlers; otherwise the icon from SetCapImage stays.
            if ( canSetAE && capProp.AEMode < imgAEMode.Images.Count / 4 ) {
                lblAEMode.ImageIndex = (int)capProp.AEMode * 4;
            }

            lblTv.ImageIndex = 0;
            lblAv.ImageIndex = 0;
            lblWB.ImageIndex = camProp.WhiteBalance * 3;
            lblISO.ImageIndex = 0;
            lblImgQ.ImageIndex = ImageQIndex() * 3;
            lblMeter.ImageIndex = (int)capProp.MeteringMode * 3;
            exposureMeter.ImageBackGround = 0;

            // Cleared last so no handler sees a stale focus during the reset.
            itemFocus = ItemFocused.None;
        }

        /// <summary>
        /// Moves focus to the next item in the cycle AEMode, Tv, Av, WB, ImgQuality, ISO, Meter,
        /// Exposure by calling that item's click handler. Hidden items are therefore skipped the
        /// same way as for a mouse click. With no focus, nothing happens; the null MouseEventArgs
        /// is passed along but never read by the handlers.
        /// </summary>
        public void CircleSelect () {
            switch ( itemFocus ) {
                case ItemFocused.AEMode:
                    lblTv_MouseClick( this, null );
                    break;
                case ItemFocused.Tv:
                    lblAv_MouseClick( this, null );
                    break;
                case ItemFocused.Av:
                    lblWB_MouseClick( this, null );
                    break;
                case ItemFocused.WB:
                    lblImgQ_MouseClick( this, null );
                    break;
                case ItemFocused.ImgQuality:
                    lblISO_MouseClick( this, null );
                    break;
                case ItemFocused.ISO:
                    lblMeter_MouseClick( this, null );
                    break;
                case ItemFocused.Meter:
                    exposureMeter_MouseClick( this, null );
                    break;
                case ItemFocused.Exposure:
                    lblAEMode_MouseClick( this, null );
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Steps the focused setting by shift positions in its descriptor list, stores the new raw
        /// value, redraws and reports it. The current position comes from FindIndex with FindInt,
        /// so intfind must be set first. A value missing from the list gives -1, so shift 1 lands
        /// on the first entry. AE mode, white balance, image quality, ISO and metering wrap at
        /// either end; Tv, Av and exposure stop at the ends. Nothing happens with no focus or a
        /// null or empty list.
        /// </summary>
        public void ChangeParameter ( int shift ) {
            switch ( itemFocus ) {
                case ItemFocused.AEMode:
                    if ( camPropDesc.AEMode != null && camPropDesc.AEMode.Count > 0 ) {
                        intfind = (int)capProp.AEMode;
                        int findIndex = camPropDesc.AEMode.FindIndex( FindInt );
                        // Example: with four modes and the current one at position 3, shift 1
                        // gives 4, past the end, so it wraps to 0; shift -1 from 0 gives -1 and
                        // wraps to 3. Any overshoot jumps to the far end rather than by the
                        // overshoot amount.
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = camPropDesc.AEMode.Count - 1;
                        }
                        if ( index > camPropDesc.AEMode.Count - 1 ) {
                            index = 0;
                        }

                        // The raw value goes into capProp before SetCapImage, so the redraw,
                        // including which labels the new mode shows, reflects the change before
                        // listeners hear of it.
                        capProp.AEMode = (uint)camPropDesc.AEMode[index];
                        SetCapImage();
                        Property_Changed( EDSDK.PropID_AEMode, capProp.AEMode );
                    }
                    break;
                case ItemFocused.Tv:
                    if ( camPropDesc.Tv != null && camPropDesc.Tv.Count > 0 ) {
                        intfind = (int)capProp.Tv;
                        int findIndex = camPropDesc.Tv.FindIndex( FindInt );
                        int index = findIndex + shift;
                        // Tv clamps instead of wrapping. With 10 values and the current one at
                        // position 9, shift 1 gives 10 and is held at 9, so repeated steps stop at
                        // the slowest or fastest entry.
                        if ( index < 0 ) {
                            index = 0;
                        }
                        if ( index > camPropDesc.Tv.Count - 1 ) {
                            index = camPropDesc.Tv.Count - 1;
                        }

                        capProp.Tv = (uint)camPropDesc.Tv[index];
                        SetCapImage();
                        Property_Changed( EDSDK.PropID_Tv, capProp.Tv );
                    }
                    break;
                case ItemFocused.Av:
                    if ( camPropDesc.Av != null && camPropDesc.Av.Count > 0 ) {
                        intfind = (int)capProp.Av;
                        int findIndex = camPropDesc.Av.FindIndex( FindInt );
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = 0;
                        }
                        if ( index > camPropDesc.Av.Count - 1 ) {
                            index = camPropDesc.Av.Count - 1;
                        }

                        capProp.Av = (uint)camPropDesc.Av[index];
                        SetCapImage();
                        Property_Changed( EDSDK.PropID_Av, capProp.Av );
                    }
                    break;
                case ItemFocused.WB:
                    if ( camPropDesc.WhiteBalance != null && camPropDesc.WhiteBalance.Count > 0 ) {
                        // White balance is held as an int, so it needs no cast here and is cast to
                        // uint only for the event.
                        intfind = camProp.WhiteBalance;
                        int findIndex = camPropDesc.WhiteBalance.FindIndex( FindInt );
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = camPropDesc.WhiteBalance.Count - 1;
                        }
                        if ( index > camPropDesc.WhiteBalance.Count - 1 ) {
                            index = 0;
                        }

                        camProp.WhiteBalance = camPropDesc.WhiteBalance[index];
                        // White balance and image quality live in camProp, so they redraw through
                        // SetCamImage rather than SetCapImage.
                        SetCamImage();
                        Property_Changed( EDSDK.PropID_WhiteBalance, (uint)camProp.WhiteBalance );
                    }
                    break;
                case ItemFocused.ImgQuality:
                    if ( camPropDesc.ImageQuality != null && camPropDesc.ImageQuality.Count > 0 ) {
                        intfind = (int)camProp.ImageQuality;
                        int findIndex = camPropDesc.ImageQuality.FindIndex( FindInt );
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = camPropDesc.ImageQuality.Count - 1;
                        }
                        if ( index > camPropDesc.ImageQuality.Count - 1 ) {
                            index = 0;
                        }

                        camProp.ImageQuality = (uint)camPropDesc.ImageQuality[index];
                        // Redrawing through SetCamImage also refreshes canSetAE from the current
                        // AE list.
                        SetCamImage();
                        Property_Changed( EDSDK.PropID_ImageQuality, camProp.ImageQuality );
                    }
                    break;
                case ItemFocused.ISO:
                    if ( camPropDesc.ISOSpeed != null && camPropDesc.ISOSpeed.Count > 0 ) {
                        intfind = (int)capProp.ISOSpeed;
                        int findIndex = camPropDesc.ISOSpeed.FindIndex( FindInt );
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = camPropDesc.ISOSpeed.Count - 1;
                        }
                        if ( index > camPropDesc.ISOSpeed.Count - 1 ) {
                            index = 0;
                        }

                        capProp.ISOSpeed = (uint)camPropDesc.ISOSpeed[index];
                        SetCapImage();
                        Property_Changed( EDSDK.PropID_ISOSpeed, capProp.ISOSpeed );
                    }
                    break;
                case ItemFocused.Meter:
                    if ( camPropDesc.MeteringMode != null && camPropDesc.MeteringMode.Count > 0 ) {
                        intfind = (int)capProp.MeteringMode;
                        int findIndex = camPropDesc.MeteringMode.FindIndex( FindInt );
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = camPropDesc.MeteringMode.Count - 1;
                        }
                        if ( index > camPropDesc.MeteringMode.Count - 1 ) {
                            index = 0;
                        }

                        capProp.MeteringMode = (uint)camPropDesc.MeteringMode[index];
                        SetCapImage();
                        Property_Changed( EDSDK.PropID_MeteringMode, capProp.MeteringMode );
                    }
                    break;
                case ItemFocused.Exposure:
                    // Exposure clamps like Tv and Av. A value not in the list with shift -1 gives
                    // -2, which is held at 0.
                    if ( camPropDesc.ExposureCompensation != null && camPropDesc.ExposureCompensation.Count > 0 ) {
                        intfind = (int)capProp.ExposureCompensation;
                        int findIndex = camPropDesc.ExposureCompensation.FindIndex( FindInt );
                        int index = findIndex + shift;
                        if ( index < 0 ) {
                            index = 0;
                        }
                        if ( index > camPropDesc.ExposureCompensation.Count - 1 ) {
                            index = camPropDesc.ExposureCompensation.Count - 1;
                        }

                        capProp.ExposureCompensation = (uint)camPropDesc.ExposureCompensation[index];
                        SetCapImage();
                        Property_Changed( EDSDK.PropID_ExposureCompensation, capProp.ExposureCompensation );
                    }
                    break;
                default: 
                    break;
            }
        }

        /// <summary>
        /// Predicate for List.FindIndex. The predicate receives only the element, so it compares
        /// against the static intfind that ChangeParameter sets just before the search.
        /// </summary>
        private static bool FindInt ( int value ) {
            if ( value == intfind )
                return true;
            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose ( bool disposing ) {
            // Releases the ImageLists held by components before the base control disposes itself
            // and its child controls.
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            // Builds the child labels, the exposure meter and the ImageLists they draw from, and
            // lays them out in three rows: AE mode, Tv and Av on top; white balance, image quality
            // and ISO in the middle; metering and the exposure meter at the bottom.
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager( typeof( CameraLCD ) );
            // The ImageLists are created with the components container so that Dispose frees them.
            this.imgAEMode = new ImageList( this.components );
            this.imgMeter = new ImageList( this.components );
            this.imgWhitBalance = new ImageList( this.components );
            this.lblISO = new Label();
            this.imgISO = new ImageList( this.components );
            this.lblTv = new Label();
            this.imgBg56_15 = new ImageList( this.components );
            this.imgQ = new ImageList( this.components );
            this.lblAv = new Label();
            this.lblImgQ = new Label();
            this.lblAEMode = new Label();
            this.lblWB = new Label();
            this.lblMeter = new Label();
            this.exposureMeter = new ExposureCompensation();
            // Layout is suspended while the children are configured and resumed at the end without
            // forcing an immediate layout pass.
            this.SuspendLayout();

            // 
            // imgAEMode
            // 
            this.imgAEMode.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imgAEMode.ImageStream" ) ) );
            this.imgAEMode.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(224))))
            , ((int)(((byte)(224))))
            , ((int)(((byte)(224))))
            );
            this.imgAEMode.Images.SetKeyName( 0, "a.bmp" );
            this.imgAEMode.Images.SetKeyName( 1, "a.bmp" );
            this.imgAEMode.Images.SetKeyName(2, "P_Down.bmp"); ;
            this.imgAEMode.Images.SetKeyName(3, "P_Up.bmp");
            this.imgAEMode.Images.SetKeyName(4, "Tv_Down.bmp");
            this.imgAEMode.Images.SetKeyName(5, "Tv_Up.bmp");
            this.imgAEMode.Images.SetKeyName(6, "Tv_Down.bmp");
            this.imgAEMode.Images.SetKeyName(7, "Tv_Up.bmp");
            this.imgAEMode.Images.SetKeyName(8, "Av_Down.bmp");
            this.imgAEMode.Images.SetKeyName(9, "Av_Up.bmp");
            this.imgAEMode.Images.SetKeyName(10, "M_Down.bmp");
            this.imgAEMode.Images.SetKeyName(11, "M_Up.bmp");
            this.imgAEMode.Images.SetKeyName(12, "A-DEP_Down.bmp");
            this.imgAEMode.Images.SetKeyName(13, "A-DEP_Up.bmp");
            this.imgAEMode.Images.SetKeyName(14, "A-DEP_Down.bmp");
            this.imgAEMode.Images.SetKeyName(15, "A-DEP_Up.bmp");
            this.imgAEMode.Images.SetKeyName(16, "DEP_Down.bmp");
            this.imgAEMode.Images.SetKeyName(17, "DEP_Up.bmp");
            this.imgAEMode.Images.SetKeyName(18, "DEP_Down.bmp");
            this.imgAEMode.Images.SetKeyName(19, "DEP_Up.bmp");
            this.imgAEMode.Images.SetKeyName(20, "Portr_Down.bmp");
            this.imgAEMode.Images.SetKeyName(21, "Portr_Up.bmp");
            this.imgAEMode.Images.SetKeyName(22, "Lscape_Down.bmp");
            this.imgAEMode.Images.SetKeyName(23, "Lscape_Up.bmp");
            this.imgAEMode.Images.SetKeyName(24, "Macro_Down.bmp");
            this.imgAEMode.Images.SetKeyName(25, "Macro_Up.bmp");
            this.imgAEMode.Images.SetKeyName(26, "Sports_Down.bmp");
            this.imgAEMode.Images.SetKeyName(27, "Sports_Up.bmp");
            this.imgAEMode.Images.SetKeyName(28, "Sports_Down.bmp");
            this.imgAEMode.Images.SetKeyName(29, "Sports_Up.bmp");
            this.imgAEMode.Images.SetKeyName(30, "Crtv_Down.bmp");
            this.imgAEMode.Images.SetKeyName(31, "Crtv_Up.bmp");
            this.imgAEMode.Images.SetKeyName(32, "Crtv_Down.bmp");
            this.imgAEMode.Images.SetKeyName(33, "Crtv_Up.bmp");
            this.imgAEMode.Images.SetKeyName(34, "Flower_Down.bmp");
            this.imgAEMode.Images.SetKeyName(35, "Flower_Up.bmp");
            this.imgAEMode.Images.SetKeyName(36, "Flower_Down.bmp");
            this.imgAEMode.Images.SetKeyName(37, "Flower_Up.bmp");
            this.imgAEMode.Images.SetKeyName(38, "Night_Down.bmp");
            this.imgAEMode.Images.SetKeyName(39, "Night_Up.bmp");
            this.imgAEMode.Images.SetKeyName(40, "Night_Down.bmp");
            this.imgAEMode.Images.SetKeyName(41, "Night_Up.bmp");
            this.imgAEMode.Images.SetKeyName(42, "Tv_Down.bmp");
            this.imgAEMode.Images.SetKeyName(43, "Tv_Up.bmp");
            this.imgAEMode.Images.SetKeyName(44, "Tv_Down.bmp");
            this.imgAEMode.Images.SetKeyName(45, "Tv_Up.bmp");
            this.imgAEMode.Images.SetKeyName(46, "Av_Down.bmp");
            this.imgAEMode.Images.SetKeyName(47, "Av_Up.bmp");
            this.imgAEMode.Images.SetKeyName(48, "Av_Down.bmp");
            this.imgAEMode.Images.SetKeyName(49, "Av_Up.bmp");
            this.imgAEMode.Images.SetKeyName(50, "P_Down.bmp");
            this.imgAEMode.Images.SetKeyName(51, "P_Up.bmp");
            this.imgAEMode.Images.SetKeyName(52, "P_Down.bmp");
            this.imgAEMode.Images.SetKeyName(53, "P_Up.bmp");
            this.imgAEMode.Images.SetKeyName(54, "FV_Down.bmp");
            this.imgAEMode.Images.SetKeyName(55, "FV_Up.bmp");
            this.imgAEMode.Images.SetKeyName(56, "FV_Down.bmp");
            this.imgAEMode.Images.SetKeyName(57, "FV_Up.bmp");
            this.imgAEMode.Images.SetKeyName(58, "VideoM_Down.bmp");
            this.imgAEMode.Images.SetKeyName(59, "VideoM_Up.bmp");
            this.imgAEMode.Images.SetKeyName(60, "VideoM_Down.bmp");
            this.imgAEMode.Images.SetKeyName(61, "VideoM_Up.bmp");
            this.imgAEMode.Images.SetKeyName(62, "M_Down.bmp");
            this.imgAEMode.Images.SetKeyName(63, "M_Up.bmp");

            // 
            // imgMeter
            // 
            this.imgMeter.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imgMeter.ImageStream" ) ) );
            // 18 slots, read three per metering mode to match the MeteringMode*3 indexing.
            this.imgMeter.TransparentColor = System.Drawing.Color.Transparent;
            this.imgMeter.Images.SetKeyName( 0, "Eval_A.bmp" );
            this.imgMeter.Images.SetKeyName( 1, "Eval_A.bmp" );
            this.imgMeter.Images.SetKeyName( 2, "Eval_B.bmp" );
            this.imgMeter.Images.SetKeyName( 3, "Eval_B.bmp" );
            this.imgMeter.Images.SetKeyName( 4, "SpotA.bmp" );
            this.imgMeter.Images.SetKeyName( 5, "SpotA.bmp" );
            this.imgMeter.Images.SetKeyName( 6, "SpotB.bmp" );
            this.imgMeter.Images.SetKeyName( 7, "SpotB.bmp" );
            this.imgMeter.Images.SetKeyName( 8, "Partial_A.bmp" );
            this.imgMeter.Images.SetKeyName( 9, "Partial_A.bmp" );
            this.imgMeter.Images.SetKeyName( 10, "Partial_B.bmp" );
            this.imgMeter.Images.SetKeyName( 11, "Partial_B.bmp" );
            this.imgMeter.Images.SetKeyName( 12, "Center_A.bmp" );
            this.imgMeter.Images.SetKeyName( 13, "Center_A.bmp" );
            this.imgMeter.Images.SetKeyName( 14, "Center_B.bmp" );
            this.imgMeter.Images.SetKeyName( 15, "Center_B.bmp" );
            this.imgMeter.Images.SetKeyName( 16, "SpotA_A.bmp" );
            this.imgMeter.Images.SetKeyName( 17, "SpotA_A.bmp" );

            // 
            // imgWhitBalance
            // 
            this.imgWhitBalance.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imgWhitBalance.ImageStream" ) ) );
            // 57 slots, read three per white-balance value; the bound check in SetCamImage relies
            // on this count.
            this.imgWhitBalance.TransparentColor = System.Drawing.Color.Transparent;
            this.imgWhitBalance.Images.SetKeyName( 0, "AWB_Down.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 1, "AWB_Up.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 2, "AWB_Down.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 3, "AWB_Up.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 4, "Sun_Down.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 5, "Sun_Up.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 6, "Sun_Down.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 7, "Sun_Up.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 8, "Cloud_Down.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 9, "Cloud_Up.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 10, "Cloud_Down.bmp" );
            this.imgWhitBalance.Images.SetKeyName( 11, "Cloud_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(12, "Tungsten_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(13, "Tungsten_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(14, "Tungsten_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(15, "Tungsten_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(16, "Fluorescent_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(17, "Fluorescent_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(18, "Fluorescent_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(19, "Fluorescent_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(20, "Flash_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(21, "Flash_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(22, "Flash_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(23, "Flash_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(24, "Shdw_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(25, "Shdw_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(26, "Shdw_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(27, "Shdw_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(28, "Custom_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(29, "Custom_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(30, "Custom1_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(31, "Custom2_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(32, "Custom2_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(33, "Custom3_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(34, "Custom3_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(35, "Custom4_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(36, "Custom4_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(37, "Custom5_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(38, "Custom5_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(39, "Custom6_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(40, "Custom6_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(41, "Custom7_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(42, "Custom7_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(43, "Custom8_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(44, "Custom8_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(45, "Custom9_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(46, "Custom9_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(47, "Custom10_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(48, "Custom10_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(49, "KTemp1_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(50, "KTemp1_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(51, "KTemp2_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(52, "KTemp2_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(53, "KTemp3_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(54, "KTemp3_Down.bmp");
            this.imgWhitBalance.Images.SetKeyName(55, "KTemp4_Up.bmp");
            this.imgWhitBalance.Images.SetKeyName(56, "KTemp4_Down.bmp");

            // 
            // lblISO
            // 
            this.lblISO.BackColor = System.Drawing.Color.Transparent;
            this.lblISO.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblISO.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            // Starts on index 1 until a hover, a click or ClearFocusItem sets it; SetCapImage
            // changes only the text.
            this.lblISO.ImageIndex = 1;
            this.lblISO.ImageList = this.imgISO;
            this.lblISO.Location = new System.Drawing.Point(98, 21);
            this.lblISO.Name = "lblISO";
            this.lblISO.Size = new System.Drawing.Size(56, 15);
            this.lblISO.TabIndex = 1;
            // Placeholder text until SetCapImage writes the formatted ISO value.
            this.lblISO.Text = "ISO100";
            this.lblISO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblISO.MouseLeave += new System.EventHandler( this.lblISO_MouseLeave );
            this.lblISO.MouseClick += new MouseEventHandler( this.lblISO_MouseClick );
            this.lblISO.MouseHover += new System.EventHandler( this.lblISO_MouseHover );

            // 
            // imgISO
            // 
            this.imgISO.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imgISO.ImageStream" ) ) );
            this.imgISO.TransparentColor = System.Drawing.Color.Transparent;
            this.imgISO.Images.SetKeyName( 0, "ISO_Down.bmp" );
            this.imgISO.Images.SetKeyName( 1, "ISO_Up.bmp" );
            this.imgISO.Images.SetKeyName( 2, "ISO_Down.bmp" );

            // 
            // lblTv
            // 
            this.lblTv.BackColor = System.Drawing.Color.Transparent;
            this.lblTv.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTv.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            this.lblTv.ImageIndex = 1;
            // Tv and Av share imgBg56_15 and differ only in position and text.
            this.lblTv.ImageList = this.imgBg56_15;
            this.lblTv.Location = new System.Drawing.Point(40, 4);
            this.lblTv.Name = "lblTv";
            this.lblTv.Size = new System.Drawing.Size(56, 15);
            this.lblTv.TabIndex = 1;
            this.lblTv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTv.MouseLeave += new System.EventHandler( this.lblTv_MouseLeave );
            this.lblTv.MouseClick += new MouseEventHandler( this.lblTv_MouseClick );
            this.lblTv.MouseHover += new System.EventHandler( this.lblTv_MouseHover );

            // 
            // imgBg56_15
            // 
            this.imgBg56_15.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imgBg56_15.ImageStream" ) ) );
            this.imgBg56_15.TransparentColor = System.Drawing.Color.Transparent;
            // The three states are used directly as indexes 0, 1 and 2 by the Tv and Av handlers.
            this.imgBg56_15.Images.SetKeyName( 0, "Bg56_15_clr.bmp" );
            this.imgBg56_15.Images.SetKeyName( 1, "Bg56_15_dwn.bmp" );
            this.imgBg56_15.Images.SetKeyName( 2, "Bg56_15_up.bmp" );

            // 
            // imgQ
            // 
            this.imgQ.ImageStream = ( (ImageListStreamer)( resources.GetObject( "imgQ.ImageStream" ) ) );
            // 96 slots, read three per ImageQIndex group.
            this.imgQ.TransparentColor = System.Drawing.Color.Transparent;
            this.imgQ.Images.SetKeyName( 0, "L_normal.bmp" );
            this.imgQ.Images.SetKeyName( 1, "L1_down.bmp" );
            this.imgQ.Images.SetKeyName( 2, "L1_up.bmp" );
            this.imgQ.Images.SetKeyName( 3, "L2_down.bmp" );
            this.imgQ.Images.SetKeyName( 4, "L2_up.bmp" );
            this.imgQ.Images.SetKeyName( 5, "M_down.bmp" );
            this.imgQ.Images.SetKeyName( 6, "M_up.bmp" );
            this.imgQ.Images.SetKeyName( 7, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 8, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 9, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 10, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 11, "L1_down.bmp" );
            this.imgQ.Images.SetKeyName( 12, "L1_up.bmp" );
            this.imgQ.Images.SetKeyName( 13, "L2_down.bmp" );
            this.imgQ.Images.SetKeyName( 14, "L2_up.bmp" );
            this.imgQ.Images.SetKeyName( 15, "M_down.bmp" );
            this.imgQ.Images.SetKeyName( 16, "M_up.bmp" );
            this.imgQ.Images.SetKeyName( 17, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 18, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 19, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 20, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 21, "M_down.bmp" );
            this.imgQ.Images.SetKeyName( 22, "M_up.bmp" );
            this.imgQ.Images.SetKeyName( 23, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 24, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 25, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 26, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 27, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 28, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 29, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 30, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 31, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 32, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 33, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 34, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 35, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 36, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 37, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 38, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 39, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 40, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 41, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 42, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 43, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 44, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 45, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 46, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 47, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 48, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 49, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 50, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 51, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 52, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 53, "M_down.bmp" );
            this.imgQ.Images.SetKeyName( 54, "M_up.bmp" );
            this.imgQ.Images.SetKeyName( 55, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 56, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 57, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 58, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 59, "L1_down.bmp" );
            this.imgQ.Images.SetKeyName( 60, "L1_up.bmp" );
            this.imgQ.Images.SetKeyName( 61, "L2_down.bmp" );
            this.imgQ.Images.SetKeyName( 62, "L2_up.bmp" );
            this.imgQ.Images.SetKeyName( 63, "M_down.bmp" );
            this.imgQ.Images.SetKeyName( 64, "M_up.bmp" );
            this.imgQ.Images.SetKeyName( 65, "M_down.bmp" );
            this.imgQ.Images.SetKeyName( 66, "M_up.bmp" );
            this.imgQ.Images.SetKeyName( 67, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 68, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 69, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 70, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 71, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 72, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 73, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 74, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 75, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 76, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 77, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 78, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 79, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 80, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 81, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 82, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 83, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 84, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 85, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 86, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 87, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 88, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 89, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 90, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 91, "S2_down.bmp" );
            this.imgQ.Images.SetKeyName( 92, "S2_up.bmp" );
            this.imgQ.Images.SetKeyName( 93, "S1_down.bmp" );
            this.imgQ.Images.SetKeyName( 94, "S1_up.bmp" );
            this.imgQ.Images.SetKeyName( 95, "S2_down.bmp" );

            // 
            // lblAv
            // 
            this.lblAv.BackColor = System.Drawing.Color.Transparent;
            this.lblAv.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAv.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            this.lblAv.ImageIndex = 1;
            this.lblAv.ImageList = this.imgBg56_15;
            this.lblAv.Location = new System.Drawing.Point(98, 4);
            this.lblAv.Name = "lblAv";
            this.lblAv.Size = new System.Drawing.Size(56, 15);
            this.lblAv.TabIndex = 1;
            this.lblAv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAv.MouseLeave += new System.EventHandler( this.lblAv_MouseLeave );
            this.lblAv.MouseClick += new MouseEventHandler( this.lblAv_MouseClick );
            this.lblAv.MouseHover += new System.EventHandler( this.lblAv_MouseHover );

            // 
            // lblImgQ
            // 
            this.lblImgQ.BackColor = System.Drawing.Color.Transparent;
            this.lblImgQ.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImgQ.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            // Initial index until SetCamImage draws the image quality group.
            this.lblImgQ.ImageIndex = 61;
            this.lblImgQ.ImageList = this.imgQ;
            this.lblImgQ.Location = new System.Drawing.Point(40, 21);
            this.lblImgQ.Name = "lblImgQ";
            this.lblImgQ.Size = new System.Drawing.Size(56, 15);
            this.lblImgQ.TabIndex = 6;
            this.lblImgQ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblImgQ.MouseLeave += new System.EventHandler( this.lblImgQ_MouseLeave );
            this.lblImgQ.MouseClick += new MouseEventHandler( this.lblImgQ_MouseClick );
            this.lblImgQ.MouseHover += new System.EventHandler( this.lblImgQ_MouseHover );
            
            // 
            // lblAEMode
            // 
            this.lblAEMode.BackColor = System.Drawing.Color.Transparent;
            this.lblAEMode.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAEMode.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            // No initial index is set, so the AE icon appears only once SetCapImage runs.
            this.lblAEMode.ImageList = this.imgAEMode;
            this.lblAEMode.Location = new System.Drawing.Point(7, 4);
            this.lblAEMode.Name = "lblAEMode";
            this.lblAEMode.Size = new System.Drawing.Size(29, 15);
            this.lblAEMode.TabIndex = 6;
            this.lblAEMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAEMode.MouseLeave += new System.EventHandler( this.lblAEMode_MouseLeave );
            this.lblAEMode.MouseClick += new MouseEventHandler( this.lblAEMode_MouseClick );
            this.lblAEMode.MouseHover += new System.EventHandler( this.lblAEMode_MouseHover );

            // 
            // lblWB
            // 
            this.lblWB.BackColor = System.Drawing.Color.Transparent;
            this.lblWB.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWB.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            // No initial index is set, so the white-balance image appears only once SetCamImage
            // runs.
            this.lblWB.ImageList = this.imgWhitBalance;
            this.lblWB.Location = new System.Drawing.Point(7, 21);
            this.lblWB.Name = "lblWB";
            this.lblWB.Size = new System.Drawing.Size(29, 15);
            this.lblWB.TabIndex = 6;
            this.lblWB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWB.MouseLeave += new System.EventHandler( this.lblWB_MouseLeave );
            this.lblWB.MouseClick += new MouseEventHandler( this.lblWB_MouseClick );
            this.lblWB.MouseHover += new System.EventHandler( this.lblWB_MouseHover );

            // 
            // lblMeter
            // 
            this.lblMeter.BackColor = System.Drawing.Color.Transparent;
            this.lblMeter.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeter.ForeColor = System.Drawing.Color.FromArgb(
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))),
            ((int)(((byte)(64)))));
            // Initial metering image until SetCapImage replaces it from the metering mode.
            this.lblMeter.ImageIndex = 7;
            this.lblMeter.ImageList = this.imgMeter;
            this.lblMeter.Location = new System.Drawing.Point(7, 38);
            this.lblMeter.Name = "lblMeter";
            this.lblMeter.Size = new System.Drawing.Size(29, 15);
            this.lblMeter.TabIndex = 6;
            this.lblMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMeter.MouseLeave += new System.EventHandler( this.lblMeter_MouseLeave );
            this.lblMeter.MouseClick += new MouseEventHandler( this.lblMeter_MouseClick );
            this.lblMeter.MouseHover += new System.EventHandler( this.lblMeter_MouseHover );

            // 
            // exposureMeter
            // 
            this.exposureMeter.BackColor = System.Drawing.Color.Transparent;
            this.exposureMeter.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "exposureMeter.BackgroundImage" ) ) );
            // Designer defaults. CamPropDesc replaces Scaler, and SetCapImage replaces
            // ExposureValue and, in most modes, EnablePoint.
            this.exposureMeter.EnablePoint = true;
            this.exposureMeter.ExposureValue = ( (uint)( 0u ) );
            // Starts on the hover background until a hover, a click or ClearFocusItem sets it.
            this.exposureMeter.ImageBackGround = 1;
            this.exposureMeter.Location = new System.Drawing.Point(40, 38);
            this.exposureMeter.Name = "exposureMeter";
            this.exposureMeter.Scaler = ExposureCompensation.ScaleLength.Scale2;
            this.exposureMeter.ScaleValue = 0f;
            this.exposureMeter.Size = new System.Drawing.Size( 114, 15 );
            this.exposureMeter.TabIndex = 5;
            this.exposureMeter.MouseLeave += new System.EventHandler( this.exposureMeter_MouseLeave );
            this.exposureMeter.MouseClick += new MouseEventHandler( this.exposureMeter_MouseClick );
            this.exposureMeter.MouseHover += new System.EventHandler( this.exposureMeter_MouseHover );

            // 
            // CameraLCD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            // Children are scaled relative to the 6 by 13 font metrics they were designed with.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Panel background taken from the project resources.
            this.BackgroundImage = global::RenteRo.Properties.Resources.BG_LCD;
            this.Controls.Add( this.lblAEMode );
            this.Controls.Add( this.lblMeter );
            this.Controls.Add( this.lblWB );
            this.Controls.Add( this.lblImgQ );
            this.Controls.Add( this.lblISO );
            this.Controls.Add( this.exposureMeter );
            this.Controls.Add( this.lblAv );
            this.Controls.Add( this.lblTv );
            this.Margin = new Padding(0);
            this.Name = "CameraLCD";
            // The same size that the constructor assigns again after this method returns.
            this.Size = new System.Drawing.Size( 160, 57 );
            this.ResumeLayout( false );

        }
        #endregion
    }
}
