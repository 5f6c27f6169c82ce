/*
 * Shows a Setkwords control with the application icon in a fixed-size dialog that opens centred on
 * screen and has no minimize or maximize button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Res;
using Strings;

namespace Anns
{
  public class SetKeyword : WSForm

  {
    private IContainer components;

    public SetKeyword()
    {
      // This runs first so that the resource title set afterwards replaces the designer's
      // "SetKeyword" text.
      InitializeComponent();
      // This form only hosts the keyword control. The title comes from the string resources.
      Setkwords setkeywo = new Setkwords();
      this.Text = Strings.Strings.Get("SETKEYWORDS");
      this.Icon = Images.Images.AppIcon;
      this.Controls.Add(setkeywo);
    }

    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit Dispose, not from a finalizer.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // SetKeyword
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(285, 104);
      this.Font =
 new System.Drawing.Font("Arial", 8.25F,System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetKeyword";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "SetKeyword";
      this.ResumeLayout(false);
    }
  }
}
