/*
 * Fixed-size image button whose picture depends on its kind, its enabled state and whether it is
 * selected. ButtonTypes picks a block of three images in the image list. Each change of kind,
 * Enabled or Selected reruns SetDisplay to choose one image from that block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Parts
{
    public class ToggleButton : UserControl
    {
        public delegate void ValueChanged(object sender, EventArgs e);
        public event ValueChanged valueChanged;
        /// <summary>
        /// Index of the first of the three images for the current kind: Replace 0, Insert 3, Crop
        /// 6.
        /// </summary>
        private int inc;
        private ButtonType buttonType;
        private bool selected;
        public enum ButtonType { Replace, Insert, Crop };

        public ButtonType ButtonTypes
        {
            get { return buttonType; }
            set
            {
                buttonType = value;
                switch (buttonType)
                {
                    case ButtonType.Replace:
                        inc = 0;
                        break;
                    case ButtonType.Insert:
                        inc = 3;
                        break;
                    case ButtonType.Crop:
                        inc = 6;
                        break;
                }
                // Refreshes the picture at once, so the new kind shows without waiting for
                // Selected or Enabled to change.
                SetDisplay();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The image is swapped before the base event is raised, so its handlers already see
            // the new picture.
            SetDisplay();
            base.OnEnabledChanged(e);
        }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                SetDisplay();
            }
        }

        private void SetDisplay()
        {
            // Disabled takes precedence over selection: a disabled button shows image inc even
            // when selected. Enabled and selected shows inc + 2, otherwise inc + 1; for an Insert
            // button that is selected, that is index 5.
            if (!this.Enabled)
            {
                this.BackgroundImage = imgButton.Images[inc];
                return;
            }
            if (selected)
            {
                this.BackgroundImage = imgButton.Images[(2 + inc)];
                return;
            }
            this.BackgroundImage = imgButton.Images[(1 + inc)];
        }

        private IContainer components;
        private ImageList imgButton;

        public ToggleButton()
        {
            InitializeComponent();
            // Sizes the control to the image list's image size, replacing the designer's 39 by 36,
            // so each picture fills it.
            this.Size = imgButton.ImageSize;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToggleButton));
            imgButton = new System.Windows.Forms.ImageList(components);
            this.SuspendLayout();
            // 
            // imgButton
            // 
            this.imgButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButton.ImageStream")));
            this.imgButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imgButton.Images.SetKeyName(0, "Erase_On.png");
            this.imgButton.Images.SetKeyName(1, "Erase_off.png");
            this.imgButton.Images.SetKeyName(2, "Erase_hover.png");
            this.imgButton.Images.SetKeyName(3, "Insert_On.png");
            this.imgButton.Images.SetKeyName(4, "insert_off.png");
            this.imgButton.Images.SetKeyName(5, "Insert_hover.png");
            this.imgButton.Images.SetKeyName(6, "Crop_On.png");
            this.imgButton.Images.SetKeyName(7, "Crop_off.png");
            this.imgButton.Images.SetKeyName(8, "Crop_hover.png");
            // 
            // ToggleButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ToggleButton";
            this.Size = new System.Drawing.Size(39, 36);
            this.ResumeLayout(false);

        }
    }
}
