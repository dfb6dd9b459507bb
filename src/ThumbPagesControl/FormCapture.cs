/*
 * Hosts a CaptureThumb control and drives it from buttons, a check box and four radio buttons, and
 * also defines a static cubic kernel function. On load, the form adds a book and checks
 * radioButton2, so the capture mode starts as New. Capture mode is kept in step both ways:
 * checking a radio button sets capThumb.CapMode, and the control's CaptureModeChanged callback
 * checks the matching radio button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ThumbPagesControl {
public partial class FormCapture : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private CaptureThumb capThumb;
    private System.Windows.Forms.Button btnNewThumb;
    private System.Windows.Forms.PropertyGrid propertyGrid1;
    private System.Windows.Forms.CheckBox chkEnable;
    private System.Windows.Forms.Button btnSet;
    private System.Windows.Forms.ComboBox cmbMode;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioButton4;
    private System.Windows.Forms.RadioButton radioButton3;
    private System.Windows.Forms.RadioButton radioButton2;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.Button btnUp;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.Button btnReset;
    /// <summary>
    /// Owned components are disposed only on an explicit Dispose, not from the finalizer path, and
    /// the base form is disposed after them.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    public FormCapture() {
      InitializeComponent();
    }

    /// <summary>
    /// AddBook runs before the mode is chosen, so a book exists when New mode is applied through
    /// radioButton2's CheckedChanged handler.
    /// </summary>
    private void FormCapture_Load(object sender, EventArgs e) {
      capThumb.AddBook();
      radioButton2.Checked = true;
    }

    private void capThumb_AddBooks(object sender, EventArgs e) {}

    private void capThumb_CommandBookRename(object sender,EventArgs e,int index) {}

    private void capThumb_CommandSetting(object sender,EventArgs e,int index) {}

    private void capThumb_ItemSelected(object sender, EventArgs e) {}

    private void capThumb_LoadCompleted(object sender, EventArgs e) {}

    private void capThumb_LoadProgressChanged(object sender, ProgressChangedEventArgs e) {}

    private void capThumb_LoadStart(object sender, EventArgs e, int index) {}

    private void capThumb_RemoveBooks(object sender, EventArgs e, int index) {}

    private void btnNewThumb_Click(object sender, EventArgs e) {
      capThumb.AddThumb(0);
    }

    private void chkEnable_CheckedChanged(object sender, EventArgs e) {
      capThumb.EnableCapture = chkEnable.Checked;
    }

    private void btnSet_Click(object sender, EventArgs e) {
      capThumb.SetThumb(@"bookdrive-capture","Singleization.Dat");
    }

    private void cmbMode_SelectedIndexChanged(object sender, EventArgs e) {
      switch (cmbMode.SelectedIndex) {
        case 0:
          break;
        case 1:
          break;
        case 2:
          break;
        case 3:
          break;
      }
    }

    /// <summary>
    /// CheckedChanged fires both when a button is checked and when it is unchecked, so the Checked
    /// test stops the button being cleared from overwriting the mode its neighbour just set.
    /// </summary>
    private void radioButton1_CheckedChanged(object sender, EventArgs e) {
      if (radioButton1.Checked) {
        capThumb.CapMode = CaptureThumb.CaptureMode.Normal;
      }
    }

    private void radioButton2_CheckedChanged(object sender, EventArgs e) {
      if (radioButton2.Checked) {
        capThumb.CapMode = CaptureThumb.CaptureMode.New;
      }
    }

    private void radioButton3_CheckedChanged(object sender, EventArgs e) {
      if (radioButton3.Checked) {
        capThumb.CapMode = CaptureThumb.CaptureMode.Insert;
      }
    }

    private void radioButton4_CheckedChanged(object sender, EventArgs e) {
      if (radioButton4.Checked) {
        capThumb.CapMode = CaptureThumb.CaptureMode.Replace;
      }
    }

    /// <summary>
    /// Up steps the control back with Decrement and Down steps it forward with Increment.
    /// </summary>
    private void btnUp_Click(object sender, EventArgs e) {
      capThumb.Decrement();       
    }

    private void btnDown_Click(object sender, EventArgs e) {
      capThumb.Increment();
    }

    /// <summary>
    /// Maps each of the four modes to its radio button; any other value leaves the buttons
    /// unchanged. Checking a button raises its CheckedChanged, which writes the same mode back to
    /// CapMode.
    /// </summary>
    private void capThumb_CaptureModeChanged(CaptureThumb.CaptureMode mode,EventArgs e) {
      CaptureThumb.CaptureMode tmode = mode;
      switch (tmode) {
        case CaptureThumb.CaptureMode.Normal:
          radioButton1.Checked = true;
          break;
        case CaptureThumb.CaptureMode.New:
          radioButton2.Checked = true;
          break;
        case CaptureThumb.CaptureMode.Insert:
          radioButton3.Checked = true;
          break;
        case CaptureThumb.CaptureMode.Replace:
          radioButton4.Checked = true;
          break;
       }
    }

    private void btnReset_Click(object sender, EventArgs e) {
      capThumb.ClearThumb(0);
    }
  }

  /// <summary>
  /// Cubic B-spline weight built from truncated cubes (t^3 where t &gt; 0, else 0) of x+2, x+1, x
  /// and x-1. For example, x = 0 gives (8 - 4) / 6 ≈ 0.667, x = 1 gives (27 - 32 + 6) / 6 = 1/6, x
  /// = -1 gives 1/6, and x = 2 or below -2 gives 0.
  /// </summary>
  public class ThumbInterpolation {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float BiCubicKernel(float x) {
      // Only four terms are summed, so past 2 the sum would not return to zero; this guard
      // supplies the zero tail, and at exactly 2 the terms cancel (64 - 108 + 48 - 4 = 0).
      if (x > 2.0f) {
        return 0;
      }
      float r;
      float f1 = x + 2.0f;
      float f2 = x + 1.0f;
      float f3 = x;
      float f4 = x - 1.0f;
      if(f1 <= 0.0f) r = 0.0f; else r = f1 * f1 * f1;
      // f2, f3 and f4 are overwritten with their truncated cubes and reused as terms.
      if(f2 <= 0.0f) f2 = 0.0f; else f2 = f2 * f2 * f2;
      if(f3 <= 0.0f) f3 = 0.0f; else f3 = f3 * f3 * f3;
      if(f4 <= 0.0f) f4 = 0.0f; else f4 = f4 * f4 * f4;
      return (1.0f / 6.0f) * (r - (4.0f * f2) + (6.0f * f3) - (4.0f * f4));
    }
  }
}
